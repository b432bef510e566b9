global using static Scene;
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds shared state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets the start's scene anew, its own save folder and a seeded Random.</summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Host.Clear();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        UnityEngine.Random.InitState(7);
        Advertisement.outcome = ShowResult.Finished;
        Scene.Build();
    }

    public void Dispose() => Directory.Delete(Application.persistentDataPath, true);

    protected static int Count(string name) => Host.objects.Count(o => o.name == name);

    protected static string Text(string name) => Obj(name).GetComponent<Text>().text;

    protected static bool Interactable(string name) => Obj(name).GetComponent<Button>().interactable;

    protected static void Click(string name) => Obj(name).GetComponent<Button>().OnPointerClick(new PointerEventData());
}
