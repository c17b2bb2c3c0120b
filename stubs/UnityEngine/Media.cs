// Stand-ins for Unity's Camera, Animator, AudioSource, AudioClip, Material and Texture: they hold
// what they are told; nothing is rendered or heard.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;
    }

    public class Animator : Behaviour
    {
        /// <summary>Not part of Unity: the state last asked for.</summary>
        public string playing;
        public void Play(string stateName) { playing = stateName; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>Not part of Unity: the clip last played once.</summary>
        public AudioClip oneShot;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { oneShot = clip; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : Object { }

    public class Texture : Object { }
}
