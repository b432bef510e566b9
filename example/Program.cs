using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

// The start: builds the scene, then plays the engine's part for the commands read from standard
// input, a line each (see README). A line that can't be taken is reported and skipped.
Application.persistentDataPath = Directory.GetCurrentDirectory();
UnityEngine.Random.InitState(1);
Scene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (a.Length == 0 || a[0].StartsWith("#")) { continue; }
    Console.WriteLine("> " + line);
    try
    {
        Run(a);
    }
    catch (Exception e)
    {
        Console.WriteLine("can't take '" + line + "': " + e.Message);
    }
}

static void Run(string[] a)
{
    var data = new PointerEventData();
    switch (a[0])
    {
        case "wait":
            Scene.Wait(float.Parse(a[1]));
            break;
        case "set":
            Scene.Set(Part(a[1], a[2]), a[3], a[4]);
            break;
        case "get":
            object v = Scene.Get(Part(a[1], a[2]), a[3]);
            Console.WriteLine(a[1] + " " + a[2] + " " + a[3] + " = " + (v is UnityEngine.Object o ? o.name : v ?? "null"));
            break;
        case "hit":
        case "stay":
            Scene.Touch(Obj(a[1]), a[2], a[0] == "stay");
            break;
        case "click":
            foreach (var h in Obj(a[1]).GetComponents().OfType<IPointerClickHandler>()) { h.OnPointerClick(data); }
            break;
        case "press":
            foreach (var h in Obj(a[1]).GetComponents().OfType<IPointerDownHandler>()) { h.OnPointerDown(data); }
            break;
        case "drag":
            data.position = new Vector2(float.Parse(a[2]), float.Parse(a[3]));
            foreach (var h in Obj(a[1]).GetComponents().OfType<IDragHandler>()) { h.OnDrag(data); }
            break;
        case "release":
            foreach (var h in Obj(a[1]).GetComponents().OfType<IPointerUpHandler>()) { h.OnPointerUp(data); }
            break;
        case "ad":
            Advertisement.outcome = Enum.Parse<ShowResult>(a[1]);
            break;
        case "spawn":
            GameObject p = Obj(a[1]);
            Console.WriteLine("spawned " + UnityEngine.Object.Instantiate(p, p.transform.position, p.transform.rotation).name);
            break;
        default:
            throw new ArgumentException("unknown command");
    }
}

static GameObject Obj(string name) => Scene.Obj(name) ?? throw new ArgumentException(name + " not found");

static object Part(string obj, string component) => component == "GameObject" ? Obj(obj)
    : Obj(obj).GetComponents().FirstOrDefault(c => c.GetType().Name == component) ?? throw new ArgumentException(obj + " has no " + component);
