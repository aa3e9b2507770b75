// Stand-in for Unity's UI (UnityEngine.UI), written for this project's scripts: Image, Text,
// Button and Slider keep plain state; nothing is drawn.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Image : Behaviour
    {
        public Sprite overrideSprite;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Text : Behaviour
    {
        public string text;
        public int resizeTextMaxSize;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
