// Engine stand-in (Unity is not rebuilt): a grid layout. It keeps its settings (no layout pass
// runs).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2,
        }

        [field: SerializeField]
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        [field: SerializeField]
        public Vector2 spacing { get; set; }
        [field: SerializeField]
        public Constraint constraint { get; set; }
        [field: SerializeField]
        public int constraintCount { get; set; } = 2;
    }
}
