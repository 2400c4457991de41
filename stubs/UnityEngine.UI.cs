// Stand-in for Unity's UI text and scene manager.
namespace UnityEngine.UI {
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager { public static void LoadScene(int sceneBuildIndex) { Engine.next = sceneBuildIndex; } }
}
