// Engine stand-in (Unity is not rebuilt): textures, sprites, shaders and fonts as assets (no pixels are drawn).
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly System.Collections.Generic.Dictionary<string, int> s_PropertyIds = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>One id per property name, the same for every call.</summary>
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_PropertyIds.TryGetValue(name, out id))
            {
                id = s_PropertyIds.Count + 1;
                s_PropertyIds.Add(name, id);
            }
            return id;
        }

        public bool isSupported { get { return true; } }
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
        // Appended for ShareManager (cfg): a texture keeps its pixels, bottom row first, as set.
        private int m_Width;
        private int m_Height;
        private Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height)
        {
        }

        public int width { get { return m_Width; } }
        public int height { get { return m_Height; } }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < m_Width && y >= 0 && y < m_Height)
            {
                m_Pixels[y * m_Width + x] = color;
            }
        }

        /// <summary>
        /// Bilinear sample at normalised coordinates; texel centres sit at (i + 0.5) / size and
        /// samples past the edge are clamped.
        /// </summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * m_Width - 0.5f;
            float y = v * m_Height - 0.5f;
            int x0 = Mathf.FloorToInt(x);
            int y0 = Mathf.FloorToInt(y);
            float tx = x - x0;
            float ty = y - y0;
            Color bottom = Color.Lerp(Texel(x0, y0), Texel(x0 + 1, y0), tx);
            Color top = Color.Lerp(Texel(x0, y0 + 1), Texel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }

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

        private Color Texel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }
    }

    public sealed class Sprite : Object
    {
        // Appended for ShareManager (cfg): a sprite keeps the texture area it was made from.
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }

    public sealed class Font : Object
    {
    }
}
