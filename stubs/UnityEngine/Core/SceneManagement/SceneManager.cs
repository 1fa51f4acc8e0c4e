// Stand-in for Unity's SceneManager: scene loads are carried out by the Player at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void Forget() => sceneLoaded = null;
        internal static void Loaded(Scene scene, bool additive) => sceneLoaded?.Invoke(scene, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
        public static Scene GetActiveScene() => Player.activeScene;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        /// <summary>
        /// A second request in one frame replaces this one, while Unity loads both.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Player.RequestLoad(sceneName, mode == LoadSceneMode.Additive);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Player.RequestLoad(sceneName, mode == LoadSceneMode.Additive);
    }
}
