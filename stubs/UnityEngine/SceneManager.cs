// Stand-in for the game engine (UnityEngine.SceneManagement), not the engine itself: a scene loads
// at the start of the next frame from Engine.scenes.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}
