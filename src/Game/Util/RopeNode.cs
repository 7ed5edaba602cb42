using UnityEngine;

namespace Game.Util {
	/// <summary>
	/// One obstacle vertex; outlines are circular lists through Next and Previous, so following
	/// Next returns to the start.
	/// </summary>
	public class RopeNode 
	{
		public bool IsEndpoint;

		/** Position of the node */
		public UnityEngine.Vector3 Position;

		/** Vector from this node to the next, normalized */
		public UnityEngine.Vector2 Direction;

		public float Radius;

		public FlagSet Kind = FlagSet.ACConst;

		public bool IsPinned = false;

		public bool IsRemoved;

		/** Next node in a line */
		public RopeNode Next;

		/** Previous node in a line */
		public RopeNode Previous;

		/** Number of nodes counted for this node, the first node of a line holds the whole line */
		public int Weight = 1;
	}
}
