// Engine stand-in (Unity is not rebuilt): what a UI graphic hands to the renderer. Nothing is
// drawn: it keeps the triangle vertex stream it was given and reports it back.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();

        /// <summary>The first size vertices of the list, three per triangle.</summary>
        public void SetVertices(List<UIVertex> vertices, int size)
        {
            m_Vertices.Clear();
            for (int i = 0; i < size; i++)
            {
                m_Vertices.Add(vertices[i]);
            }
        }

        public void GetVertices(List<UIVertex> result)
        {
            result.Clear();
            result.AddRange(m_Vertices);
        }

        public int vertexCount
        {
            get { return m_Vertices.Count; }
        }
    }
}
