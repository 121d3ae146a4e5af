// Stand-in for the Unity engine's UI: plain holders of what the scripts set.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }
}
