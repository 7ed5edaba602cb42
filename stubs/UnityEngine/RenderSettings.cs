// Engine stand-in (Unity is not rebuilt): the scene's fog settings as the game sets them (nothing
// is drawn). The values start at the engine's defaults.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static bool fog { get; set; }

        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);

        public static float fogDensity { get; set; } = 0.01f;

        public static float fogStartDistance { get; set; } = 0f;

        public static float fogEndDistance { get; set; } = 300f;

        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
    }
}
