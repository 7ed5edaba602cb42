/*
 * Static left-side and right-side events with null-checked raisers. ShowLeftSide and ShowRightSide
 * are flags, both true at start, that listeners read.
 */
using UnityEngine;

namespace Game.Core
{
	public static class SideEvents
	{
		public static Callbacks.PlayerActionHandler OnLeftSide;

		public static Callbacks.PlayerActionHandler OnRightSide;

		public static bool ShowLeftSide = true;

		public static bool ShowRightSide = true;

		public static void RaiseLeftSide(int playerID, Vector3 basePosition)
		{
			// Handlers are added and removed with Delegate.Combine and Delegate.Remove, as
			// DestroySceneObject does.
			if (SideEvents.OnLeftSide != null)
			{
				SideEvents.OnLeftSide(playerID, basePosition);
			}
		}

		public static void RaiseRightSide(int playerID, Vector3 basePosition)
		{
			if (SideEvents.OnRightSide != null)
			{
				SideEvents.OnRightSide(playerID, basePosition);
			}
		}
	}
}
