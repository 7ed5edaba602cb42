// Engine stand-in (Unity is not rebuilt): a grid layout, which the game only finds on an object
// (no layout pass runs).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
    }
}
