// Stand-ins for Unity's VideoPlayer (prepares at once, plays nothing), SceneManager and Analytics
// (each prints one line of what was asked; no scene is loaded and nothing is sent).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public Texture texture { get; private set; }
        public void Prepare() { isPrepared = true; texture = new Texture { name = name }; }
        public void Play() { isPlaying = true; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Console.WriteLine("SceneManager.LoadScene: " + sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Console.WriteLine("SceneManager.LoadScene: " + sceneName); }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics.CustomEvent: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
