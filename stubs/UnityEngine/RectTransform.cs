// Engine stand-in (Unity is not rebuilt): UI rectangles and canvases. A RectTransform lays itself
// out in its parent's rect from its anchors, pivot, size delta and anchored position, as the
// engine does; the local position stays the one stored value, and changing a rect keeps the
// anchored positions of the rects under it. A root canvas covers the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1,
        }

        [SerializeField]
        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField]
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField]
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        [SerializeField]
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        private RectTransform()
        {
        }

        public Rect rect
        {
            get
            {
                Vector2 size = Size();
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { Vector2 position = anchoredPosition; ChangeRect(() => m_AnchorMin = value); anchoredPosition = position; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { Vector2 position = anchoredPosition; ChangeRect(() => m_AnchorMax = value); anchoredPosition = position; }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { Vector2 position = anchoredPosition; ChangeRect(() => m_Pivot = value); anchoredPosition = position; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { Vector2 position = anchoredPosition; ChangeRect(() => m_SizeDelta = value); anchoredPosition = position; }
        }

        /// <summary>The pivot's position from the anchor reference point in the parent's rect.</summary>
        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 reference = AnchorReference();
                return new Vector2(m_LocalPosition.x - reference.x, m_LocalPosition.y - reference.y);
            }
            set
            {
                Vector2 reference = AnchorReference();
                m_LocalPosition = new Vector3(reference.x + value.x, reference.y + value.y, m_LocalPosition.z);
            }
        }

        public Vector3 anchoredPosition3D
        {
            get { Vector2 position = anchoredPosition; return new Vector3(position.x, position.y, m_LocalPosition.z); }
            set { anchoredPosition = new Vector2(value.x, value.y); m_LocalPosition.z = value.z; }
        }

        /// <summary>The lower left corner relative to the lower left anchor.</summary>
        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                Vector2 position = anchoredPosition + Vector2.Scale(offset, Vector2.one - m_Pivot);
                sizeDelta = m_SizeDelta - offset;
                anchoredPosition = position;
            }
        }

        /// <summary>The upper right corner relative to the upper right anchor.</summary>
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                Vector2 position = anchoredPosition + Vector2.Scale(offset, m_Pivot);
                sizeDelta = m_SizeDelta + offset;
                anchoredPosition = position;
            }
        }

        /// <summary>Sets the size along the axis to size, keeping the anchors.</summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 parentSize = ParentSize();
            Vector2 delta = m_SizeDelta;
            if (axis == Axis.Horizontal)
            {
                delta.x = size - parentSize.x * (m_AnchorMax.x - m_AnchorMin.x);
            }
            else
            {
                delta.y = size - parentSize.y * (m_AnchorMax.y - m_AnchorMin.y);
            }
            sizeDelta = delta;
        }

        private Vector2 Size()
        {
            Vector2 parentSize = ParentSize();
            return new Vector2(parentSize.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x, parentSize.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
        }

        private Vector2 ParentSize()
        {
            RectTransform parentRect = m_Parent as RectTransform;
            return parentRect == null ? Vector2.zero : parentRect.Size();
        }

        // Where the anchors place the pivot in the parent's local space (the parent rect's origin
        // when the parent has no rect).
        private Vector2 AnchorReference()
        {
            RectTransform parentRect = m_Parent as RectTransform;
            if (parentRect == null)
            {
                return Vector2.zero;
            }
            Rect r = parentRect.rect;
            float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(r.xMin + r.width * ax, r.yMin + r.height * ay);
        }

        // Applies a change to this rect while the rects below keep their anchored positions.
        private void ChangeRect(System.Action change)
        {
            List<KeyValuePair<RectTransform, Vector2>> below = new List<KeyValuePair<RectTransform, Vector2>>();
            CollectBelow(below);
            change();
            foreach (KeyValuePair<RectTransform, Vector2> entry in below)
            {
                entry.Key.anchoredPosition = entry.Value;
            }
        }

        private void CollectBelow(List<KeyValuePair<RectTransform, Vector2>> into)
        {
            foreach (Transform child in m_Children)
            {
                RectTransform childRect = child as RectTransform;
                if (childRect != null)
                {
                    into.Add(new KeyValuePair<RectTransform, Vector2>(childRect, childRect.anchoredPosition));
                    childRect.CollectBelow(into);
                }
            }
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        WorldSpace = 2,
    }

    /// <summary>
    /// A root canvas that is not in world space covers the screen: its rect is the screen's size
    /// with its lower left corner at the origin, so world units are screen pixels. It rebuilds
    /// the meshes of the graphics under it that changed, late in each frame.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        [field: SerializeField]
        public RenderMode renderMode { get; set; }
        [field: SerializeField]
        public Camera worldCamera { get; set; }

        private void OnEnable()
        {
            RectTransform rectTransform = transform as RectTransform;
            if (rectTransform != null && transform.parent == null && renderMode != RenderMode.WorldSpace)
            {
                rectTransform.anchorMin = Vector2.zero;
                rectTransform.anchorMax = Vector2.zero;
                rectTransform.pivot = new Vector2(0.5f, 0.5f);
                rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
                rectTransform.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            }
        }

        private void LateUpdate()
        {
            foreach (UI.Graphic graphic in GetComponentsInChildren<UI.Graphic>())
            {
                graphic.Rebuild(UI.CanvasUpdate.PreRender);
            }
        }
    }

    public sealed class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        [field: SerializeField]
        public float alpha { get; set; } = 1f;
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            return true;
        }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
