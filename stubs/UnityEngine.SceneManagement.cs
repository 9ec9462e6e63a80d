/*
 * Stand-in for the game engine's scene loading (UnityEngine.SceneManagement.SceneManager and
 * UnityEngine.AsyncOperation). The player registers a builder for each scene name; a load runs over
 * a few frames, its progress going from 0 to 1, then the old scene is destroyed and the new one
 * built (Engine.LoadScene).
 */
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Engine.RequestLoad(sceneName);
        }
    }
}
