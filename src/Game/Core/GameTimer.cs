/*
 * Keeps a scaled game clock. Each Tick turns Unity's smoothed frame time into a scaled delta and
 * adds it to the elapsed total that the elapsed, scaled and real time getters return.
 */
using SLua;
using UnityEngine;

namespace Game.Core
{
	[CustomLuaClass]
	public static class GameTimer
	{
		private static float deltaTime;

		/// <summary>
		/// Measured in tenths of normal speed: 10 is real speed and 0 pauses. The field starts at
		/// 0, so until Reset runs the clock reports paused and Tick adds nothing.
		/// </summary>
		private static byte timeScale;

		private static float elapsedTime;

		internal static int GetFrameCount()
		{
			return Time.frameCount;
		}

		internal static byte GetTimeScale()
		{
			return GameTimer.timeScale;
		}

		internal static void SetTimeScale(byte value)
		{
			GameTimer.timeScale = value;
		}

		public static bool IsPaused()
		{
			return GameTimer.timeScale == 0;
		}

		internal static void Reset()
		{
			GameTimer.timeScale = 10;
			GameTimer.deltaTime = 0f;
			GameTimer.elapsedTime = 0f;
		}

		public static float GetDeltaTime()
		{
			return GameTimer.deltaTime;
		}

		public static float GetElapsedTime()
		{
			return GameTimer.elapsedTime;
		}

		public static float GetScaledTime()
		{
			return GameTimer.elapsedTime;
		}

		public static float GetRealTime()
		{
			return GameTimer.elapsedTime;
		}

		public static float GetFrameDelta()
		{
			return GameTimer.deltaTime;
		}

		internal static void Tick()
		{
			// With timeScale 5 and smoothDeltaTime 0.02, deltaTime is 0.02 × 5 × 0.1 = 0.01.
			GameTimer.deltaTime = (Time.smoothDeltaTime * timeScale) * 0.1f;
			GameTimer.elapsedTime += GameTimer.deltaTime;
		}
	}
}
