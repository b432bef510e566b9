using UnityEngine;

/// <summary>
/// Plays the game's sounds by name through its AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    [SerializeField]
    private AudioClip[] Sounds;
    AudioSource Source;

    private void Awake()
    {
        instance = this;
        Source = GetComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        for (int i = 0; i < Sounds.Length; i++)
        {
            if (Sounds[i].name == name)
            {
                Source.PlayOneShot(Sounds[i]);
                return;
            }
        }
        Debug.LogWarning("AudioManager: no sound named " + name);
    }
}
