// A plain stand-in for Unity's UI and scene modules.

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        public static System.Action<string> loader;
        static string active;
        public static Scene GetActiveScene() => new(active);
        /// <summary>
        /// Loads at once, not next frame as Unity does.
        /// </summary>
        public static void LoadScene(string name)
        {
            active = name;
            Engine.scene.Clear();
            loader(name);
        }
    }
}
