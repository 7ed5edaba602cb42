// Engine stand-in (Unity is not rebuilt): text layout. There are no fonts or glyphs here, so a
// populated text has its characters and lines (split at '\n') with no extent and no vertices.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
    }

    public struct TextGenerationSettings
    {
        public int fontSize;
    }

    public sealed class TextGenerator
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<UICharInfo> m_Characters = new List<UICharInfo>();
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        private string m_Text;
        private TextGenerationSettings m_Settings;

        public TextGenerator() : this(50) { }

        public TextGenerator(int initialCapacity)
        {
            m_Verts.Capacity = (initialCapacity + 1) * 4;
            m_Characters.Capacity = initialCapacity + 1;
            m_Lines.Capacity = 20;
        }

        public IList<UIVertex> verts { get { return m_Verts; } }
        public IList<UICharInfo> characters { get { return m_Characters; } }
        public IList<UILineInfo> lines { get { return m_Lines; } }
        public Rect rectExtents { get { return new Rect(); } }
        public int vertexCount { get { return m_Verts.Count; } }
        public int characterCount { get { return m_Characters.Count; } }
        public int characterCountVisible { get { return 0; } }
        public int lineCount { get { return m_Lines.Count; } }
        public int fontSizeUsedForBestFit { get { return m_Settings.fontSize; } }

        public void Invalidate()
        {
            m_Text = null;
        }

        /// <summary>Lays str out: one character entry per char (plus the end), one line per '\n'-separated part.</summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            if (m_Text == str && m_Settings.Equals(settings)) { return true; }
            m_Text = str;
            m_Settings = settings;
            m_Verts.Clear();
            m_Characters.Clear();
            m_Lines.Clear();
            str = str ?? string.Empty;
            m_Lines.Add(new UILineInfo { startCharIdx = 0, height = settings.fontSize });
            for (int i = 0; i < str.Length; ++i)
            {
                m_Characters.Add(new UICharInfo());
                if (str[i] == '\n') { m_Lines.Add(new UILineInfo { startCharIdx = i + 1, height = settings.fontSize }); }
            }
            m_Characters.Add(new UICharInfo());
            return true;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            Populate(str, settings);
            return rectExtents.width;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            Populate(str, settings);
            return rectExtents.height;
        }

        public void GetVertices(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(m_Verts); }
        public void GetCharacters(List<UICharInfo> characters) { characters.Clear(); characters.AddRange(m_Characters); }
        public void GetLines(List<UILineInfo> lines) { lines.Clear(); lines.AddRange(m_Lines); }
        public UIVertex[] GetVerticesArray() { return m_Verts.ToArray(); }
        public UICharInfo[] GetCharactersArray() { return m_Characters.ToArray(); }
        public UILineInfo[] GetLinesArray() { return m_Lines.ToArray(); }
    }
}
