// Engine stand-in (Unity is not rebuilt): text layout without fonts. Every character advances
// half the font size and every line is the font size times the line spacing high; lines break
// only at '\n'. One quad (four vertices) per character other than a line break.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    /// <summary>
    /// No fields here, while Unity's has cursorPos and charWidth, so characters tells only how many
    /// entries there are, not where they sit.
    /// </summary>
    public struct UICharInfo
    {
    }

    /// <summary>
    /// Holds only height here; Unity's also has startCharIdx, topY and leading.
    /// </summary>
    public struct UILineInfo
    {
        public int height;
    }

    public sealed class TextGenerator
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<UICharInfo> m_Characters = new List<UICharInfo>();
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        private string m_LastText;
        private TextGenerationSettings m_LastSettings;
        private bool m_Valid;

        public TextGenerator() : this(50)
        {
        }

        public TextGenerator(int initialCapacity)
        {
            m_Verts.Capacity = (initialCapacity + 1) * 4;
        }

        public IList<UIVertex> verts { get { return m_Verts.AsReadOnly(); } }
        public IList<UICharInfo> characters { get { return m_Characters.AsReadOnly(); } }
        public IList<UILineInfo> lines { get { return m_Lines.AsReadOnly(); } }
        public Rect rectExtents { get; private set; }
        public int vertexCount { get { return m_Verts.Count; } }
        public int characterCount { get { return m_Characters.Count; } }
        public int characterCountVisible { get { return m_Verts.Count / 4; } }
        public int lineCount { get { return m_Lines.Count; } }
        public int fontSizeUsedForBestFit { get; private set; }

        public void Invalidate()
        {
            m_Valid = false;
        }

        public void GetCharacters(List<UICharInfo> characters) { characters.Clear(); characters.AddRange(m_Characters); }
        public void GetLines(List<UILineInfo> lines) { lines.Clear(); lines.AddRange(m_Lines); }
        public void GetVertices(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(m_Verts); }
        public UICharInfo[] GetCharactersArray() { return m_Characters.ToArray(); }
        public UILineInfo[] GetLinesArray() { return m_Lines.ToArray(); }
        public UIVertex[] GetVerticesArray() { return m_Verts.ToArray(); }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            float widest = 0f;
            foreach (string line in (str ?? string.Empty).Split('\n'))
            {
                widest = Mathf.Max(widest, line.Length * Advance(settings));
            }
            return widest;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return (str ?? string.Empty).Split('\n').Length * LineHeight(settings);
        }

        /// <summary>Lays the text out from the top left of the extents; false when nothing changed and the last layout stands.</summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            str = str ?? string.Empty;
            if (m_Valid && str == m_LastText && settings.Equals(m_LastSettings))
            {
                return true;
            }
            m_Verts.Clear();
            m_Characters.Clear();
            m_Lines.Clear();
            float advance = Advance(settings);
            float lineHeight = LineHeight(settings);
            Vector2 origin = new Vector2(-settings.pivot.x * settings.generationExtents.x, (1f - settings.pivot.y) * settings.generationExtents.y);
            float x = origin.x;
            float top = origin.y;
            float widest = 0f;
            m_Lines.Add(new UILineInfo { height = (int)lineHeight });
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                m_Characters.Add(new UICharInfo());
                if (c == '\n')
                {
                    top -= lineHeight;
                    x = origin.x;
                    m_Lines.Add(new UILineInfo { height = (int)lineHeight });
                    continue;
                }
                AddQuad(new Rect(x, top - lineHeight, advance, lineHeight), settings.color);
                x += advance;
                widest = Mathf.Max(widest, x - origin.x);
            }
            rectExtents = new Rect(origin.x, top - lineHeight, widest, origin.y - top + lineHeight);
            // No best fit is done, so this is always the requested font size.
            fontSizeUsedForBestFit = settings.fontSize;
            m_LastText = str;
            m_LastSettings = settings;
            m_Valid = true;
            return true;
        }

        private void AddQuad(Rect r, Color color)
        {
            Vector3[] corners = { new Vector3(r.xMin, r.yMax), new Vector3(r.xMax, r.yMax), new Vector3(r.xMax, r.yMin), new Vector3(r.xMin, r.yMin) };
            foreach (Vector3 corner in corners)
            {
                UIVertex vert = UIVertex.simpleVert;
                vert.position = corner;
                vert.color = color;
                m_Verts.Add(vert);
            }
        }

        private static float Advance(TextGenerationSettings settings)
        {
            return settings.fontSize * 0.5f * (settings.scaleFactor > 0f ? settings.scaleFactor : 1f);
        }

        private static float LineHeight(TextGenerationSettings settings)
        {
            return settings.fontSize * (settings.lineSpacing > 0f ? settings.lineSpacing : 1f) * (settings.scaleFactor > 0f ? settings.scaleFactor : 1f);
        }
    }
}
