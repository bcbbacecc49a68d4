// Stands in for Unity's UI (UnityEngine.UI.dll): what the scripts use of its components, and the
// click and scroll events that the start's input fires.
using System;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;

        internal override string Describe()
        {
            string s = sprite == null ? "" : " image " + (sprite.name != "" ? sprite.name : sprite.texture.width + "x" + sprite.texture.height);
            return fillAmount < 1 ? s + " fill " + fillAmount.ToString("0.000") : s;
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";

        internal override string Describe() { return " \"" + text + "\""; }
    }

    public class Button : MonoBehaviour
    {
        public Action onClick;
    }

    public class ScrollRect : MonoBehaviour { }

    public class Scrollbar : MonoBehaviour
    {
        public float value = 1;
        public Action onValueChanged;
    }
}
