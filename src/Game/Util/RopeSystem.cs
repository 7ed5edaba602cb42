using System.Collections.Generic;
using System;
using System.Threading;
using UnityEngine;
using Crowd.Steering;
using Game.Core;

namespace Game.Util {
	/** Local Avoidance Simulation Manager.
	 * This class handles all local avoidance stuff.
	 */
	public class RopeSystem {
		public enum ExecutionMode {
			Serial = 0,
			GradientDescent = 1,
		}

		/** Temporary buffers used while calculating velocities */
		internal class Scratch {
			/// <summary>
			/// Each worker owns one Scratch and the serial path uses the system's own, so
			/// concurrent velocity calculations never share buffers.
			/// </summary>
			public const int Slots = 3;

			public CrowdAgent.VelocityObstacle[] contacts = new CrowdAgent.VelocityObstacle[20];

			public UnityEngine.Vector2[] corners = new UnityEngine.Vector2[Slots];

			public float[] distances = new float[Slots];

			public float[] weights = new float[Slots + 1];

			public UnityEngine.Vector2[] points = new UnityEngine.Vector2[50];

			public float[] radii = new float[50];
		}

		/** Worker thread which calculates a range of the agents */
		private class Worker {
			[NonSerialized]
			public Thread WorkThread;
			public int StartIndex;
			public int EndIndex;
			public int Task;
			public RopeSystem Owner;
			private bool terminate;
			public AutoResetEvent Wake = new AutoResetEvent(false);
			public ManualResetEvent Idle = new ManualResetEvent(true);
			private RopeSystem.Scratch scratch = new RopeSystem.Scratch();

			/// <summary>
			/// The thread starts at once and blocks on Wake until the first Dispatch.
			/// </summary>
			public Worker (RopeSystem owner) {
				Owner = owner;
				WorkThread = new Thread(new ThreadStart(Run));
				WorkThread.IsBackground = true;
				WorkThread.Name = Localization.StringTable.lve();
				WorkThread.Start();
			}

			/// <summary>
			/// Idle is reset before Wake is set, so a Wait issued right after Dispatch cannot
			/// return on the previous task's signal.
			/// </summary>
			public void Dispatch (int task) {
				Task = task;
				Idle.Reset();
				Wake.Set();
			}

			public void Wait () {
				Idle.WaitOne();
			}

			public void Stop () {
				// Read only after the worker wakes, so a waiting worker leaves its loop on its
				// next wake without running that task.
				terminate = true;
				Wake.Set();
			}

			/// <summary>
			/// Task 0 finds neighbours and computes velocities, 1 advances and commits, 2 rebuilds
			/// the quadtree; tasks 0 and 1 touch only agents in [StartIndex, EndIndex).
			/// </summary>
			public void Run () {
				Wake.WaitOne();
				while (!terminate) {
					try {
						List<CrowdAgent> agents = Owner.GetParticles();
						if (Task == 0) {
							for (int i = StartIndex; i < EndIndex; i++) {
								agents[i].FindNeighbors();
								agents[i].ComputeVelocity(scratch);
							}
						} else if (Task == 1) {
							for (int i = StartIndex; i < EndIndex; i++) {
								agents[i].Advance();
								agents[i].CommitState();
							}
						} else if (Task == 2) {
							Owner.BuildTree();
						} else {
							Debug.LogError(Localization.StringTable.lvf() + Task);
							throw new Exception(Localization.StringTable.lvf() + Task);
						}
					} catch (Exception e) {
						Debug.LogError(e);
					}
					Idle.Set();
					Wake.WaitOne();
				}
			}
		}

		/// <summary>
		/// Empty when created with zero workers; Step then runs everything on the calling thread.
		/// </summary>
		private Worker[] workers;

		private List<CrowdAgent> agents;

		/** Obstacle vertices, the first node of each obstacle */
		public List<RopeNode> NodeList;

		/** Total number of obstacle vertices */
		protected int TotalWeight;

		public ExecutionMode Mode;

		/** Last delta time when simulation was done */
		private float elapsed;

		/** Delta time of the step before the last one */
		private float previousElapsed;

		/** Obstacles have been changed */
		private bool changed;

		/** Obstacle lines need to be cleaned up before the next step */
		private bool needsCleanup;

		private bool secondPass;

