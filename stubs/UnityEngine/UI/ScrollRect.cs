// Engine stand-in (Unity is not rebuilt): a scroll view. The game only finds it on an object;
// nothing scrolls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
    }
}
