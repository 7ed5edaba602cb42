// Engine stand-in (Unity is not rebuilt): UI event data (no input device: nothing raises them
// but the game's own code and the tests).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }
}
