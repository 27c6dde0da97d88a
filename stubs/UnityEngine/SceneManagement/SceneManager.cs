// Stand-in for the Unity engine's scene manager, not a rebuild of it: scenes are not written, so
// a loaded scene starts empty.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Makes the named scene the active one; at the end of the frame every object of
        /// the scene that was running is removed.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.s_sceneName = sceneName;
            Host.s_loading = true;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.s_sceneName };
        }
    }
}
