// Plain stand-in for Unity's UI package (UnityEngine.UI): the widgets hold their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public float fillAmount = 1f;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour { }
}
