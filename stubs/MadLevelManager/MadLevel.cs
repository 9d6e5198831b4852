// Stand-in for the level-manager asset's MadLevel, not the asset: the host sets the level list
// (level names in order, each with the scene it loads). No level has extensions here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type
        {
            Other,
            Level,
            Extra
        }

        // The stand-in's own: the levels of the group Level, in order.
        public static readonly List<(string name, string scene)> levels = new List<(string name, string scene)>();

        public static string currentLevelName { get; set; }

        public static bool hasExtension
        {
            get { return false; }
        }

        public static bool CanContinue()
        {
            return false;
        }

        public static void Continue()
        {
            LoadNextInGroup(Type.Level);
        }

        // The level-selection screen's tap.
        public static void LoadLevelByName(string levelName)
        {
            int index = Index(levelName);
            if (index < 0)
            {
                Debug.LogError("No level named " + levelName);
                return;
            }
            currentLevelName = levelName;
            SceneManager.LoadScene(levels[index].scene);
        }

        public static bool HasNextInGroup(Type group)
        {
            int index = Index(currentLevelName);
            return group == Type.Level && index >= 0 && index + 1 < levels.Count;
        }

        public static void LoadNextInGroup(Type group)
        {
            if (!HasNextInGroup(group))
            {
                Debug.LogError("No next level after " + currentLevelName);
                return;
            }
            LoadLevelByName(levels[Index(currentLevelName) + 1].name);
        }

        static int Index(string levelName)
        {
            return levels.FindIndex(l => l.name == levelName);
        }
    }
}