		/// <summary>
		/// When true, velocity tasks are still running after Step returns, so every method that
		/// changes agents or obstacles first waits for the workers.
		/// </summary>
		private bool doubleBuffering = true;

		private float timeStep = 0.05f;

		private bool relaxed = true;

		private QuadTree tree = new QuadTree();

		public float MinStep = 0.05f;

		public float MaxStep = 1.5f;

		/// <summary>
		/// Negative means no step has run yet; the first Step call starts timing from there.
		/// </summary>
		private float lastStepTime = -99999;
		private float lastInterpolationTime = -9999;

		private float scale = 1f;

		RopeSystem.Scratch scratch = new RopeSystem.Scratch();

		/** Create a new simulation with the specified number of workers.
		 * \param workerCount Number of worker threads to use, 0 runs the simulation on the calling thread.
		 */
		public RopeSystem (int workerCount, bool doubleBuffering) {
			workers = new Worker[workerCount];
			this.doubleBuffering = doubleBuffering;

			for (int i = 0; i < workerCount; i++) {
				workers[i] = new Worker(this);
			}

			agents = new List<CrowdAgent>();
			NodeList = new List<RopeNode>();
		}

		public QuadTree Tree {
			get { return tree; }
		}

		public float Elapsed {
			get { return elapsed; }
		}

		public float PreviousElapsed {
			get { return previousElapsed; }
		}

		public bool HasWorkers {
			get { return workers != null && workers.Length > 0; }
		}

		public float TimeStep {
			get { return timeStep; }
			// Negative values become zero, which lets Step run a step on every call.
			set { timeStep = Math.Max(value, 0.0f); }
		}

		public float Scale {
			get { return scale; }
			set { scale = Math.Max(value, 0.0f); }
		}

		public bool Relaxed {
			get { return relaxed; }
			set { relaxed = value; }
		}

		public bool UseSecondPass {
			get { return secondPass; }
			set { secondPass = value; }
		}

		public int TotalWeightValue {
			get { return TotalWeight; }
		}

		public List<CrowdAgent> GetParticles () {
			return agents;
		}

		public List<RopeNode> Nodes () {
			return NodeList;
		}

		/// <summary>
		/// Agents are detached so AddParticle accepts them again, as it rejects any agent whose
		/// Simulation is set.
		/// </summary>
		public void Clear () {
			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			for (int i = 0; i < agents.Count; i++) {
				agents[i].Simulation = null;
			}
			agents.Clear();
		}

		public void StopWorkers () {
			if (workers != null) {
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Stop();
				}
			}
		}

		~RopeSystem () {
			StopWorkers();
		}

		/** Adds an agent.
		 * \param o Must be an agent which is not part of any simulation yet.
		 */
		public IMotionSource AddParticle (IMotionSource o) {
			if (o == null) {
				throw new ArgumentNullException(Localization.StringTable.ivv());
			}

			CrowdAgent rvoAgent = o as CrowdAgent;
			if (rvoAgent == null) {
				throw new System.ArgumentException(Localization.StringTable.ivw() + o.GetType());
			}
			// Kept apart from the next test only to report re-adding to this simulation separately
			// from belonging to another.
			if (rvoAgent.Simulation != null && rvoAgent.Simulation == this) {
				throw new System.ArgumentException(Localization.StringTable.ivx());
			}
			if (rvoAgent.Simulation != null) {
				throw new System.ArgumentException(Localization.StringTable.ivy());
			}

			rvoAgent.Simulation = this;

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			agents.Add(rvoAgent);
			return o;
		}

		public IMotionSource AddParticleAt (Vector3 pos) {
			CrowdAgent o = new CrowdAgent(pos);

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			agents.Add(o);

			o.Simulation = this;
			return o;
		}

		/** Removes an agent.
		 */
		public void RemoveParticle (IMotionSource o) {
			if (o == null) {
				throw new ArgumentNullException(Localization.StringTable.ivv());
			}

			CrowdAgent rvoAgent = o as CrowdAgent;
			if (rvoAgent == null) {
				throw new System.ArgumentException(Localization.StringTable.ivw() + o.GetType());
			}
			if (rvoAgent.Simulation != this) {
				throw new System.ArgumentException(Localization.StringTable.ivz());
			}

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			rvoAgent.Simulation = null;

			if (!agents.Remove(rvoAgent)) {
				throw new System.ArgumentException(Localization.StringTable.iwa());
			}
		}

