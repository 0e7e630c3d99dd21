// Stand-in for Unity's UI module: the Text and Image components that the scripts read and set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
