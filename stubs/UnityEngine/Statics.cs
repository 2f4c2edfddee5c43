// Stand-in for Unity's static services (UnityEngine, UnityEngine.SceneManagement): Input, Time,
// PlayerPrefs (in memory), Application, Screen, Random, Cursor, Debug and scene loading. The host
// sets the mouse, keys and screen and reads what was asked for through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressedThisFrame = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressedThisFrame.Contains(key); }
    }

    public static class Time
    {
        internal static double now, realNow, deltaTime, unscaledDeltaTime;

        public static float timeScale { get; set; } = 1;
        public static float time { get { return (float)now; } }
        public static float realtimeSinceStartup { get { return (float)realNow; } }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Debug.Log("[Application] open URL " + url);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Debug.Log("[Application] quit");
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            // When maxExclusive is below minInclusive this stub returns minInclusive, whereas
            // Unity swaps the two bounds; equal bounds give minInclusive in both.
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        public static void LoadScene(int sceneBuildIndex)
        {
            // An index outside SceneNames becomes the index's text used as a scene name here,
            // whereas Unity reports that the index is not in the build settings.
            Engine.pendingScene = sceneBuildIndex >= 0 && sceneBuildIndex < Engine.SceneNames.Length
                ? Engine.SceneNames[sceneBuildIndex] : sceneBuildIndex.ToString();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}
