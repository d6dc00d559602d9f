// Stand-in for the Unity engine's UI components (UnityEngine.UI) and the namespaces the project
// names: UnityEngine.EventSystems, UnityEngine.Networking and UnityEngine.Scripting.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.Networking
{
    internal static class Marker
    {
    }
}

namespace UnityEngine.Scripting
{
    [System.AttributeUsage(System.AttributeTargets.All, Inherited = false)]
    public sealed class PreserveAttribute : System.Attribute
    {
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Image : UIBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1, 1);

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Text : UIBehaviour
    {
        public string text = "";
    }

    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
    }

    /// <summary>
    /// Has no onClick event in this stub, unlike Unity's Button.
    /// </summary>
    public class Button : UIBehaviour
    {
    }
}
