// Stand-in for UnityEngine.SceneManagement. Scenes are not shipped: loading one destroys the current
// scene's root objects (save those marked DontDestroyOnLoad) at the end of the frame and hands the scene's
// name to the host (EngineHost.SceneLoadRequested), which builds its root objects.
namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) {
            EngineHost.RequestSceneLoad(sceneName, null);
        }

        /// <summary>The operation is done once the scene has loaded at the end of the frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) {
            var op = new AsyncOperation();
            EngineHost.RequestSceneLoad(sceneName, op);
            return op;
        }
    }
}
