// Stand-ins for Unity's Time, Application, PlayerPrefs (in memory for the run), Resources (prefabs
// the host registers; a blank placeholder where none is), Debug and Random.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;
        internal static bool inFixedUpdate;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float deltaTime { get { return inFixedUpdate ? fixedDeltaTime : frameDelta; } }

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            frameDelta = seconds * timeScale;
            unscaledTime += seconds;
            time += frameDelta;
        }

        internal static void Reset()
        {
            timeScale = 1;
            time = unscaledTime = unscaledDeltaTime = frameDelta = 0;
            frameCount = 0;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Prints the URL instead of opening it, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and Save does nothing, unlike Unity, which stores
        /// PlayerPrefs on disk across runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

        /// <summary>Not part of Unity: the host registers each prefab's recipe under its path.</summary>
        public static void Register(string path, Func<GameObject> recipe)
        {
            Load(path).recipe = recipe;
        }

        public static GameObject Load(string path)
        {
            // An unregistered path gives a cached blank placeholder, unlike Unity, which returns
            // null for a missing resource.
            if (!assets.TryGetValue(path, out GameObject asset))
                assets[path] = asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}
