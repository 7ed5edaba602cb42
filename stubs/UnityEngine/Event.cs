// Engine stand-in (Unity is not rebuilt): an input event of the immediate-mode GUI (no input device
// here, so none is ever raised).
namespace UnityEngine
{
    public class Event
    {
    }
}
