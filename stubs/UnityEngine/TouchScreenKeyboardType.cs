// Engine stand-in (Unity is not rebuilt): the on-screen keyboard kinds an input field asks for.
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
    }
}
