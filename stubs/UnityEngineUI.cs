// Stand-in for Unity's UI text: it holds the string; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