		/** Add a local avoidance obstacle.
		 */
		public RopeNode AddNode (RopeNode o) {
			if (o == null) {
				throw new System.ArgumentNullException(Localization.StringTable.iwb());
			}

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			NodeList.Add(o);
			// Only the first node of an outline carries its vertex count in Weight, so adding that
			// node counts the whole outline.
			TotalWeight += o.Weight;
			MarkChanged();
			return o;
		}

		public RopeNode AddRope (Vector3[] vertices, float height) {
			return AddRopeTransformed(vertices, height, Matrix4x4.identity);
		}

		/** Add an obstacle described as a polygon.
		 * For example a square obstacle could be described (in XZ space) as [(-1,-1), (-1,1), (1,1), (1,-1)]
		 */
		public RopeNode AddRopeTransformed (Vector3[] vertices, float height, Matrix4x4 matrix, FlagSet meshSource = FlagSet.ACConst) {
			if (vertices == null) {
				throw new ArgumentNullException(Localization.StringTable.iwc());
			}
			if (vertices.Length < 2) {
				throw new ArgumentException(Localization.StringTable.iwd());
			}

			RopeNode first = null;
			RopeNode tmp = null;

			// Skips the per-vertex matrix multiply in the identity case.
			bool identity = matrix == Matrix4x4.identity;

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			for (int i = 0; i < vertices.Length; i++) {
				var obstacle = new RopeNode();

				if (first == null) {
					// The first node's Weight holds the vertex count, e.g. 4 for a square; the
					// others keep 1.
					obstacle.Weight = vertices.Length;
					first = obstacle;
				} else {
					obstacle.Weight = 1;
					tmp.Next = obstacle;
				}

				obstacle.Previous = tmp;
				obstacle.Kind = meshSource;
				obstacle.Position = identity ? vertices[i] : matrix.MultiplyPoint3x4(vertices[i]);
				obstacle.Radius = height;
				tmp = obstacle;
			}

			// Closes the ring so the last vertex links back to the first; the direction pass below
			// relies on this.
			tmp.Next = first;
			first.Previous = tmp;

			// Each Direction points in XZ toward the next vertex, e.g. (-1,-1) to (-1,1) gives
			// (0,1); the last vertex points back to the first.
			var node = first;
			do {
				Vector3 d = node.Next.Position - node.Position;
				node.Direction = new Vector2(d.x, d.z).normalized;
				node = node.Next;
			} while (node != first);

			NodeList.Add(first);
			TotalWeight += vertices.Length;
			MarkChanged();
			return first;
		}

		/** Add an obstacle in the form of a line.
		 */
		public RopeNode AddSegment (Vector3 a, Vector3 b, float height) {
			RopeNode firstObstacle = new RopeNode();
			RopeNode secondObstacle = new RopeNode();
			firstObstacle.Kind = FlagSet.ACConst;
			secondObstacle.Kind = FlagSet.ACConst;
			firstObstacle.Previous = secondObstacle;
			secondObstacle.Previous = firstObstacle;
			firstObstacle.Next = secondObstacle;
			secondObstacle.Next = firstObstacle;
			firstObstacle.Position = a;
			secondObstacle.Position = b;
			firstObstacle.Radius = height;
			secondObstacle.Radius = height;
			// A segment is a two-node ring whose second node is the endpoint and points back, e.g.
			// a=(0,0,0), b=(3,0,4) gives (0.6,0.8) and (-0.6,-0.8).
			secondObstacle.IsEndpoint = true;

			firstObstacle.Direction = new Vector2(b.x - a.x, b.z - a.z).normalized;
			secondObstacle.Direction = -firstObstacle.Direction;
			// Only the first node's Weight is added to TotalWeight, so it counts both nodes.
			firstObstacle.Weight = 2;

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			NodeList.Add(firstObstacle);
			TotalWeight += firstObstacle.Weight;
			MarkChanged();
			return firstObstacle;
		}

