using UnityEngine;
using Crowd.Steering;

namespace Game.Util {
	/** Holds moving agent data in a quad tree. Used internally in the local avoidance system. */
	public class QuadTree {
		/// <summary>
		/// A node is a leaf exactly when LowerLeft equals its own index; Reset and AllocateNode set
		/// this up.
		/// </summary>
		private struct QuadNode {
			/** Lower left child */
			public int LowerLeft;

			/** Upper left Child */
			public int UpperLeft;

			/** Lower Right Child */
			public int LowerRight;

			/** Upper Right Child */
			public int UpperRight;

			/** Number of agents stored in this node */
			public byte ItemCount;

			/** Linked list of all agents stored in this node */
			public CrowdAgent Items;

			/// <summary>
			/// Agents are chained through FollowTarget, newest first, so an agent can sit in one
			/// node only.
			/// </summary>
			public void Push (CrowdAgent p) {
				p.FollowTarget = Items;
				Items = p;
			}

			/// <summary>
			/// Points on a center line go to the lower or left child, matching the descent in
			/// Insert.
			/// </summary>
			public void Split (QuadTree.QuadNode[] buffer, Rect r) {
				Vector2 center = r.center;

				while (Items != null) {
					CrowdAgent next = Items.FollowTarget;

					if (Items.Position.x > center.x) {
						if (Items.Position.z > center.y) {
							buffer[UpperRight].Push(Items);
						} else {
							buffer[LowerRight].Push(Items);
						}
					} else {
						if (Items.Position.z > center.y) {
							buffer[UpperLeft].Push(Items);
						} else {
							buffer[LowerLeft].Push(Items);
						}
					}
					Items = next;
				}

				ItemCount = 0;
			}
		}

		/** Max number of agents to store in each node */
		private const int MaxItems = 15;

		/** Buffer used for quad tree storage */
		private QuadNode[] nodes = new QuadNode[21*2];

		/// <summary>
		/// Slot 0 is always the root.
		/// </summary>
		private int nodeCount = 1;

		/** Max radius of any agent added to the tree since it was last cleared */
		private float maxRadius;

		private Rect bounds;

		public QuadTree () {}

		/** Clear all agents */
		public void Reset () {
			nodes[0] = default(QuadNode);
			nodeCount = 1;
			maxRadius = 0;
		}

		public void SetBounds (Rect r) {
			bounds = r;
		}

		/** Reserves space for a new node and returns its index */
		public int AllocateNode () {
			// Growth doubles the array and replaces it, so no reference into the old array stays
			// valid.
			if (nodeCount == nodes.Length) {
				var n = new QuadNode[nodes.Length*2];
				for (int j = 0; j < nodes.Length; j++) {
					n[j] = nodes[j];
				}
				nodes = n;
			}

			nodes[nodeCount] = default(QuadNode);
			nodes[nodeCount].LowerLeft = nodeCount;

			nodeCount++;
			return nodeCount-1;
		}

		public void Insert (CrowdAgent p) {
			int ni = 0;
			Rect r = bounds;
			var p2 = new Vector2(p.Position.x, p.Position.z);
			// Cleared first, as it doubles as the node's list link.
			p.FollowTarget = null;

			maxRadius = System.Math.Max(p.CachedRadius, maxRadius);

			int count = 0;

			while (true) {
				count++;
				if (nodes[ni].LowerLeft == ni) {
					// Past ten levels agents are pushed regardless of MaxItems, so many agents at
					// one point cannot split forever.
					if (nodes[ni].ItemCount < MaxItems || count > 10) {
						nodes[ni].Push(p);
						nodes[ni].ItemCount++;
						break;
					} else {
						// Works on a copy because AllocateNode may replace the array; the copy is
						// written back before Split runs on the new array.
						var root = nodes[ni];

						root.LowerLeft = AllocateNode();
						root.UpperLeft = AllocateNode();
						root.LowerRight = AllocateNode();
						root.UpperRight = AllocateNode();

						nodes[ni] = root;
						nodes[ni].Split(nodes, r);
						// Continue the loop and insert the agent into the newly created child node
					}
				}

				// Because the node might have been split, it is not guaranteed that nodes[ni] is still the right node, hence the second check.
				if (nodes[ni].LowerLeft != ni) {
					Vector2 center = r.center;

					if (p2.x > center.x) {
						if (p2.y > center.y) {
							ni = nodes[ni].UpperRight;
							r = Rect.MinMaxRect(center.x, center.y, r.xMax, r.yMax);
						} else {
							ni = nodes[ni].LowerRight;
							r = Rect.MinMaxRect(center.x, r.yMin, r.xMax, center.y);
						}
					} else {
						if (p2.y > center.y) {
							ni = nodes[ni].UpperLeft;
							r = Rect.MinMaxRect(r.xMin, center.y, center.x, r.yMax);
						} else {
							ni = nodes[ni].LowerLeft;
							r = Rect.MinMaxRect(r.xMin, r.yMin, center.x, center.y);
						}
					}
				}
			}
		}

