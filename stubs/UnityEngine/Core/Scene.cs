// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes hold nothing; loading one only renames the active scene and completes.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public partial struct Scene { public string name { get; internal set; } }
    public static partial class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        /// <summary>
        /// Additive mode changes nothing here, while Unity loads that scene beside the active one.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { if (mode == LoadSceneMode.Single) active = new Scene { name = sceneName }; }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { LoadScene(sceneName, mode); return new AsyncOperation(); }
    }
}
