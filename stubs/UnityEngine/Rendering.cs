// Engine stand-in (Unity is not rebuilt): renderers and materials. There is no renderer: these
// objects keep what the game sets and report it back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private Material m_Material;
        public int sortingOrder;

        /// <summary>The renderer's material (the stand-in makes no per-renderer copy).</summary>
        public Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>A line through its positions; a new line has two, (0,0,0) and (0,0,1).</summary>
    public class LineRenderer : Renderer
    {
        [SerializeField] private List<Vector3> m_Positions = new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f) };

        public int positionCount
        {
            get { return m_Positions.Count; }
            set
            {
                int count = Mathf.Max(0, value);
                while (m_Positions.Count > count)
                {
                    m_Positions.RemoveAt(m_Positions.Count - 1);
                }
                while (m_Positions.Count < count)
                {
                    m_Positions.Add(Vector3.zero);
                }
            }
        }

        public void SetVertexCount(int count)
        {
            positionCount = count;
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Count)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Positions[index];
        }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;

        /// <summary>
        /// Returns the stored mesh as it is; Unity's getter instead gives the filter its own copy
        /// of a shared mesh on first use and returns that copy.
        /// </summary>
        public Mesh mesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    /// <summary>
    /// A material keeps its shader, the property values set on it (by name or by
    /// Shader.PropertyToID) and its keywords. A property counts as present once it has been set.
    /// </summary>
    public class Material : Object
    {
        private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        private readonly Dictionary<int, Vector4> m_Vectors = new Dictionary<int, Vector4>();
        private readonly Dictionary<int, Texture> m_Textures = new Dictionary<int, Texture>();
        private readonly Dictionary<int, Vector2> m_TextureScales = new Dictionary<int, Vector2>();
        private readonly Dictionary<int, Vector2> m_TextureOffsets = new Dictionary<int, Vector2>();
        private readonly HashSet<string> m_Keywords = new HashSet<string>();

        public Shader shader;

        // For assets the stand-in loads.
        private Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        private static readonly int s_MainTex = Shader.PropertyToID("_MainTex");

        public Texture mainTexture
        {
            get { return GetTexture(s_MainTex); }
            set { SetTexture(s_MainTex, value); }
        }

        public bool HasProperty(int nameID)
        {
            return m_Floats.ContainsKey(nameID) || m_Vectors.ContainsKey(nameID) || m_Textures.ContainsKey(nameID);
        }
        public void SetFloat(int nameID, float value) { m_Floats[nameID] = value; }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
        /// <summary>
        /// A float that was never set gives 0 here; in Unity a float the material's shader declares
        /// gives that shader's default value until it is set.
        /// </summary>
        public float GetFloat(int nameID) { float v; return m_Floats.TryGetValue(nameID, out v) ? v : 0f; }
        public void SetVector(int nameID, Vector4 value) { m_Vectors[nameID] = value; }
        public Vector4 GetVector(string name) { return GetVector(Shader.PropertyToID(name)); }
        public Vector4 GetVector(int nameID) { Vector4 v; return m_Vectors.TryGetValue(nameID, out v) ? v : Vector4.zero; }
        public void SetColor(int nameID, Color value) { m_Vectors[nameID] = new Vector4(value.r, value.g, value.b, value.a); }
        public void SetTexture(int nameID, Texture value) { m_Textures[nameID] = value; }
        public Texture GetTexture(string name) { return GetTexture(Shader.PropertyToID(name)); }
        public Texture GetTexture(int nameID) { Texture t; return m_Textures.TryGetValue(nameID, out t) ? t : null; }

        public void SetTextureScale(string name, Vector2 value) { m_TextureScales[Shader.PropertyToID(name)] = value; }
        public void SetTextureOffset(string name, Vector2 value) { m_TextureOffsets[Shader.PropertyToID(name)] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return m_TextureOffsets.TryGetValue(Shader.PropertyToID(name), out v) ? v : Vector2.zero; }

        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
    }

    /// <summary>
    /// A render target with no pixels: it keeps its size and format and whether it is created.
    /// </summary>
    public sealed class RenderTexture : Texture
    {
        private bool m_Created;

        public int width;
        public int height;
        public int depth;
        public RenderTextureFormat format;

        // For assets the stand-in loads.
        private RenderTexture()
        {
        }

        /// <summary>
        /// readWrite is ignored, so nothing records sRGB or linear use as Unity does.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public bool IsCreated()
        {
            return m_Created;
        }

        public void Release()
        {
            m_Created = false;
        }

        /// <summary>
        /// Always builds a new texture; Unity draws temporary textures from a pool and may hand
        /// back one that was released earlier.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            RenderTexture rt = new RenderTexture(width, height, depthBuffer, format, readWrite);
            rt.Create();
            return rt;
        }

        /// <summary>
        /// In Unity the texture goes back to the pool for reuse; here it is only released, and
        /// later GetTemporary calls never hand it out again.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null)
            {
                temp.Release();
            }
        }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
    }

    public enum RenderTextureReadWrite
    {
        Default = 0,
    }

    /// <summary>
    /// No members here; Unity's enum has NonDirectional and CombinedDirectional.
    /// </summary>
    public enum LightmapsMode
    {
    }

    public enum FogMode
    {
        Linear = 1,
        ExponentialSquared = 3,
    }
}
