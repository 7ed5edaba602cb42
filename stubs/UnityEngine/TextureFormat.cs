// Engine stand-in (Unity is not rebuilt): texture pixel formats the game names.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5,
    }
}
