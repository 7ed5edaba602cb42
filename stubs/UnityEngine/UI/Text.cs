// Engine stand-in (Unity is not rebuilt): a text label. It keeps its text and settings; its mesh
// is one quad per character, laid out by the font-less TextGenerator.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private readonly TextGenerator m_Generator = new TextGenerator();

        [SerializeField]
        private string m_Text = string.Empty;
        [SerializeField]
        private Font m_Font;
        [SerializeField]
        private int m_FontSize = 14;
        [SerializeField]
        private float m_LineSpacing = 1f;
        [SerializeField]
        private bool m_RichText = true;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? string.Empty;
                if (m_Text != newText)
                {
                    m_Text = newText;
                    // Only the mesh is marked dirty in this stub; Unity's Text also marks its
                    // layout dirty when the text changes.
                    SetVerticesDirty();
                }
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.font = m_Font;
            settings.color = color;
            settings.fontSize = m_FontSize;
            settings.lineSpacing = m_LineSpacing;
            settings.richText = m_RichText;
            // Fixed at 1 here; Unity's Text passes its canvas's pixels per unit.
            settings.scaleFactor = 1f;
            settings.generationExtents = extents;
            settings.pivot = rectTransform.pivot;
            return settings;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            m_Generator.Populate(m_Text, GetGenerationSettings(rectTransform.rect.size));
            UIVertex[] quad = new UIVertex[4];
            UIVertex[] verts = m_Generator.GetVerticesArray();
            for (int i = 0; i + 3 < verts.Length; i += 4)
            {
                System.Array.Copy(verts, i, quad, 0, 4);
                toFill.AddUIVertexQuad(quad);
            }
        }
    }
}
