// Engine stand-in (Unity is not rebuilt): meshes keep the data the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Vertex data and triangle indices; as in the engine, the getters hand out copies and a
    /// channel never set reads as an empty array.
    /// </summary>
    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Vector3[] m_Normals = new Vector3[0];
        private Vector4[] m_Tangents = new Vector4[0];
        private Vector2[] m_UV = new Vector2[0];
        private Color32[] m_Colors32 = new Color32[0];
        private int[] m_Triangles = new int[0];

        public int vertexCount { get { return m_Vertices.Length; } }

        public Vector3[] vertices { get { return Copy(m_Vertices); } set { m_Vertices = Copy(value); } }

        public Vector3[] normals { get { return Copy(m_Normals); } set { m_Normals = Copy(value); } }

        public Vector4[] tangents { get { return Copy(m_Tangents); } set { m_Tangents = Copy(value); } }

        public Vector2[] uv { get { return Copy(m_UV); } set { m_UV = Copy(value); } }

        public Color32[] colors32 { get { return Copy(m_Colors32); } set { m_Colors32 = Copy(value); } }

        public int[] triangles { get { return Copy(m_Triangles); } set { m_Triangles = Copy(value); } }

        private static T[] Copy<T>(T[] source)
        {
            return source == null ? new T[0] : (T[])source.Clone();
        }
    }

    /// <summary>Keeps the outline paths the game sets (no physics).</summary>
    public sealed class PolygonCollider2D : Component
    {
        private readonly List<Vector2[]> m_Paths = new List<Vector2[]>();

        public void SetPath(int index, Vector2[] points)
        {
            while (m_Paths.Count <= index)
            {
                m_Paths.Add(new Vector2[0]);
            }
            m_Paths[index] = (Vector2[])points.Clone();
        }

        public Vector2[] GetPath(int index)
        {
            return (Vector2[])m_Paths[index].Clone();
        }
    }
}
