// Engine stand-in (Unity is not rebuilt): immediate-mode GUI calls draw nothing.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text)
        {
        }
    }
}
