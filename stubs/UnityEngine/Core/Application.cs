// Stand-in for Unity's Application: paths, platform, scene loads and quitting, answered by the Player.
using System.IO;
using UnityEngine.SceneManagement;
namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string msg, string stack, LogType type) => logMessageReceived?.Invoke(msg, stack, type);
        internal static void ClearEvents() => logMessageReceived = null;

        static string Dir(string p) { Directory.CreateDirectory(p); return p; }
        public static string persistentDataPath => Dir(Player.DataPath);
        public static string dataPath => System.AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static RuntimePlatform platform => Player.Platform;
        /// <summary>
        /// Fixed here, where Unity reports the play mode, the project's version and the live
        /// network.
        /// </summary>
        public static bool isPlaying => true;
        public static string version => "1.0";
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Quit only sets a flag, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() => Player.QuitRequested = true;
        public static void OpenURL(string url) => Player.OpenedUrls.Add(url);
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
        public static string loadedLevelName => SceneManager.GetActiveScene().name;
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
    }
}
