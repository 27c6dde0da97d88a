// Stand-in for the Unity engine's UI, not a rebuild of it: what src/ reads and writes; nothing is
// drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}
