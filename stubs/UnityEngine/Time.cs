// Engine stand-in (Unity is not rebuilt): the clock, advanced by PlayerLoop one frame at a time.
// Real time is the simulated clock without the time scale.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_Time;
        private static float s_DeltaTime;
        private static float s_UnscaledTime;
        private static float s_UnscaledDeltaTime;
        private static float s_FixedTime;
        private static int s_FrameCount;
        private static bool s_InFixedStep;
        internal static float s_LevelLoadTime;

        public static float time { get { return s_InFixedStep ? s_FixedTime : s_Time; } }
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        /// <summary>
        /// Unity smooths deltaTime over several frames; here it is simply the last frame's scaled
        /// delta.
        /// </summary>
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        /// <summary>
        /// Unity reads the wall clock here; this stub gives the simulated unscaled time, which
        /// changes only when a frame is advanced.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_UnscaledTime; } }
        public static float fixedTime { get { return s_FixedTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }

        // One frame lasts 1 / Application.targetFrameRate seconds (1/60 when it is not set).
        internal static void Advance()
        {
            int rate = Application.targetFrameRate;
            float frame = rate > 0 ? 1f / rate : 1f / 60f;
            s_FrameCount++;
            s_UnscaledDeltaTime = frame;
            s_UnscaledTime += frame;
            s_DeltaTime = frame * timeScale;
            s_Time += s_DeltaTime;
        }

        internal static void BeginFixedStep()
        {
            s_FixedTime += fixedDeltaTime;
            s_InFixedStep = true;
        }

        internal static void EndFixedStep()
        {
            s_InFixedStep = false;
        }

        internal static void Restart()
        {
            s_Time = s_DeltaTime = s_UnscaledTime = s_UnscaledDeltaTime = s_FixedTime = s_LevelLoadTime = 0f;
            s_FrameCount = 0;
            s_InFixedStep = false;
            timeScale = 1f;
        }
    }
}
