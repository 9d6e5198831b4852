// Stand-in for the game engine's UI (UnityEngine.UI), not the engine itself: values only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public Image image { get; set; }
    }
}
