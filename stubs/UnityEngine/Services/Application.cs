// Stand-in for UnityEngine.Application (Unity engine application facts and paths).
using System.IO;
namespace UnityEngine
{
    public partial class Application
    {
        static string s_Data = Directory.GetCurrentDirectory(), s_Persistent = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
        /// Set by Quit(); the player stand-in stops on it.
        public static bool quitRequested { get; internal set; }
        public static string dataPath => s_Data;
        public static string streamingAssetsPath => s_Data + "/StreamingAssets";
        public static string persistentDataPath => s_Persistent;
        public static string temporaryCachePath => s_Persistent + "/Cache";
        /// The platform the game runs on (set by Engine.Init; the player stand-in's setting).
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isMobilePlatform => false;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool runInBackground { get; set; } = true;
        public static int targetFrameRate { get; set; } = -1;
        /// Sets the paths (called by Engine.Init).
        internal static void SetPaths(string dataPath, string persistentDataPath)
        {
            s_Data = dataPath.Replace('\\', '/').TrimEnd('/'); s_Persistent = persistentDataPath.Replace('\\', '/').TrimEnd('/');
            quitRequested = false;
        }
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { }
        public static bool HasUserAuthorization(UserAuthorization mode) => false;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevelAdditive(string name) => SceneManagement.SceneManager.LoadScene(name, SceneManagement.LoadSceneMode.Additive);
    }
}
