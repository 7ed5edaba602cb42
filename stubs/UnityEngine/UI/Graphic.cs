// Engine stand-in (Unity is not rebuilt): UI graphics. Nothing is drawn: a graphic builds its
// mesh when it changed, as the canvas it sits under asks late in the frame, and hands the
// triangles to its CanvasRenderer, which keeps them.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        PreRender = 3,
        LatePreRender = 4,
    }

    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        private static readonly VertexHelper s_VertexHelper = new VertexHelper();
        private static readonly List<UIVertex> s_Stream = new List<UIVertex>();

        [SerializeField]
        private Color m_Color = Color.white;
        [SerializeField]
        private bool m_RaycastTarget = true;
        private bool m_VertsDirty = true;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color != value)
                {
                    m_Color = value;
                    SetVerticesDirty();
                }
            }
        }

        public bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>(); }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// Layout and material marking do nothing in this stub; Unity queues a layout or material
        /// rebuild with the canvas.
        /// </summary>
        public virtual void SetLayoutDirty()
        {
        }

        /// <summary>
        /// Only sets the flag that Rebuild reads; Unity also registers the graphic for the next
        /// canvas update.
        /// </summary>
        public virtual void SetVerticesDirty()
        {
            m_VertsDirty = true;
        }

        public virtual void SetMaterialDirty()
        {
        }

        /// <summary>Builds the mesh again if it changed (at PreRender).</summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender || !m_VertsDirty)
            {
                return;
            }
            m_VertsDirty = false;
            s_VertexHelper.Clear();
            Rect r = rectTransform.rect;
            if (r.width >= 0f && r.height >= 0f)
            {
                OnPopulateMesh(s_VertexHelper);
            }
            s_VertexHelper.GetUIVertexStream(s_Stream);
            CanvasRenderer target = canvasRenderer;
            if (target != null)
            {
                target.SetVertices(s_Stream, s_Stream.Count);
            }
        }

        /// <summary>True unless a raycast filter on this object or above it up to its canvas turns the point away.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled)
            {
                return false;
            }
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (Component component in t.GetComponents<Component>())
                {
                    ICanvasRaycastFilter filter = component as ICanvasRaycastFilter;
                    Behaviour behaviour = component as Behaviour;
                    if (filter != null && (behaviour == null || behaviour.enabled) && !filter.IsRaycastLocationValid(sp, eventCamera))
                    {
                        return false;
                    }
                }
                if (t.GetComponent<Canvas>() != null)
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>One quad over the rect, in the graphic's color.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), color, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        protected virtual void OnEnable()
        {
            SetAllDirty();
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
