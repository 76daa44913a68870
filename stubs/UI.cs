// Stand-in for Unity's UI components (UnityEngine.UI): Text and Image keep what the game sets on
// them; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);
        public float fillAmount = 1f;
    }
}
