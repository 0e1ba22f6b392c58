// A plain stand-in for Unity's UI, scene manager and TextMeshPro: the members that src/ calls.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new();

        public class ButtonClickedEvent
        {
            Action calls = delegate { };
            public void AddListener(Action call) => calls += call;
            public void Invoke() => calls();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build's scene list: each scene's name and the code that builds it, registered by the host.
        public static readonly Dictionary<string, Action> scenes = new();
        public static string sceneName;

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Console.Error.WriteLine($"Scene {sceneName} is not in the build's scene list");
                return;
            }
            GameObject.all.Clear();
            SceneManager.sceneName = sceneName;
            build();
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component { public string text; }
}
