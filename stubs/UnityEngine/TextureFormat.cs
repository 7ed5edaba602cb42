// Engine stand-in (Unity is not rebuilt): texture pixel formats (kept, not used: pixels are stored
// as colours).
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5,
    }
}
