/*
 * Awake publishes the object as instance; the crowd-sound methods start and stop the AudioSource
 * on the same object.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
    public static SoundEffectManager instance;

    void Awake()
    {
        instance = this;
    }

    public void stopCrowdSoundBG()
    {
        GetComponent<AudioSource>().Stop();
    }

    public void playCrowdSoundBG()
    {
        GetComponent<AudioSource>().Play();
    }
}
