/*
 * Awake publishes the object as the static instance; play, stop and playButtonSound all act on the
 * AudioSource on the same object.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour
{
    public static BackgroundMusicController instance;
    public AudioClip BMSound;
    public AudioClip CrowedSound;

    void Awake()
    {
        instance = this;
    }

    public void play()
    {
        GetComponent<AudioSource>().Play();
    }

    public void stop()
    {
        GetComponent<AudioSource>().Stop();
    }

    public void playButtonSound(AudioClip clip)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
