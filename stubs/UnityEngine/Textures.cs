// Engine stand-in (Unity is not rebuilt): textures, sprites, shaders and fonts as assets (no pixels are drawn).
// A texture keeps its pixels as colours; every shader name is known; warming up does nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

        /// <summary>The same shader object for the same name; null for an empty name.</summary>
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }

        public static void WarmupAllShaders()
        {
        }

        /// <summary>One id per property name, the same on every call.</summary>
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_PropertyIds.TryGetValue(name, out id))
            {
                id = s_PropertyIds.Count + 1;
                s_PropertyIds[name] = id;
            }
            return id;
        }

        public bool isSupported { get { return true; } }
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public int width { get { return m_Width; } }

        public int height { get { return m_Height; } }
    }

    public sealed class Texture2D : Texture
    {
        private readonly Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
        }

        // For a texture loaded from a bundle: the size is not read from the file.
        private Texture2D() : this(0, 0)
        {
        }

        /// <summary>Pixels outside the texture are not set.</summary>
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
            {
                m_Pixels[y * m_Width + x] = color;
            }
        }

        /// <summary>Coordinates wrap around (repeat), as with the default wrap mode.</summary>
        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0)
            {
                return Color.clear;
            }
            x %= m_Width;
            y %= m_Height;
            return m_Pixels[(y < 0 ? y + m_Height : y) * m_Width + (x < 0 ? x + m_Width : x)];
        }

        /// <summary>Samples at u, v in 0..1 between the four nearest pixel centres.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * m_Width - 0.5f;
            float y = v * m_Height - 0.5f;
            int x0 = Mathf.FloorToInt(x);
            int y0 = Mathf.FloorToInt(y);
            float tx = x - x0;
            float ty = y - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }

        /// <summary>There is no GPU copy to update.</summary>
        public void Apply()
        {
        }

        /// <summary>
        /// The stand-in has no image decoder: the texture is left as it is and false is returned.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            return false;
        }
    }

    public sealed class Sprite : Object
    {
        private Texture2D m_Texture;

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            sprite.rect = rect;
            sprite.pivot = pivot;
            return sprite;
        }
    }

    public sealed class Font : Object
    {
    }
}
