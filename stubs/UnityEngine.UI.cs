// Stand-in for Unity's UI module (UnityEngine.UI): the components keep their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// A plain field with no clamp, unlike Unity, which clamps the value to the slider's range
        /// and raises onValueChanged.
        /// </summary>
        public float value;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
    }
}