		/** Update an obstacle.
		 */
		public void ReshapeRope (RopeNode obs, Vector3[] vertices, Matrix4x4 matrix) {
			if (vertices == null) {
				throw new ArgumentNullException(Localization.StringTable.iwc());
			}
			if (obs == null) {
				throw new ArgumentNullException(Localization.StringTable.iwb());
			}
			if (vertices.Length < 2) {
				throw new ArgumentException(Localization.StringTable.iwd());
			}
			if (obs.IsRemoved) {
				throw new ArgumentException(Localization.StringTable.iwe());
			}

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			// Vertices are assigned in ring order from obs, always through the matrix; more live
			// nodes than vertices throws after part of the ring has moved, and extra vertices are
			// ignored.
			int c = 0;
			var node = obs;
			do {
				// Removed successors are unlinked first so they never consume a vertex.
				while (node.Next.IsRemoved) {
					node.Next = node.Next.Next;
					node.Next.Previous = node;
				}
				if (c >= vertices.Length) {
					Debug.DrawLine(node.Previous.Position, node.Position, Color.red);
					throw new System.ArgumentException(Localization.StringTable.iwf() + vertices.Length + Localization.StringTable.iwg());
				}
				node.Position = matrix.MultiplyPoint3x4(vertices[c]);
				c++;
				node = node.Next;
			} while (node != obs);

			node = obs;
			do {
				Vector3 d = node.Next.Position - node.Position;
				node.Direction = new Vector2(d.x, d.z).normalized;
				node = node.Next;
			} while (node != obs);

			// Other outlines are unlinked at the next Step, before any worker is dispatched.
			MarkForCleanup();
			MarkChanged();
		}

		private void MarkForCleanup () {
			needsCleanup = true;
		}

		/// <summary>
		/// Only successors are tested, so the node each outline is stored under is never unlinked
		/// here.
		/// </summary>
		private void CleanupNodes () {
			// Unlink removed nodes from all obstacles
			for (int i = 0; i < NodeList.Count; i++) {
				RopeNode obstacle = NodeList[i];

				RopeNode node = obstacle;

				do {
					while (node.Next.IsRemoved) {
						node.Next = node.Next.Next;
						node.Next.Previous = node;
					}
					node = node.Next;
				} while (node != obstacle);
			}
		}

		/** Removes an obstacle.
		 * \note This is an O(n) operation, where n is the number of obstacles in the world.
		 */
		public void RemoveNode (RopeNode obs) {
			if (obs == null) {
				throw new ArgumentNullException(Localization.StringTable.iwh());
			}

			if (HasWorkers && doubleBuffering) {
				// Wait for the workers, the simulation is changed from this thread now
				for (int i = 0; i < workers.Length; i++) {
					workers[i].Wait();
				}
			}

			NodeList.Remove(obs);
			TotalWeight -= obs.Weight;
			MarkChanged();
		}

		/** A local avoidance obstacle has been added, changed or removed.
		 */
		public void MarkChanged () {
			changed = true;
		}

		/** Build the quadtree.
		 * This method puts all local avoidance agents into a quadtree. This speeds up neighbours lookup.
		 */
		private void BuildTree () {
			// Bounds are the tight XZ box of all agents, with world z in the Rect's y; with no
			// agents only the reset is done.
			tree.Reset();

			if (agents.Count > 0) {
				// Starts from the first agent rather than an empty rect so the origin is never
				// pulled into the bounds.
				Rect r = Rect.MinMaxRect(agents[0].Position.x, agents[0].Position.z, agents[0].Position.x, agents[0].Position.z);

				for (int i = 1; i < agents.Count; i++) {
					Vector3 p = agents[i].Position;
					r = Rect.MinMaxRect(Mathf.Min(r.xMin, p.x), Mathf.Min(r.yMin, p.z), Mathf.Max(r.xMax, p.x), Mathf.Max(r.yMax, p.z));
				}

				tree.SetBounds(r);

				// Insert all agents into the tree
				for (int i = 0; i < agents.Count; i++) {
					tree.Insert(agents[i]);
				}
			}
		}

