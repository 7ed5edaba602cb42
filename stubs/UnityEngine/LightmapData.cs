// Engine stand-in (Unity is not rebuilt): one lightmap slot, its far and near maps.
namespace UnityEngine
{
    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }

        public Texture2D lightmapNear { get; set; }
    }
}