		/** Queries the tree starting at the root node */
		public void Query (Vector2 p, float r, CrowdAgent ags) {
			QueryNode(0, p, r, ags, bounds);
		}

		/** Queries the subtree rooted at i for agents potentially within range.
		 * Every agent found is handed to the querying agent, which may shrink the search range.
		 *
		 * \returns The remaining search range
		 */
		private float QueryNode (int i, Vector2 p, float range, CrowdAgent ags, Rect r) {
			if (nodes[i].LowerLeft == i) {
				CrowdAgent p2 = nodes[i].Items;
				while (p2 != null) {
					// InsertNeighbor returns a squared distance; a smaller one shrinks the range,
					// e.g. 9 with range 5 makes it 3.
					var d = ags.InsertNeighbor(p2, range*range);

					if (d < range*range) {
						range = Mathf.Sqrt(d);
					}

					p2 = p2.FollowTarget;
				}
			} else {
				Vector2 center = r.center;

				// Only children the query circle reaches are visited, and each visit passes on the
				// shrunk range.
				if (p.x - range < center.x) {
					if (p.y - range < center.y) {
						range = QueryNode(nodes[i].LowerLeft, p, range, ags, Rect.MinMaxRect(r.xMin, r.yMin, center.x, center.y));
					}

					if (p.y + range > center.y) {
						range = QueryNode(nodes[i].UpperLeft, p, range, ags, Rect.MinMaxRect(r.xMin, center.y, center.x, r.yMax));
					}
				}

				if (p.x + range > center.x) {
					if (p.y - range < center.y) {
						range = QueryNode(nodes[i].LowerRight, p, range, ags, Rect.MinMaxRect(center.x, r.yMin, r.xMax, center.y));
					}

					if (p.y + range > center.y) {
						range = QueryNode(nodes[i].UpperRight, p, range, ags, Rect.MinMaxRect(center.x, center.y, r.xMax, r.yMax));
					}
				}
			}
			return range;
		}

		/** Draws the tree and the agents in it using debug lines */
		public void DebugDraw () {
			DebugDrawNode(0, bounds);
		}

		private void DebugDrawNode (int i, Rect r) {
			Debug.DrawLine(new Vector3(r.xMin, 0, r.yMin), new Vector3(r.xMax, 0, r.yMin), Color.white);
			Debug.DrawLine(new Vector3(r.xMax, 0, r.yMin), new Vector3(r.xMax, 0, r.yMax), Color.white);
			Debug.DrawLine(new Vector3(r.xMax, 0, r.yMax), new Vector3(r.xMin, 0, r.yMax), Color.white);
			Debug.DrawLine(new Vector3(r.xMin, 0, r.yMax), new Vector3(r.xMin, 0, r.yMin), Color.white);
			if (nodes[i].LowerLeft != i) {
				var c = r.center;
				DebugDrawNode(nodes[i].UpperRight, Rect.MinMaxRect(c.x, c.y, r.xMax, r.yMax));
				DebugDrawNode(nodes[i].LowerRight, Rect.MinMaxRect(c.x, r.yMin, r.xMax, c.y));
				DebugDrawNode(nodes[i].UpperLeft, Rect.MinMaxRect(r.xMin, c.y, c.x, r.yMax));
				DebugDrawNode(nodes[i].LowerLeft, Rect.MinMaxRect(r.xMin, r.yMin, c.x, c.y));
			}

			CrowdAgent a = nodes[i].Items;
			while (a != null) {
				Debug.DrawLine(nodes[i].Items.Position+Vector3.up, a.Position+Vector3.up, new Color(1, 1, 0, 0.5F));
				a = a.FollowTarget;
			}
		}
	}
}
