using UnityEngine;

/// <summary>
/// Plays a named clip from Resources on the scene's audio source.
/// </summary>
public class soundManager : MonoBehaviour
{
    static AudioSource audioSrc;

    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
    }

    public static void PlaySound(string clip)
    {
        audioSrc.PlayOneShot(Resources.Load<AudioClip>(clip));
    }
}
