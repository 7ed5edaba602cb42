/*
 * Lets an action pass at most rate times per second of GameTimer's real-time clock. The schedule
 * stays in phase when calls arrive slightly late.
 */
using UnityEngine;

namespace Game.Core
{
	internal sealed class RateLimiter
	{
		private float interval;

		private float lastTime;

		private float elapsed;

		public RateLimiter(float rate)
		{
			// A zero, negative or tiny rate is logged and treated as 1 per second.
			if (rate < Mathf.Epsilon)
			{
				Debug.LogError(string.Format(Localization.StringTable.GetString1063(), rate));
				rate = 1f;
			}
			this.interval = 1f / rate;
			this.lastTime = -1f;
			this.elapsed = 0f;
		}

		public bool TryTick(float time)
		{
			time = GameTimer.GetRealTime();
			float num = 0f;
			if (this.lastTime < 0f)
			{
				this.lastTime = time;
			}
			else
			{
				num = time - this.lastTime;
				if (num < this.interval)
				{
					bool result = false;
					return result;
				}
				// After a gap of more than two intervals, lastTime becomes now minus one interval;
				// a smaller overshoot is carried over. Example: with interval 0.1, last 1.0 and
				// now 1.13, last becomes 1.1.
				if (num > this.interval * 2f)
				{
					this.lastTime = time - this.interval;
				}
				else
				{
					this.lastTime = time - (num - this.interval);
				}
			}
			return true;
		}

		internal void SetInterval(float rate)
		{
			if (rate < Mathf.Epsilon)
			{
				Debug.LogError(string.Format(Localization.StringTable.GetString1063(), rate));
				return;
			}
			this.interval = 1f / rate;
			this.lastTime = GameTimer.GetRealTime();
			this.elapsed = 0f;
		}

		public float Elapsed()
		{
			return this.elapsed;
		}
	}
}
