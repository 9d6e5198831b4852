// Stand-in for the game engine (UnityEngine), not the engine itself: Time, PlayerPrefs (kept in
// memory), Application and Debug (which writes to standard output). Application remembers what
// it was asked to open or whether to quit, so that a test can see it.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        // The stand-in's own: the last URL asked for, and whether Quit was called.
        public static string openedURL { get; internal set; }
        public static bool quitRequested { get; internal set; }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
            openedURL = url;
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            quitRequested = true;
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.WriteLine("Error: " + message);
        }
    }
}
