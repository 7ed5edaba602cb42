// Engine stand-in (Unity is not rebuilt): the scene's lightmaps as the game sets them (nothing is
// lit).
namespace UnityEngine
{
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; }
    }
}
