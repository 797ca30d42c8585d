// Stand-in for UnityEngine.UI's Text and its RectTransform, and for the namespace
// UnityEngine.SceneManagement, which two scripts name and none calls into.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public RectTransform rectTransform { get; } = new RectTransform();
    }
}

namespace UnityEngine
{
    public class RectTransform
    {
        public Vector2 anchoredPosition;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
