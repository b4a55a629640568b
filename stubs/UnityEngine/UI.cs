// Stand-in for Unity's UI text (UnityEngine.UI.Text and CanvasUpdate), and the namespaces
// UnityEngine.Events and UnityEngine.Serialization that the scripts name.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public enum CanvasUpdate
    {
    }
}

namespace UnityEngine.Events
{
}

namespace UnityEngine.Serialization
{
}
