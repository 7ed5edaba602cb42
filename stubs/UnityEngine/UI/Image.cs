// Engine stand-in (Unity is not rebuilt): an image. It keeps its sprite and fill settings; the
// fill amount stays within 0 and 1.
namespace UnityEngine.UI
{
    /// <summary>
    /// Draws Graphic's plain quad, so sprite, type and fill change no triangle, where Unity's Image
    /// draws the sprite and its fill.
    /// </summary>
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Filled = 3,
        }

        public enum FillMethod
        {
            Horizontal = 0,
            Radial360 = 4,
        }

        [SerializeField]
        private Sprite m_Sprite;
        [SerializeField]
        private Type m_Type;
        [SerializeField]
        private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField]
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { if (m_Sprite != value) { m_Sprite = value; SetAllDirty(); } }
        }

        public Type type
        {
            get { return m_Type; }
            set { if (m_Type != value) { m_Type = value; SetVerticesDirty(); } }
        }

        public FillMethod fillMethod
        {
            get { return m_FillMethod; }
            set { if (m_FillMethod != value) { m_FillMethod = value; SetVerticesDirty(); } }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { float clamped = Mathf.Clamp01(value); if (m_FillAmount != clamped) { m_FillAmount = clamped; SetVerticesDirty(); } }
        }
    }
}