		/** Advances the simulation when the time step has passed.
		 * Also starts the workers
		 */
		public void Step () {
			// First call: Elapsed starts at TimeStep so the interpolation divisions below never
			// divide by zero.
			if (lastStepTime < 0) {
				lastStepTime = GameTimer.GetScaledTime();
				elapsed = TimeStep;
				previousElapsed = elapsed;
				lastInterpolationTime = lastStepTime;
			}

			if (GameTimer.GetScaledTime() - lastStepTime >= TimeStep) {
				for (int i = 0; i < agents.Count; i++) {
					// Finishes the previous interval before the timings reset, e.g. 0.04 s since
					// the last interpolation over Elapsed 0.05 gives 0.8.
					agents[i].Interpolate((GameTimer.GetScaledTime() - lastInterpolationTime) / Elapsed);
				}

				lastInterpolationTime = GameTimer.GetScaledTime();

				previousElapsed = Elapsed;
				elapsed = GameTimer.GetScaledTime() - lastStepTime;
				lastStepTime = GameTimer.GetScaledTime();

				// The floor keeps Elapsed positive for the divisions by it.
				elapsed = System.Math.Max(elapsed, 0.0005f);

				if (HasWorkers) {
					if (doubleBuffering) {
						// Collects velocities started by the previous Step before agents are
						// advanced.
						for (int i = 0; i < workers.Length; i++) {
							workers[i].Wait();
						}
						// Without relaxation agents snap to the end of the step instead of being
						// interpolated on each call.
						if (!Relaxed) {
							for (int i = 0; i < agents.Count; i++) {
								agents[i].Interpolate(1);
							}
						}
					}

					// Unlink obstacle nodes which have been removed
					if (needsCleanup) {
						CleanupNodes();
						needsCleanup = false;
						changed = true;
					}

					if (changed) {
						changed = false;
					}

					// Build a quadtree out of all the agents
					BuildTree();

					// Calculate number of agents to assign to each worker thread, final worker might get a few extra agents.
					for (int i = 0; i < workers.Length; i++) {
						// Ranges share boundaries, so each agent goes to exactly one worker; 10
						// agents on 3 workers give [0,3), [3,6), [6,10).
						workers[i].StartIndex = i*agents.Count/workers.Length;
						workers[i].EndIndex = (i+1)*agents.Count/workers.Length;
					}
					for (int i = 0; i < workers.Length; i++) {
						workers[i].Dispatch(1);
					}
					// Every agent is advanced and committed before any worker begins velocity
					// calculation.
					for (int i = 0; i < workers.Length; i++) {
						workers[i].Wait();
					}

					// With double buffering this is not waited for here; the next Step or change
					// collects it.
					for (int i = 0; i < workers.Length; i++) {
						workers[i].Dispatch(0);
					}

					if (!doubleBuffering) {
						for (int i = 0; i < workers.Length; i++) {
							workers[i].Wait();
						}
						if (!Relaxed) {
							for (int i = 0; i < agents.Count; i++) {
								agents[i].Interpolate(1);
							}
						}
					}
				} else {
					if (needsCleanup) {
						CleanupNodes();
						needsCleanup = false;
						changed = true;
					}

					if (changed) {
						changed = false;
					}

					// Build a quadtree out of all the agents
					BuildTree();

					for (int i = 0; i < agents.Count; i++) {
						agents[i].Advance();
						agents[i].CommitState();
					}

					for (int i = 0; i < agents.Count; i++) {
						agents[i].FindNeighbors();
						agents[i].ComputeVelocity(scratch);
					}

					// Serial only: the first result goes into Destination, velocity is recomputed
					// and the two are averaged, e.g. (2,0,0) and (0,0,2) give (1,0,1).
					if (secondPass) {
						for (int i = 0; i < agents.Count; i++) {
							agents[i].Destination = agents[i].NewVelocity;
						}

						for (int i = 0; i < agents.Count; i++) {
							Vector3 prevVelocity = agents[i].NewVelocity;
							agents[i].ComputeVelocity(scratch);
							agents[i].NewVelocity = (prevVelocity + agents[i].NewVelocity) * 0.5f;
						}
					}

					if (!Relaxed) {
						for (int i = 0; i < agents.Count; i++) {
							agents[i].Interpolate(1);
						}
					}
				}
			}

			// Relaxed mode interpolates on every call by the fraction of Elapsed since the last
			// step, near 0 right after one.
			if (Relaxed) {
				for (int i = 0; i < agents.Count; i++) {
					agents[i].Interpolate((GameTimer.GetScaledTime() - lastInterpolationTime) / Elapsed);
				}
			}
		}
	}
}
