/*
 * Shares one WaitForEndOfFrame and one WaitForFixedUpdate instance, so coroutines can yield them
 * without allocating each time.
 */
using UnityEngine;

namespace Game.Core
{
	public static class YieldCache
	{
		public static readonly WaitForEndOfFrame EndOfFrameYield = new WaitForEndOfFrame();

		public static readonly WaitForFixedUpdate FixedUpdateYield = new WaitForFixedUpdate();
	}
}
