// Stand-in for the level-manager asset's MadLevelProfile, not the asset: level completion kept in
// PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed)
        {
            PlayerPrefs.SetInt("level_" + levelName + "_completed", completed ? 1 : 0);
        }

        public static bool IsCompleted(string levelName)
        {
            return PlayerPrefs.GetInt("level_" + levelName + "_completed") == 1;
        }
    }
}
