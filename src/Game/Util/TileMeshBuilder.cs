/*
 * Turns the triangles of SourceMesh objects into a walkable triangle mesh for one tile, using a
 * voxel heightfield held in Voxels. The steps depend on each other's output in this order:
 * RasterizeMeshes fills linked work spans, FilterShortSpans and FilterLedges clear their area,
 * BuildCompactHeightfield and BuildNeighborLinks build linked open spans, BuildDistanceField or
 * ErodeWalkableArea compute distances, BuildRegions labels regions, BuildContours traces their
 * outlines and BuildMeshData ear-clips them. Voxels.TempDistances is scratch space shared by
 * several of these steps. In most loops z is a row offset, already multiplied by Width.
 */
using System.Collections.Generic;

namespace Game.Util {
	/** Voxelizes the meshes of a tile and turns the walkable voxels into a triangle mesh */
	public class TileMeshBuilder {

		/// <summary>
		/// Compared with Span.GetConnection results to mean that a side has no linked neighbour;
		/// every neighbour lookup checks for it before adding the link to a column's start index.
		/// </summary>
		public const uint NoConnection = 63u;
		/// <summary>
		/// Low 16 bits of a contour vertex's fourth value, which hold the region id across the
		/// edge; the bits above carry EdgeAreaChangeFlag and EdgeSurfaceFlag.
		/// </summary>
		public const int AreaMask = 65535;
		public const int MaxVertexCount = 500;
		public const int ZeroValue = 0;
		/// <summary>
		/// Set on the region ids that BuildRegions paints into the tile border strips; spans
		/// carrying it start no contour and are never spread into other spans by ExpandRegions.
		/// </summary>
		public const ushort BorderFlag = 32768;
		/// <summary>
		/// Set on a contour vertex when ComputeVertexHeight reports it as a border vertex;
		/// SimplifyContour keeps this bit of each kept vertex in its final word.
		/// </summary>
		public const int EdgeAreaChangeFlag = 65536;
		/// <summary>
		/// Set on a contour vertex when the span across its edge has a different area value;
		/// SimplifyContour keeps vertices where this bit changes and may split edges that carry it.
		/// </summary>
		public const int EdgeSurfaceFlag = 131072;
		public const int RegionCellLimit = 4096;
		public const int MergeLeftFlag = 1;
		public const int MergeRightFlag = 2;
		public const int HalfWordMask = 65535;

		/** Meshes to voxelize */
		public List<SourceMesh> MeshObjects;
		/// <summary>
		/// Written by UpdateMeshCache through CollectMeshes.
		/// </summary>
		protected UnityEngine.Vector3[] OutputVertices;
		protected int[] OutputTriangles;
		/** Height a character can climb, in voxels */
		public readonly int WalkableClimbCells;
		/** Height of a character, in voxels */
		public readonly uint WalkableHeightCells;
		/// <summary>
		/// Width in cells of the four strips along the tile sides that BuildRegions paints as
		/// border regions before it grows the interior ones.
		/// </summary>
		public int TileBorderSize;
		/// <summary>
		/// Read by FilterSmallRegions: DoNotRequire turns the surface test off, and
		/// OnlyForCompletelyInsideTile lets region sets that touch the tile border pass it without
		/// a surface.
		/// </summary>
		public Pathfinding.RecastGraph.RelevantGraphSurfaceMode RelevantSurfaceMode;
		/** Bounding box of the tile in world space */
		public UnityEngine.Bounds TileBounds;
		/// <summary>
		/// Heightfield shared by all steps; EnsureHeightfield creates or clears it, and each later
		/// step reads the arrays that the earlier ones filled.
		/// </summary>
		public Heightfield Voxels;
		public ContourSet Contours;
		/// <summary>
		/// Tile size in cells; EnsureHeightfield rebuilds Voxels when these differ from its current
		/// Width and Depth.
		/// </summary>
		public int TileWidth;
		public int TileDepth;
		/// <summary>
		/// Set to TileBounds.min by RasterizeMeshes; GetCellCenter, WorldToCell and the surface
		/// test in FilterSmallRegions measure from it, so they need rasterization to have run
		/// first.
		/// </summary>
		public UnityEngine.Vector3 Origin;
		/// <summary>
		/// Voxel size and its reciprocal, both set once by the constructor from the cell width and
		/// height.
		/// </summary>
		public readonly UnityEngine.Vector3 CellSize;
		public readonly UnityEngine.Vector3 InverseCellSize;
		/** Width of a single voxel */
		public readonly float CellWidth = 0.2f;
		/** Height of a single voxel */
		public readonly float CellHeight = 0.1f;
		/// <summary>
		/// Size threshold in spans used by FilterSmallRegions, where touching interior regions are
		/// judged together.
		/// </summary>
		public int MinRegionSize = 100;
		/// <summary>
		/// In world units; SimplifyContour divides it by CellWidth, so 20 with 0.2-wide cells
		/// limits split edges to 100 cells.
		/// </summary>
		public float MaxEdgeLength = 20f;
		/** The maximum slope that is considered walkable, in degrees */
		public float MaxSlopeAngle = 30f;
		/// <summary>
		/// Drawn by DrawDebugLabel.
		/// </summary>
		public string DebugText = string.Empty;

		/// <summary>
		/// The readonly defaults are replaced here. Heights become cell counts in two different
		/// ways: the walkable height is truncated and the climb is rounded, so with 0.25-high cells
		/// a height of 1.9 gives 7 cells and a climb of 0.4 gives 2.
		/// </summary>
		public TileMeshBuilder (float cellHeight, float cellWidth, float walkableClimb, float walkableHeight, float maxSlope) {
			CellWidth = cellWidth;
			CellHeight = cellHeight;
			MaxSlopeAngle = maxSlope;

			CellSize = new UnityEngine.Vector3(CellWidth, CellHeight, CellWidth);
			InverseCellSize = new UnityEngine.Vector3(1f/CellWidth, 1f/CellHeight, 1f/CellWidth);

			WalkableHeightCells = (uint)(walkableHeight/CellHeight);
			WalkableClimbCells = UnityEngine.Mathf.RoundToInt(walkableClimb/CellHeight);
		}

		/// <summary>
		/// Static, so pooled arrays are shared by every builder; MergeContours returns contour
		/// arrays to it and ClaimIntArray hands them out again.
		/// </summary>
		private static List<int[]> IntArrayPool = new List<int[]>();
		/// <summary>
		/// Given to a hole once it has been merged, so it keeps no pooled array and reports zero
		/// vertices.
		/// </summary>
		private static readonly int[] EmptyIntArray = new int[0];

		/** Traces and simplifies the outlines of all regions and merges holes into their outlines */
		public void BuildContours (float maxError, int maxEdgeLength, ContourSet cset, int buildFlags) {
			int width = Voxels.Width;
			int depth = Voxels.Depth;
			int cellCount = width*depth;

			// Always 8; the list grows as contours are added.
			int capacity = UnityEngine.Mathf.Max(8, 8);
			List<NodeData> contours = new List<NodeData>(capacity);

			// Borrows TempDistances as a bit mask per span, where bit dir set means that side is a
			// contour edge. It is grown when shorter than SpanCount, and the values for visited
			// spans are overwritten.
			ushort[] flags = Voxels.TempDistances;

			if (flags.Length < Voxels.SpanCount) {
				flags = Voxels.TempDistances = new ushort[Voxels.SpanCount];
			}

			// Mark the edges of each span which border another region
			int z = 0;
			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = Voxels.Columns[x + z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						ushort edges = 0;
						Span span = Voxels.Spans[i];

						// Spans with no region or in a border region get no edge bits, so no
						// contour starts on them.
						if (span.Region == 0 || (span.Region & BorderFlag) == BorderFlag) {
							flags[i] = 0;
						} else {
							for (int dir = 0; dir < 4; dir++) {
								int neighbourRegion = 0;

								// A side without a link keeps neighbourRegion at 0, which never
								// equals the nonzero region here, so open sides become edges.
								if (span.GetConnection(dir) != NoConnection) {
									int nx = x + Voxels.DirectionX[dir];
									int nz = z + Voxels.DirectionZ[dir];
									int ni = (int)Voxels.Columns[nx + nz].Index + span.GetConnection(dir);
									neighbourRegion = Voxels.Spans[ni].Region;
								}

								if (neighbourRegion == span.Region) {
									edges |= (ushort)(1 << dir);
								}
							}

							// Bits for same-region sides are inverted into edge bits: same region
							// on sides 0 and 2 gives 5, and 5 ^ 15 = 10 marks sides 1 and 3 as
							// edges.
							flags[i] = (ushort)(edges ^ 15);
						}
					}
				}
				z += Voxels.Width;
			}

			// Pooled lists reused for every contour and cleared before each trace.
			List<int> verts = ListPool<int>.Claim(256);
			List<int> simplified = ListPool<int>.Claim(64);

			z = 0;
			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = Voxels.Columns[x + z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						// 0 means no edge or already traced, and 15 means a lone span with edges
						// on all four sides; both are cleared and start no contour.
						// TraceContourEdges clears the bits it walks, so spans on an outline that
						// has already been traced read 0 here.
						if (flags[i] == 0 || flags[i] == 15) {
							flags[i] = 0;
						} else {
							int region = Voxels.Spans[i].Region;

							if (region == 0 || (region & BorderFlag) == BorderFlag) {
								continue;
							}

							int area = Voxels.Areas[i];

							verts.Clear();
							simplified.Clear();

							// First the raw corner list is built, then it is reduced, then
							// repeated points are dropped; each step reads the list left by the
							// one before.
							TraceContourEdges(x, z, i, flags, verts);
							SimplifyContour(verts, simplified, maxError, maxEdgeLength, buildFlags);
							RemoveDegenerateVertices(simplified);

							NodeData contour;
							contour = new NodeData();
							// A pooled array can be longer than needed, so Index, not the array
							// length, gives the vertex count; entries past Index*4 are stale.
							contour.Neighbors = ClaimIntArray(simplified.Count, false);

							for (int j = 0; j < simplified.Count; j++) {
								contour.Neighbors[j] = simplified[j];
							}

							// Each vertex takes four ints: x, y, z as a row offset, and the
							// neighbour word from SimplifyContour.
							contour.Index = simplified.Count/4;
							// Tag keeps the region id and Weight keeps the area value of the span
							// the trace started on.
							contour.Tag = region;
							contour.Weight = area;

							contours.Add(contour);
						}
					}
				}
				z += Voxels.Width;
			}

			ListPool<int>.Release(verts);
			ListPool<int>.Release(simplified);

			// Merge holes into the outline of the same region
			for (int i = 0; i < contours.Count; i++) {
				// A negative signed area marks a hole; it is joined to the first other contour
				// that has the same Tag, at least one vertex and a positive area.
				NodeData hole = contours[i];

				if (CalcPolygonArea(hole.Neighbors, hole.Index) < 0) {
					int outlineIndex = -1;

					for (int j = 0; j < contours.Count; j++) {
						if (i == j) {
							continue;
						}

						if (contours[j].Index > 0) {
							if (contours[j].Tag == hole.Tag) {
								if (CalcPolygonArea(contours[j].Neighbors, contours[j].Index) > 0) {
									outlineIndex = j;
									break;
								}
							}
						}
					}

					if (outlineIndex == -1) {
						// When no outline is found the hole is logged and stays in the list
						// unmerged.
						UnityEngine.Debug.LogError(Localization.StringTable.GetHoleOutlineMissingText() + i + Localization.StringTable.GetString804());
					} else {
						NodeData outline = contours[outlineIndex];
						int outlineVertex = 0;
						int holeVertex = 0;

						// Both indices stay -1 when no pair passes the turn tests.
						FindClosestVertices(outline.Neighbors, outline.Index, hole.Neighbors, hole.Index, ref outlineVertex, ref holeVertex);

						if (outlineVertex == -1 || holeVertex == -1) {
							UnityEngine.Debug.LogWarning(Localization.StringTable.GetHoleVerticesText() + i + Localization.StringTable.GetOutlineSeparatorText() + outlineIndex + Localization.StringTable.GetString804());
						} else if (!MergeContours(ref outline, ref hole, outlineVertex, holeVertex)) {
							UnityEngine.Debug.LogWarning(Localization.StringTable.GetHoleMergeFailedText() + i + Localization.StringTable.GetOutlineSeparatorText() + outlineIndex + Localization.StringTable.GetString804());
						} else {
							// MergeContours replaced fields of these locals, so both are stored
							// back into the list; the hole now has Index 0, and BuildMeshData
							// skips it.
							contours[outlineIndex] = outline;
							contours[i] = hole;
						}
					}
				}
			}

			// The set receives the new list; any contours it held before are replaced, not
			// released to the pool.
			cset.Contours = contours;
		}

		/** Finds the closest pair of vertices of an outline and a hole which can be connected */
		private void FindClosestVertices (int[] outline, int outlineCount, int[] hole, int holeCount, ref int outlineIndex, ref int holeIndex) {
			int closestDist = 0x0FFFFFFF;

			outlineIndex = -1;
			holeIndex = -1;

			// For each outline vertex i with its previous and next vertices, a hole vertex counts
			// only if it lies to the right of, or on, both outline edges that meet at i.
			for (int i = 0; i < outlineCount; i++) {
				int next = (i+1) % outlineCount;
				int prev = (i+outlineCount-1) % outlineCount;
				int pi = i*4;
				int pn = next*4;
				int pp = prev*4;

				for (int j = 0; j < holeCount; j++) {
					int pj = j*4;

					// IsRightTurn works on the raw row offsets; multiplying z by the positive
					// Width keeps the sign of the cross product, so no division is needed there.
					if (IsRightTurn(pp, pi, pj, outline, outline, hole) && IsRightTurn(pi, pn, pj, outline, outline, hole)) {
						int dx = hole[pj] - outline[pi];
						// Distances need true rows, so z offsets are divided by Width: an outline
						// vertex at (4, row 3) and a hole vertex at (6, row 5) give dx 2, dz 2 and
						// a squared distance of 8.
						int dz = hole[pj+2]/Voxels.Width - outline[pi+2]/Voxels.Width;
						int dist = dx*dx + dz*dz;

						if (dist < closestDist) {
							outlineIndex = i;
							holeIndex = j;
							closestDist = dist;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns an array to the shared pool; null is ignored.
		/// </summary>
		private static void ReleaseIntArray (int[] arr) {
			if (arr != null) {
				IntArrayPool.Add(arr);
			}
		}

		/// <summary>
		/// First fit: takes the first pooled array at least minCapacity long, which can be much
		/// longer, and removes it from the pool; otherwise it allocates exactly minCapacity. With
		/// zero set, the array is first passed to ArrayUtility.Fill with 0.
		/// </summary>
		private static int[] ClaimIntArray (int minCapacity, bool zero) {
			for (int i = 0; i < IntArrayPool.Count; i++) {
				if (IntArrayPool[i].Length >= minCapacity) {
					int[] arr = IntArrayPool[i];
					IntArrayPool.RemoveAt(i);

					if (zero) {
						ArrayUtility.Fill<int>(arr, 0, 4);
					}
					return arr;
				}
			}
			return new int[minCapacity];
		}

		/** Joins a hole into an outline at the given vertices */
		public static bool MergeContours (ref NodeData ca, ref NodeData cb, int ia, int ib) {
			// Each contour is copied with its start vertex repeated at the end, which is where the
			// two extra vertices come from. The result walks the outline from ia back to ia,
			// crosses to the hole, walks it from ib back to ib and closes back to ia, so the
			// bridge is traversed in both directions.
			int maxVerts = ca.Index + cb.Index + 2;
			int[] verts = ClaimIntArray(maxVerts*4, false);

			int nv = 0;

			// Example: a 4-vertex outline with ia 1 gives 1, 2, 3, 0, 1, and a 3-vertex hole with
			// ib 2 then adds 2, 0, 1, 2, for 9 vertices in total.
			for (int i = 0; i <= ca.Index; i++) {
				int dst = nv*4;
				int src = ((ia+i) % ca.Index)*4;
				verts[dst+0] = ca.Neighbors[src+0];
				verts[dst+1] = ca.Neighbors[src+1];
				verts[dst+2] = ca.Neighbors[src+2];
				verts[dst+3] = ca.Neighbors[src+3];
				nv++;
			}

			for (int i = 0; i <= cb.Index; i++) {
				int dst = nv*4;
				int src = ((ib+i) % cb.Index)*4;
				verts[dst+0] = cb.Neighbors[src+0];
				verts[dst+1] = cb.Neighbors[src+1];
				verts[dst+2] = cb.Neighbors[src+2];
				verts[dst+3] = cb.Neighbors[src+3];
				nv++;
			}

			// The old arrays are pooled only after their data has been copied; ca takes ownership
			// of the new array.
			ReleaseIntArray(ca.Neighbors);
			ReleaseIntArray(cb.Neighbors);

			ca.Neighbors = verts;
			ca.Index = nv;

			cb.Neighbors = EmptyIntArray;
			cb.Index = 0;

			// Returns true on every path.
			return true;
		}

		/** Reduces a raw contour to the vertices needed to stay within \a maxError of it */
		public void SimplifyContour (List<int> verts, List<int> simplified, float maxError, int maxEdgeLength, int buildFlags) {
			// The raw input has four ints per corner: x, y, z as a row offset, and the neighbour
			// word built by TraceContourEdges. The output uses the same layout, with the raw
			// corner index in the fourth slot until the last loop.
			bool hasConnections = false;

			for (int i = 0; i < verts.Count; i += 4) {
				// Any nonzero low 16 bits means that at least one edge faces another region.
				if ((verts[i+3] & AreaMask) != 0) {
					hasConnections = true;
					break;
				}
			}

			if (hasConnections) {
				// Keep the vertices where the neighbouring region or area changes
				for (int i = 0, end = verts.Count/4; i < end; i++) {
					// Keeps corner i when the region across its edge, or its EdgeSurfaceFlag,
					// differs from the next corner's, so every change of neighbour becomes a fixed
					// point.
					int next = (i+1) % end;
					bool differentRegions = !((verts[i*4+3] & AreaMask) == (verts[next*4+3] & AreaMask));
					bool areaBorders = !((verts[i*4+3] & EdgeSurfaceFlag) == (verts[next*4+3] & EdgeSurfaceFlag));

					if (differentRegions || areaBorders) {
						simplified.Add(verts[i*4+0]);
						simplified.Add(verts[i*4+1]);
						simplified.Add(verts[i*4+2]);
						simplified.Add(i);
					}
				}
			}

			// When there is no fixed point, because no edge faces a region or because a single
			// region surrounds the contour, the list is seeded with the corner of lowest x (ties:
			// lowest z) and the corner of highest x (ties: highest z).
			if (simplified.Count == 0) {
				// Start from the lower left and upper right vertices
				int llx = verts[0];
				int lly = verts[1];
				int llz = verts[2];
				int lli = 0;
				int urx = verts[0];
				int ury = verts[1];
				int urz = verts[2];
				int uri = 0;

				for (int i = 0; i < verts.Count; i += 4) {
					int x = verts[i+0];
					int y = verts[i+1];
					int z = verts[i+2];

					if (x < llx || (x == llx && z < llz)) {
						llx = x;
						lly = y;
						llz = z;
						lli = i/4;
					}

					if (x > urx || (x == urx && z > urz)) {
						urx = x;
						ury = y;
						urz = z;
						uri = i/4;
					}
				}

				simplified.Add(llx);
				simplified.Add(lly);
				simplified.Add(llz);
				simplified.Add(lli);

				simplified.Add(urx);
				simplified.Add(ury);
				simplified.Add(urz);
				simplified.Add(uri);
			}

			// Raw corner count, used to wrap indices.
			int pn = verts.Count/4;

			// Squared so that it compares directly with squared distances.
			maxError *= maxError;

			// Add the points which deviate most until all are within the error
			int ii = 0;
			// Each simplified segment a to b is checked against the raw corners strictly between
			// them. The farthest of those is inserted after a if it lies beyond maxError, and ii
			// stays put so both new halves are checked; ii advances only once a segment needs no
			// more points.
			while (ii < simplified.Count/4) {
				int ii2 = (ii+1) % (simplified.Count/4);

				int ax = simplified[ii*4+0];
				int az = simplified[ii*4+2];
				int ai = simplified[ii*4+3];

				int bx = simplified[ii2*4+0];
				int bz = simplified[ii2*4+2];
				int bi = simplified[ii2*4+3];

				float maxd = 0f;
				int maxi = -1;
				int ci, cinc, endi;

				// The raw corners between a and b are always scanned starting from the
				// lexicographically smaller endpoint, so the first of several equally far corners
				// wins whichever way the contour runs.
				if (bx > ax || (bx == ax && bz > az)) {
					cinc = 1;
					ci = (ai+cinc) % pn;
					endi = bi;
				} else {
					// Adding pn-1 modulo pn steps back by one without going negative: with pn 10,
					// corner 3 steps to 2.
					cinc = pn-1;
					ci = (bi+cinc) % pn;
					endi = ai;
				}

				// Only segments whose first raw corner faces no region or carries EdgeSurfaceFlag
				// are refined; other segments keep just their endpoints.
				if ((verts[ci*4+3] & AreaMask) == 0 || (verts[ci*4+3] & EdgeSurfaceFlag) == EdgeSurfaceFlag) {
					while (ci != endi) {
						// z offsets are divided by Width so the distance is measured in cells on
						// both axes.
						float d = Pathfinding.VectorMath.SqrDistancePointSegmentApproximate(verts[ci*4+0], verts[ci*4+2]/Voxels.Width, ax, az/Voxels.Width, bx, bz/Voxels.Width);

						if (d > maxd) {
							maxd = d;
							maxi = ci;
						}
						ci = (ci+cinc) % pn;
					}
				}

				if (maxi != -1 && maxd > maxError) {
					// To insert, four zeros are appended, every entry after ii shifts one slot to
					// the right, and the new corner is written at ii+1.
					simplified.Add(0);
					simplified.Add(0);
					simplified.Add(0);
					simplified.Add(0);

					int count = simplified.Count/4;

					for (int j = count-1; j > ii; j--) {
						simplified[j*4+0] = simplified[(j-1)*4+0];
						simplified[j*4+1] = simplified[(j-1)*4+1];
						simplified[j*4+2] = simplified[(j-1)*4+2];
						simplified[j*4+3] = simplified[(j-1)*4+3];
					}

					simplified[(ii+1)*4+0] = verts[maxi*4+0];
					simplified[(ii+1)*4+1] = verts[maxi*4+1];
					simplified[(ii+1)*4+2] = verts[maxi*4+2];
					simplified[(ii+1)*4+3] = maxi;
				} else {
					ii++;
				}
			}

			// Split edges which are too long
			float maxEdgeLen = MaxEdgeLength / CellWidth;

			// Bit 1 of buildFlags splits edges that face no region, and bit 2 splits edges that
			// carry EdgeSurfaceFlag; the limit comes from the MaxEdgeLength field.
			if (maxEdgeLen > 0f && (buildFlags & 3) != 0) {
				int k = 0;
				while (k < simplified.Count/4) {
					// Splitting stops once the contour has more than 200 vertices.
					if (simplified.Count/4 > 200) {
						break;
					}

					int k2 = (k+1) % (simplified.Count/4);

					int ax = simplified[k*4+0];
					int az = simplified[k*4+2];
					int ai = simplified[k*4+3];

					int bx = simplified[k2*4+0];
					int bz = simplified[k2*4+2];
					int bi = simplified[k2*4+3];

					int maxi = -1;
					int ci = (ai+1) % pn;

					bool tessellate = false;

					// The type of an edge is judged by the raw corner right after a.
					if ((buildFlags & 1) == 1 && (verts[ci*4+3] & AreaMask) == 0) {
						tessellate = true;
					}

					if ((buildFlags & 2) == 2 && (verts[ci*4+3] & EdgeSurfaceFlag) == EdgeSurfaceFlag) {
						tessellate = true;
					}

					if (tessellate) {
						int dx = bx - ax;
						int dz = bz/Voxels.Width - az/Voxels.Width;

						// Compared squared and in cells: dx 90 and dz 50 give 10600, which is
						// above the 10000 of a 100-cell limit.
						if (dx*dx + dz*dz > maxEdgeLen*maxEdgeLen) {
							if (bx > ax || (bx == ax && bz > az)) {
								// n is the number of raw steps from a forward to b, with wrapping:
								// with pn 50, a 45 and b 5, n is 10 and the split point is raw
								// corner (45 + 5) % 50 = 0.
								int n = bi < ai ? bi + pn - ai : bi - ai;
								maxi = (ai + n/2) % pn;
							} else {
								// The other direction rounds the half up, so n 9 picks 5 steps
								// here instead of 4.
								int n = bi < ai ? bi + pn - ai : bi - ai;
								maxi = (ai + (n+1)/2) % pn;
							}
						}
					}

					if (maxi != -1) {
						// Same shift-and-insert as above; k stays put so both halves can be split
						// again.
						simplified.AddRange(new int[4]);

						int count = simplified.Count/4;

						for (int j = count-1; j > k; j--) {
							simplified[j*4+0] = simplified[(j-1)*4+0];
							simplified[j*4+1] = simplified[(j-1)*4+1];
							simplified[j*4+2] = simplified[(j-1)*4+2];
							simplified[j*4+3] = simplified[(j-1)*4+3];
						}

						simplified[(k+1)*4+0] = verts[maxi*4+0];
						simplified[(k+1)*4+1] = verts[maxi*4+1];
						simplified[(k+1)*4+2] = verts[maxi*4+2];
						simplified[(k+1)*4+3] = maxi;
					} else {
						k++;
					}
				}
			}

			// The fourth slot becomes the final neighbour word: the low 16 bits of the raw corner
			// after this one, which hold the region across the edge leaving this vertex, plus the
			// EdgeAreaChangeFlag of the vertex itself. EdgeSurfaceFlag is not kept.
			for (int j = 0; j < simplified.Count/4; j++) {
				int ai = (simplified[j*4+3]+1) % pn;
				int bi = simplified[j*4+3];
				simplified[j*4+3] = (verts[ai*4+3] & AreaMask) | (verts[bi*4+3] & EdgeAreaChangeFlag);
			}
		}

		/** Walks along the region border starting at span \a i and stores the raw contour in \a verts */
		public void TraceContourEdges (int x, int z, int i, ushort[] flags, List<int> verts) {
			// Starts at the first edge side of the span; BuildContours calls this only for masks
			// between 1 and 14, so such a side exists.
			int dir = 0;

			while ((flags[i] & (ushort)(1 << dir)) == 0) {
				dir++;
			}

			int startDir = dir;
			int startI = i;

			// Area of the start span; edges that face a span of another area get EdgeSurfaceFlag.
			int area = Voxels.Areas[i];

			int iter = 0;

			// Hard limit of 40000 steps, so a walk that never returns to its start still ends.
			while (iter++ < 40000) {
				// On an edge side the corner is recorded and the next side of the same span is
				// tried. On an open side the walk steps into the neighbour span and tries the
				// previous side, so it keeps following the border.
				if ((flags[i] & (ushort)(1 << dir)) != 0) {
					bool isBorderVertex = false;
					bool isAreaBorder = false;

					int px = x;
					int py = ComputeVertexHeight(x, z, i, dir, ref isBorderVertex);
					int pz = z;

					// Corner offsets per side: side 0 adds a row, side 1 adds a row and a column,
					// side 2 adds a column, and side 3 uses the span's own x and z.
					switch (dir) {
					case 0:
						pz += Voxels.Width;
						break;
					case 1:
						px++;
						pz += Voxels.Width;
						break;
					case 2:
						px++;
						break;
					}

					// Region across the edge, or 0 when the side has no link, with flag bits added
					// below.
					int region = 0;
					Span s = Voxels.Spans[i];

					if (s.GetConnection(dir) != NoConnection) {
						int nx = x + Voxels.DirectionX[dir];
						int nz = z + Voxels.DirectionZ[dir];
						int ni = (int)Voxels.Columns[nx + nz].Index + s.GetConnection(dir);
						region = Voxels.Spans[ni].Region;

						if (area != Voxels.Areas[ni]) {
							isAreaBorder = true;
						}
					}

					if (isBorderVertex) {
						region |= EdgeAreaChangeFlag;
					}

					if (isAreaBorder) {
						region |= EdgeSurfaceFlag;
					}

					verts.Add(px);
					verts.Add(py);
					verts.Add(pz);
					verts.Add(region);

					// Clearing the bit stops this edge from being walked again here and from
					// starting another contour in BuildContours.
					flags[i] = (ushort)(flags[i] & ~(1 << dir));

					// Rotate clockwise
					dir = (dir+1) & 3;
				} else {
					int ni = -1;
					int nx = x + Voxels.DirectionX[dir];
					int nz = z + Voxels.DirectionZ[dir];

					Span s = Voxels.Spans[i];

					if (s.GetConnection(dir) != NoConnection) {
						HeightfieldColumn nc = Voxels.Columns[nx + nz];
						ni = (int)nc.Index + s.GetConnection(dir);
					}

					// With masks from BuildContours an open side always has a link, since a
					// missing link is marked as an edge; if it does not, the walk logs a warning
					// and returns with the corners collected so far.
					if (ni == -1) {
						UnityEngine.Debug.LogWarning(Localization.StringTable.GetContourFailedText());
						return;
					}

					x = nx;
					z = nz;
					i = ni;

					// Rotate counter clockwise
					dir = (dir+3) & 3;
				}

				// The walk ends when it is back on the start span, facing the start side.
				if (startI == i && startDir == dir) {
					break;
				}
			}
		}

		/** Height of the corner vertex of a span, also tells if the vertex lies on a tile border */
		public int ComputeVertexHeight (int x, int z, int i, int dir, ref bool isBorderVertex) {
			// The corner's height is the highest floor among up to four spans around it: this
			// span, its neighbours on sides dir and dir+1, and the diagonal span reached through
			// either of them.
			Span s = Voxels.Spans[i];

			int height = s.Y;
			int dirp = (dir+1) & 3;

			// Each entry packs the region into the low 16 bits and the area above; missing spans
			// stay 0. A new array is allocated on every call.
			uint[] regs = new uint[4];

			regs[0] = (uint)(Voxels.Spans[i].Region | (Voxels.Areas[i] << 16));

			if (s.GetConnection(dir) != NoConnection) {
				int nx = x + Voxels.DirectionX[dir];
				int nz = z + Voxels.DirectionZ[dir];
				int ni = (int)Voxels.Columns[nx + nz].Index + s.GetConnection(dir);

				Span ns = Voxels.Spans[ni];

				height = System.Math.Max(height, ns.Y);
				regs[1] = (uint)(ns.Region | (Voxels.Areas[ni] << 16));

				if (ns.GetConnection(dirp) != NoConnection) {
					int nx2 = nx + Voxels.DirectionX[dirp];
					int nz2 = nz + Voxels.DirectionZ[dirp];
					int ni2 = (int)Voxels.Columns[nx2 + nz2].Index + ns.GetConnection(dirp);

					Span ns2 = Voxels.Spans[ni2];

					height = System.Math.Max(height, ns2.Y);
					regs[2] = (uint)(ns2.Region | (Voxels.Areas[ni2] << 16));
				}
			}

			if (s.GetConnection(dirp) != NoConnection) {
				int nx = x + Voxels.DirectionX[dirp];
				int nz = z + Voxels.DirectionZ[dirp];
				int ni = (int)Voxels.Columns[nx + nz].Index + s.GetConnection(dirp);

				Span ns = Voxels.Spans[ni];

				height = System.Math.Max(height, ns.Y);
				regs[3] = (uint)(ns.Region | (Voxels.Areas[ni] << 16));

				if (ns.GetConnection(dir) != NoConnection) {
					int nx2 = nx + Voxels.DirectionX[dir];
					int nz2 = nz + Voxels.DirectionZ[dir];
					int ni2 = (int)Voxels.Columns[nx2 + nz2].Index + ns.GetConnection(dir);

					Span ns2 = Voxels.Spans[ni2];

					height = System.Math.Max(height, ns2.Y);
					// The diagonal can be reached through both neighbours; the second lookup
					// overwrites the first.
					regs[2] = (uint)(ns2.Region | (Voxels.Areas[ni2] << 16));
				}
			}

			// The vertex is a border vertex if two same exterior cells are followed by two interior cells of the same area
			for (int j = 0; j < 4; j++) {
				// Each j rotates the pattern so that any of the four spans can be the first
				// exterior one; a 0 entry, meaning no span, rules the pattern out.
				int a = j;
				int b = (j+1) & 3;
				int c = (j+2) & 3;
				int d = (j+3) & 3;

				// The equality test compares the area as well as the region, so the two exterior
				// spans must share both.
				bool twoSameExts = (regs[a] & regs[b] & BorderFlag) != 0u && regs[a] == regs[b];
				bool twoInts = ((regs[c] | regs[d]) & BorderFlag) == 0u;
				bool intsSameArea = (regs[c] >> 16) == (regs[d] >> 16);
				bool noZeros = regs[a] != 0u && regs[b] != 0u && regs[c] != 0u && regs[d] != 0u;

				if (twoSameExts && twoInts && intsSameArea && noZeros) {
					isBorderVertex = true;
					break;
				}
			}

			return height;
		}

		/** Removes consecutive vertices which lie on the same xz position */
		public void RemoveDegenerateVertices (List<int> verts) {
			// Each vertex is compared with the next one, and the last with the first; matching x
			// and z (height is ignored) removes the current vertex, and the list shrinks by four
			// ints.
			for (int i = 0; i < verts.Count/4; i++) {
				int ni = i+1;
				if (ni >= verts.Count/4) {
					ni = 0;
				}

				if (verts[i*4+0] == verts[ni*4+0] && verts[i*4+2] == verts[ni*4+2]) {
					verts.RemoveRange(i*4, 4);
				}
			}
		}

		/** Signed area of a contour, negative for holes */
		public int CalcPolygonArea (int[] verts, int nverts) {
			// Shoelace sum with z converted to rows; the sign depends on winding. Corners (0,0),
			// (0,2), (2,2), (2,0) sum to 8, which gives (8+1)/2 = 4; the reverse order gives a
			// negative value.
			int area = 0;

			int i = 0;
			int j = nverts-1;
			while (i < nverts) {
				int vi = i*4;
				int vj = j*4;
				area += verts[vi+0] * (verts[vj+2]/Voxels.Width) - verts[vj+0] * (verts[vi+2]/Voxels.Width);
				j = i++;
			}

			return (area+1)/2;
		}

		/// <summary>
		/// a, b and c are offsets already multiplied by 4, into three arrays that may differ; slots
		/// 0 and 2 are x and z. A zero cross product, meaning collinear points, also counts.
		/// </summary>
		public static bool IsRightTurn (int a, int b, int c, int[] va, int[] vb, int[] vc) {
			return (vb[b+0] - va[a+0]) * (vc[c+2] - va[a+2]) - (vc[c+0] - va[a+0]) * (vb[b+2] - va[a+2]) <= 0;
		}

		/// <summary>
		/// A diagonal is usable when it leaves vertex i into the polygon and crosses no edge.
		/// </summary>
		public static bool IsDiagonalValid (int i, int j, int n, int[] verts, int[] indices) {
			return IsDiagonalInside(i, j, n, verts, indices) && IsDiagonalClear(i, j, n, verts, indices);
		}

		public static bool IsDiagonalInside (int i, int j, int n, int[] verts, int[] indices) {
			// The 0x40000000 ear mark set by Triangulate is stored in indices, so the mask strips
			// it before the vertex number is scaled to an offset.
			int pi = (indices[i] & 0x0FFFFFFF) * 4;
			int pj = (indices[j] & 0x0FFFFFFF) * 4;
			int pi1 = (indices[NextIndex(i, n)] & 0x0FFFFFFF) * 4;
			int pin1 = (indices[PrevIndex(i, n)] & 0x0FFFFFFF) * 4;

			// If P[i] is a convex vertex
			if (IsLeftOrCollinear(pin1, pi, pi1, verts)) {
				// At a convex corner, j must lie strictly inside the angle formed by the previous
				// and next corners.
				return IsLeftTurn(pi, pj, pin1, verts) && IsLeftTurn(pj, pi, pi1, verts);
			}
			// At a reflex corner, the diagonal is rejected only when it lies in the outer angle.
			return !(IsLeftOrCollinear(pi, pj, pi1, verts) && IsLeftOrCollinear(pj, pi, pin1, verts));
		}

		/// <summary>
		/// In this code's sign convention, a negative doubled area counts as a left turn.
		/// </summary>
		public static bool IsLeftTurn (int a, int b, int c, int[] verts) {
			return TwiceTriangleArea(a, b, c, verts) < 0;
		}

		public static bool IsLeftOrCollinear (int a, int b, int c, int[] verts) {
			return TwiceTriangleArea(a, b, c, verts) <= 0;
		}

		public static bool IsCollinear (int a, int b, int c, int[] verts) {
			return TwiceTriangleArea(a, b, c, verts) == 0;
		}

		/// <summary>
		/// Cross product of b - a and c - a on x and z, which is the doubled signed area of the
		/// triangle.
		/// </summary>
		public static int TwiceTriangleArea (int a, int b, int c, int[] verts) {
			return (verts[b+0] - verts[a+0]) * (verts[c+2] - verts[a+2]) - (verts[c+0] - verts[a+0]) * (verts[b+2] - verts[a+2]);
		}

		/** True if the diagonal between \a i and \a j does not cross any edge of the polygon */
		private static bool IsDiagonalClear (int i, int j, int n, int[] verts, int[] indices) {
			// Edges that share an index with the diagonal are skipped. So are edges whose ends sit
			// at the same x and z as a diagonal end, because merged contours repeat the bridge
			// corners under a second index.
			int d0 = (indices[i] & 0x0FFFFFFF) * 4;
			int d1 = (indices[j] & 0x0FFFFFFF) * 4;

			for (int k = 0; k < n; k++) {
				int k1 = NextIndex(k, n);

				if (k != i && k1 != i && k != j && k1 != j) {
					int p0 = (indices[k] & 0x0FFFFFFF) * 4;
					int p1 = (indices[k1] & 0x0FFFFFFF) * 4;

					if (VerticesEqual(d0, p0, verts) || VerticesEqual(d1, p0, verts) || VerticesEqual(d0, p1, verts) || VerticesEqual(d1, p1, verts)) {
						continue;
					}

					if (SegmentsIntersectOrTouch(d0, d1, p0, p1, verts)) {
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Same as a != b.
		/// </summary>
		public static bool AreDifferent (bool a, bool b) {
			return !a ^ !b;
		}

		/** True if the segments ab and cd properly intersect */
		public static bool SegmentsIntersect (int a, int b, int c, int d, int[] verts) {
			// Collinear touching is excluded here and caught by IsBetween in
			// SegmentsIntersectOrTouch.
			if (IsCollinear(a, b, c, verts) || IsCollinear(a, b, d, verts) || IsCollinear(c, d, a, verts) || IsCollinear(c, d, b, verts)) {
				return false;
			}

			return AreDifferent(IsLeftTurn(a, b, c, verts), IsLeftTurn(a, b, d, verts)) && AreDifferent(IsLeftTurn(c, d, a, verts), IsLeftTurn(c, d, b, verts));
		}

		/** True if c lies on the segment ab */
		private static bool IsBetween (int a, int b, int c, int[] verts) {
			// The range is checked along x unless a and b share x, in which case it is checked
			// along z.
			if (!IsCollinear(a, b, c, verts)) {
				return false;
			}

			if (verts[a+0] != verts[b+0]) {
				return (verts[a+0] <= verts[c+0] && verts[c+0] <= verts[b+0]) || (verts[a+0] >= verts[c+0] && verts[c+0] >= verts[b+0]);
			}
			return (verts[a+2] <= verts[c+2] && verts[c+2] <= verts[b+2]) || (verts[a+2] >= verts[c+2] && verts[c+2] >= verts[b+2]);
		}

		private static bool SegmentsIntersectOrTouch (int a, int b, int c, int d, int[] verts) {
			if (SegmentsIntersect(a, b, c, d, verts)) {
				return true;
			}

			if (IsBetween(a, b, c, verts) || IsBetween(a, b, d, verts) || IsBetween(c, d, a, verts) || IsBetween(c, d, b, verts)) {
				return true;
			}

			return false;
		}

		private static bool VerticesEqual (int a, int b, int[] verts) {
			return verts[a+0] == verts[b+0] && verts[a+2] == verts[b+2];
		}

		public static int PrevIndex (int i, int n) {
			// Wraps around: PrevIndex(0, n) is n-1.
			return i-1 >= 0 ? i-1 : n-1;
		}

		public static int NextIndex (int i, int n) {
			// Wraps around: NextIndex(n-1, n) is 0.
			return i+1 < n ? i+1 : 0;
		}

		/** Triangulates all contours into a single mesh */
		public void BuildMeshData (ContourSet cset, int nvp, out MeshData mesh) {
			// The passed nvp is replaced, so the output always holds triangles.
			nvp = 3;

			int maxVertices = 0;
			int maxTris = 0;
			int maxVertsPerCont = 0;

			for (int i = 0; i < cset.Contours.Count; i++) {
				// Skip null contours
				if (cset.Contours[i].Index < 3) {
					continue;
				}

				// A contour of n vertices gives n - 2 triangles; these sums size the buffers, and
				// merged holes with Index 0 have already been skipped.
				maxVertices += cset.Contours[i].Index;
				maxTris += cset.Contours[i].Index - 2;
				maxVertsPerCont = System.Math.Max(maxVertsPerCont, cset.Contours[i].Index);
			}

			if (maxVertices >= 65534) {
				// Only a warning; the build continues with all vertices.
				UnityEngine.Debug.LogWarning(Localization.StringTable.GetTooManyVerticesText());
			}

			Pathfinding.Int3[] verts = new Pathfinding.Int3[maxVertices];
			int[] polys = new int[maxTris*nvp];
			// Only the first polyIndex entries are copied out below, so the fill value does not
			// reach the output.
			ArrayUtility.Fill<int>(polys, 0xff, 4);

			// Scratch arrays shared by all contours, sized for the largest one.
			int[] indices = new int[maxVertsPerCont];
			int[] tris = new int[maxVertsPerCont*3];

			int vertexIndex = 0;
			int polyIndex = 0;

			for (int i = 0; i < cset.Contours.Count; i++) {
				NodeData cont = cset.Contours[i];

				if (cont.Index < 3) {
					continue;
				}

				for (int j = 0; j < cont.Index; j++) {
					indices[j] = j;
					// Turns z from a row offset into a row number in place, so this call changes
					// the contour arrays in cset and Triangulate works in cells.
					cont.Neighbors[j*4+2] /= Voxels.Width;
				}

				// A negative result means ear clipping stopped; in that case none of this
				// contour's triangles are written, although its vertices still are.
				int ntris = Triangulate(cont.Index, cont.Neighbors, ref indices, ref tris);

				// Triangle indices are local to the contour, so they are shifted by the position
				// of its first vertex in verts.
				int startIndex = vertexIndex;
				for (int j = 0; j < ntris*3; j++) {
					polys[polyIndex] = tris[j]+startIndex;
					polyIndex++;
				}

				for (int j = 0; j < cont.Index; j++) {
					verts[vertexIndex] = new Pathfinding.Int3(cont.Neighbors[j*4+0], cont.Neighbors[j*4+1], cont.Neighbors[j*4+2]);
					vertexIndex++;
				}
			}

			mesh = new MeshData();

			// Trimmed to the vertices actually used.
			Pathfinding.Int3[] trimmedVerts = new Pathfinding.Int3[vertexIndex];
			for (int i = 0; i < vertexIndex; i++) {
				trimmedVerts[i] = verts[i];
			}

			int[] trimmedTris = new int[polyIndex];

			// BlockCopy counts bytes, 4 per int.
			System.Buffer.BlockCopy(polys, 0, trimmedTris, 0, polyIndex*4);

			mesh.Vertices = trimmedVerts;
			mesh.Triangles = trimmedTris;
		}

		/** Ear clipping triangulation of a single contour, returns the number of triangles (negative on failure) */
		private int Triangulate (int n, int[] verts, ref int[] indices, ref int[] tris) {
			// indices holds vertex numbers; bit 0x40000000 on a vertex marks it as an ear tip,
			// meaning the diagonal from its previous vertex to its next one is valid.
			int ntris = 0;
			int[] dst = tris;
			int dstIndex = 0;

			// Mark removable vertices
			for (int i = 0; i < n; i++) {
				int i1 = NextIndex(i, n);
				int i2 = NextIndex(i1, n);
				if (IsDiagonalValid(i, i2, n, verts, indices)) {
					indices[i1] |= 0x40000000;
				}
			}

			// Each round clips the ear with the shortest diagonal, emits its triangle and removes
			// the tip; n vertices give n - 2 triangles, so 5 vertices give 3.
			while (n > 3) {
				int minLen = -1;
				int mini = -1;

				for (int i = 0; i < n; i++) {
					int i1 = NextIndex(i, n);
					if ((indices[i1] & 0x40000000) != 0) {
						int p0 = (indices[i] & 0x0FFFFFFF) * 4;
						int p2 = (indices[NextIndex(i1, n)] & 0x0FFFFFFF) * 4;

						int dx = verts[p2+0] - verts[p0+0];
						int dz = verts[p2+2] - verts[p0+2];

						int len = dx*dx + dz*dz;

						if (minLen < 0 || len < minLen) {
							minLen = len;
							mini = i;
						}
					}
				}

				if (mini == -1) {
					// No ear is left: a warning is logged and the negated count of triangles
					// written so far is returned.
					UnityEngine.Debug.LogWarning(Localization.StringTable.GetContourFailedText());
					return -ntris;
				}

				int v0 = mini;
				int v1 = NextIndex(v0, n);
				int v2 = NextIndex(v1, n);

				dst[dstIndex] = indices[v0] & 0x0FFFFFFF;
				dstIndex++;
				dst[dstIndex] = indices[v1] & 0x0FFFFFFF;
				dstIndex++;
				dst[dstIndex] = indices[v2] & 0x0FFFFFFF;
				dstIndex++;
				ntris++;

				// Remove the clipped vertex
				n--;
				// The tip is removed by shifting the later entries down one slot.
				for (int k = v1; k < n; k++) {
					indices[k] = indices[k+1];
				}

				// If the removed tip was the last entry, the vertex that followed it is now at
				// index 0.
				if (v1 >= n) {
					v1 = 0;
				}
				v0 = PrevIndex(v1, n);

				// Update the diagonal flags of the neighbours
				if (IsDiagonalValid(PrevIndex(v0, n), v1, n, verts, indices)) {
					// Only the two vertices beside the removed tip can change, since their
					// diagonals now use the new edge.
					indices[v0] |= 0x40000000;
				} else {
					indices[v0] &= 0x0FFFFFFF;
				}

				if (IsDiagonalValid(v0, NextIndex(v1, n), n, verts, indices)) {
					indices[v1] |= 0x40000000;
				} else {
					indices[v1] &= 0x0FFFFFFF;
				}
			}

			// Append the remaining triangle
			dst[dstIndex] = indices[0] & 0x0FFFFFFF;
			// Once n reaches 3, indices 0 to 2 form the last triangle.
			dstIndex++;
			dst[dstIndex] = indices[1] & 0x0FFFFFFF;
			dstIndex++;
			dst[dstIndex] = indices[2] & 0x0FFFFFFF;
			dstIndex++;
			ntris++;

			return ntris;
		}

		public UnityEngine.Vector3 GetCellCenter (int x, int z, int i) {
			// x and z are a column and a row number here; the point is the cell centre at the
			// span's floor, so x 3 with 0.2-wide cells lies 0.7 from Origin.
			return Origin + new UnityEngine.Vector3((x+0.5f)*CellWidth, Voxels.Spans[i].Y*CellHeight, (z+0.5f)*CellWidth);
		}

		public void WorldToCell (UnityEngine.Vector3 position, out int x, out int z) {
			// Inverse of the cell centre mapping: 0.7 past Origin with 0.2-wide cells gives 3.5 -
			// 0.5 = 3. The result can lie outside the tile, so callers check the range.
			position -= Origin;
			x = UnityEngine.Mathf.RoundToInt(position.x/CellWidth-0.5f);
			z = UnityEngine.Mathf.RoundToInt(position.z/CellWidth-0.5f);
		}

		#region Debug

		public void DrawDebugLabel () {
			// Uses UnityEngine.GUI, so it has to be called during an OnGUI pass.
			UnityEngine.GUI.Label(new UnityEngine.Rect(5f, 5f, 200f, UnityEngine.Screen.height), DebugText);
		}

		#endregion

		public void UpdateMeshCache () {
			CollectMeshes(MeshObjects, TileBounds, out OutputVertices, out OutputTriangles);
		}

		public static void CollectMeshes (List<SourceMesh> meshes, UnityEngine.Bounds bounds, out UnityEngine.Vector3[] vertices, out int[] triangles) {
			vertices = null;
			triangles = null;
		}

		/** Creates the heightfield or clears it if it already has the right size */
		public void EnsureHeightfield () {
			// A new heightfield is created only when none exists or the tile size changed;
			// otherwise the existing one is reset and its arrays are reused.
			if (Voxels == null || Voxels.Width != TileWidth || Voxels.Depth != TileDepth) {
				Voxels = new Heightfield(TileWidth, TileDepth);
			} else {
				Voxels.Reset();
			}
		}

		/** Rasterizes all meshes which intersect the tile into the heightfield */
		public void RasterizeMeshes () {
			UnityEngine.Vector3 min = TileBounds.min;

			// Stored so that the later cell and world conversions use the same origin as the
			// rasterization.
			Origin = min;

			float invCellWidth = 1f/CellWidth;
			float invCellHeight = 1f/CellHeight;

			// Vertices are scaled to cell units, which stretches y by CellWidth/CellHeight
			// relative to x and z, so the slope limit is converted too. With 0.2-wide and 0.1-high
			// cells, 45° has a tangent of 1 * 2 = 2, an angle of about 63.4° and a cosine of about
			// 0.447.
			float slopeLimit = UnityEngine.Mathf.Cos(UnityEngine.Mathf.Atan(UnityEngine.Mathf.Tan(MaxSlopeAngle*UnityEngine.Mathf.Deg2Rad)*(invCellHeight*CellWidth)));

			// Buffers for clipping the triangles
			float[] vTris = new float[3*3];
			// Each clip against one plane adds at most one vertex, so a triangle cut by four
			// planes has at most 7 vertices of 3 floats each.
			float[] vOut = new float[7*3];
			float[] vRow = new float[7*3];
			float[] vCellOut = new float[7*3];
			float[] vCell = new float[7*3];

			if (MeshObjects == null) {
				// A null mesh list is reported by an exception before any span is added.
				throw new System.NullReferenceException(Localization.StringTable.GetMissingMeshesText());
			}

			int maxVerts = 0;
			// The shared transform buffer is sized for the largest mesh that touches the tile.
			for (int m = 0; m < MeshObjects.Count; m++) {
				SourceMesh mesh = MeshObjects[m];

				if (!mesh.Bounds.Intersects(TileBounds)) {
					continue;
				}

				maxVerts = System.Math.Max(MeshObjects[m].Vertices.Length, maxVerts);
			}

			UnityEngine.Vector3[] transformed = new UnityEngine.Vector3[maxVerts];

			// Applied right to left: move by -min, scale to cell units, then shift x and z by half
			// a cell so that cell centres fall on whole numbers; a point half a cell past min maps
			// to 0.
			UnityEngine.Matrix4x4 voxelMatrix = UnityEngine.Matrix4x4.TRS(-new UnityEngine.Vector3(0.5f, 0f, 0.5f), UnityEngine.Quaternion.identity, UnityEngine.Vector3.one) * UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(invCellWidth, invCellHeight, invCellWidth)) * UnityEngine.Matrix4x4.TRS(-min, UnityEngine.Quaternion.identity, UnityEngine.Vector3.one);

			for (int m = 0; m < MeshObjects.Count; m++) {
				SourceMesh mesh = MeshObjects[m];

				if (!mesh.Bounds.Intersects(TileBounds)) {
					continue;
				}

				UnityEngine.Matrix4x4 matrix = mesh.Matrix;
				// The mesh's own matrix is applied before the voxel transform.
				matrix = voxelMatrix * matrix;

				// A mirroring matrix flips triangle winding; swapping p1 and p3 below restores it,
				// so the normal's direction test still holds.
				bool reverse = Pathfinding.VectorMath.ReversesFaceOrientations(matrix);

				UnityEngine.Vector3[] vs = mesh.Vertices;
				int[] ts = mesh.Triangles;
				int trisLength = ts.Length;

				for (int i = 0; i < vs.Length; i++) {
					// Only the first vs.Length entries are valid for this mesh.
					transformed[i] = matrix.MultiplyPoint3x4(vs[i]);
				}

				int meshArea = mesh.Area;

				for (int i = 0; i < trisLength; i += 3) {
					UnityEngine.Vector3 p1 = transformed[ts[i+0]];
					UnityEngine.Vector3 p2 = transformed[ts[i+1]];
					UnityEngine.Vector3 p3 = transformed[ts[i+2]];

					if (reverse) {
						UnityEngine.Vector3 tmp = p1;
						p1 = p3;
						p3 = tmp;
					}

					// Cell bounds of the triangle, truncated and ceiled, then clamped into the
					// grid.
					int minX = (int)Geometry.MinOf(p1.x, p2.x, p3.x);
					int minZ = (int)Geometry.MinOf(p1.z, p2.z, p3.z);

					int maxX = (int)System.Math.Ceiling((double)Geometry.MaxOf(p1.x, p2.x, p3.x));
					int maxZ = (int)System.Math.Ceiling((double)Geometry.MaxOf(p1.z, p2.z, p3.z));

					minX = UnityEngine.Mathf.Clamp(minX, 0, Voxels.Width-1);
					maxX = UnityEngine.Mathf.Clamp(maxX, 0, Voxels.Width-1);
					minZ = UnityEngine.Mathf.Clamp(minZ, 0, Voxels.Depth-1);
					maxZ = UnityEngine.Mathf.Clamp(maxZ, 0, Voxels.Depth-1);

					// Skip triangles outside the tile
					if (minX >= Voxels.Width || minZ >= Voxels.Depth || maxX <= 0 || maxZ <= 0) {
						continue;
					}

					// In cell space, the dot product of the normal with up is the cosine of the
					// slope. Triangles that are too steep are still rasterized but with area 0,
					// and walkable ones get 1 + mesh area, so 0 stays reserved for unwalkable.
					UnityEngine.Vector3 normal = UnityEngine.Vector3.Cross(p2-p1, p3-p1);
					float dot = UnityEngine.Vector3.Dot(normal.normalized, UnityEngine.Vector3.up);

					int area;

					if (dot < slopeLimit) {
						area = 0;
					} else {
						area = 1 + meshArea;
					}

					Geometry.WriteVector(vTris, 0, p1);
					Geometry.WriteVector(vTris, 3, p2);
					Geometry.WriteVector(vTris, 6, p3);

					for (int x = minX; x <= maxX; x++) {
						// The triangle is clipped to column x using the two planes passed as
						// -x+0.5 and x+0.5 on axis 0; fewer than three vertices means no part of
						// it lies in the column.
						int nrow = Geometry.ClipPolygonByAxis(vTris, 3, vOut, 1f, -x+0.5f, 0);

						if (nrow < 3) {
							continue;
						}

						nrow = Geometry.ClipPolygonByAxis(vOut, nrow, vRow, -1f, x+0.5f, 0);

						if (nrow < 3) {
							continue;
						}

						// The z extent of the column strip, rounded and clamped to rows, limits
						// the cells that are clipped next.
						float clampZ1 = vRow[2];
						float clampZ2 = vRow[2];

						for (int q = 1; q < nrow; q++) {
							float val = vRow[q*3+2];
							clampZ1 = System.Math.Min(clampZ1, val);
							clampZ2 = System.Math.Max(clampZ2, val);
						}

						int clampZ1I = UnityEngine.Mathf.Clamp((int)System.Math.Round((double)clampZ1), 0, Voxels.Depth-1);
						int clampZ2I = UnityEngine.Mathf.Clamp((int)System.Math.Round((double)clampZ2), 0, Voxels.Depth-1);

						for (int z = clampZ1I; z <= clampZ2I; z++) {
							// The same two-plane clipping on axis 2 leaves the part inside cell
							// (x, z).
							int ncell = Geometry.ClipPolygonByAxis(vRow, nrow, vCellOut, 1f, -z+0.5f, 2);

							if (ncell < 3) {
								continue;
							}

							ncell = Geometry.ClipPolygonByAxisY(vCellOut, ncell, vCell, -1f, z+0.5f, 2);

							if (ncell < 3) {
								continue;
							}

							// The height range of that piece, in cell units, gives the span.
							float sMin = vCell[1];
							float sMax = vCell[1];

							for (int q = 1; q < ncell; q++) {
								float val = vCell[q*3+1];
								sMin = System.Math.Min(sMin, val);
								sMax = System.Math.Max(sMax, val);
							}

							int maxi = (int)System.Math.Ceiling((double)sMax);

							// Pieces entirely below the tile floor are dropped; the floor is
							// clamped to 0 and a span is at least one cell tall, so heights 3.2 to
							// 3.4 give the span 3 to 4.
							if (maxi >= 0) {
								int mini = System.Math.Max(0, (int)sMin);
								maxi = System.Math.Max(mini+1, maxi);

								// Here z is a row number, so the cell index multiplies it by
								// Width; WalkableClimbCells is passed to AddSpan along with the
								// new span.
								Voxels.AddSpan(z*Voxels.Width + x, (uint)mini, (uint)maxi, area, WalkableClimbCells);
							}
						}
					}
				}
			}
		}

		/** Draws spans whose top lies above the bottom of the next span */
		public void DebugValidateSpans () {
			// Walks each cell's WorkSpans chain: the first span sits at the cell's index, Next
			// links the rest, -1 ends the chain, and Bottom uint.MaxValue marks an empty cell. A
			// span whose Top lies above the next Bottom is logged and drawn in yellow for one
			// second; 65536 is used as the ceiling above the last span.
			int cellCount = Voxels.Width*Voxels.Depth;
			UnityEngine.Vector3 min = TileBounds.min;
			WorkSpan[] spans = Voxels.WorkSpans;

			int z = 0;
			int row = 0;

			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					for (int s = z+x; s != -1 && spans[s].Bottom != uint.MaxValue; s = spans[s].Next) {
						uint top = spans[s].Top;
						uint nextBottom = spans[s].Next != -1 ? spans[spans[s].Next].Bottom : 65536u;

						if (top > nextBottom) {
							UnityEngine.Debug.Log(top + Localization.StringTable.GetText291() + nextBottom);
							UnityEngine.Debug.DrawLine(new UnityEngine.Vector3(x*CellWidth, top*CellHeight, row*CellWidth) + min, new UnityEngine.Vector3(x*CellWidth, nextBottom*CellHeight, row*CellWidth) + min, UnityEngine.Color.yellow, 1f);
						}
					}
				}
				z += Voxels.Width;
				row++;
			}
		}

		/** Draws all compact spans, colored by region */
		public void DebugDrawHeightfield () {
			// Draws one thin box per compact span at its floor, 0.1 cell tall; regions 0 to 3 are
			// red, green, yellow and magenta, and all others are black.
			int count = Voxels.Spans.Length;
			UnityEngine.Vector3[] tops = new UnityEngine.Vector3[count];
			UnityEngine.Vector3[] bottoms = new UnityEngine.Vector3[count];
			UnityEngine.Color[] colors = new UnityEngine.Color[count];

			int index = 0;
			int cellCount = Voxels.Width*Voxels.Depth;
			UnityEngine.Vector3 min = TileBounds.min;

			int z = 0;
			int row = 0;

			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					UnityEngine.Vector3 pos = new UnityEngine.Vector3(x, 0f, row)*CellWidth + min;
					HeightfieldColumn column = Voxels.Columns[x+z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						Span span = Voxels.Spans[i];

						pos.y = (span.Y+0.1f)*CellHeight + min.y;
						tops[index] = pos;

						pos.y = span.Y*CellHeight + min.y;
						bottoms[index] = pos;

						UnityEngine.Color color = UnityEngine.Color.black;

						switch (span.Region) {
						case 0:
							color = UnityEngine.Color.red;
							break;
						case 1:
							color = UnityEngine.Color.green;
							break;
						case 2:
							color = UnityEngine.Color.yellow;
							break;
						case 3:
							color = UnityEngine.Color.magenta;
							break;
						}

						colors[index] = color;
						index++;
					}
				}
				z += Voxels.Width;
				row++;
			}

			Pathfinding.DebugUtility.DrawCubes(tops, bottoms, colors, CellWidth);
		}

		#region Layer building

		/** Builds the compact spans from the walkable spans of the heightfield */
		public void BuildCompactHeightfield () {
			// Each walkable solid span becomes an open span: its floor Y is the solid span's Top,
			// and its Height is the gap up to the next solid Bottom, or up to 65536 above the last
			// span, both clamped to 0xFFFF. A Top of 10 under a Bottom of 30 gives Y 10 and Height
			// 20. The spans of one cell are stored contiguously, and Columns records their start
			// and count.
			int spanCount = Voxels.CountSpans();

			Voxels.SpanCount = spanCount;

			// Arrays are kept when they are large enough, so Spans can be longer than SpanCount;
			// only the first SpanCount entries are meaningful.
			if (Voxels.Spans == null || Voxels.Spans.Length < spanCount) {
				Voxels.Spans = new Span[spanCount];
				Voxels.Areas = new int[spanCount];
			}

			uint index = 0u;

			int width = Voxels.Width;
			int depth = Voxels.Depth;
			int cellCount = width*depth;

			if (WalkableHeightCells >= 65535u) {
				// Only a warning; the build continues.
				UnityEngine.Debug.LogWarning(Localization.StringTable.GetLayerHeightText());
			}

			WorkSpan[] spans = Voxels.WorkSpans;

			int z = 0;

			while (z < cellCount) {
				for (int x = 0; x < width; x++) {
					int s = x + z;

					if (spans[s].Bottom == uint.MaxValue) {
						// Empty cells get a column with no spans.
						Voxels.Columns[x+z] = new HeightfieldColumn(0u, 0u);
					} else {
						uint start = index;
						uint count = 0u;

						while (s != -1) {
							// Spans with Area 0 are left out entirely, so later steps see only
							// walkable floors.
							if (spans[s].Area != 0) {
								int bottom = (int)spans[s].Top;
								int next = spans[s].Next;
								int top = (int)(next != -1 ? spans[next].Bottom : 65536u);

								Voxels.Spans[index] = new Span((ushort)(bottom > 0xFFFF ? 0xFFFF : bottom), (uint)(top - bottom > 0xFFFF ? 0xFFFF : top - bottom));
								Voxels.Areas[index] = spans[s].Area;

								index++;
								count++;
							}
							s = spans[s].Next;
						}

						Voxels.Columns[x+z] = new HeightfieldColumn(start, count);
					}
				}
				z += width;
			}
		}

		/** Connects each compact span with the walkable spans of its four neighbours */
		public void BuildNeighborLinks () {
			// For each side, the first span in the neighbour column that leaves at least
			// WalkableHeightCells of shared headroom, and whose floor is within
			// WalkableClimbCells, is linked; the link is its index relative to that column's
			// start. Y 10 with height 20 beside Y 12 with height 30 share 30 - 12 = 18 cells,
			// enough for a height of 16 with a climb of 2.
			int cellCount = Voxels.Width*Voxels.Depth;
			Span[] spans = Voxels.Spans;
			HeightfieldColumn[] columns = Voxels.Columns;

			int z = 0;

			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = columns[x+z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						Span s = spans[i];

						// Connections are reset for every span before links are set.
						spans[i].Connections = uint.MaxValue;

						for (int dir = 0; dir < 4; dir++) {
							int nx = x + Voxels.DirectionX[dir];
							int nz = z + Voxels.DirectionZ[dir];

							// nz is a row offset, so the tile's far edge is checked against
							// cellCount.
							if (nx < 0 || nz < 0 || nz >= cellCount || nx >= Voxels.Width) {
								continue;
							}

							HeightfieldColumn nc = columns[nx+nz];

							for (int k = (int)nc.Index, nend = (int)(nc.Index + nc.Count); k < nend; k++) {
								Span ns = spans[k];

								int bottom = System.Math.Max(s.Y, ns.Y);
								int top = System.Math.Min(s.Y + (int)s.Height, ns.Y + (int)ns.Height);

								if (top - bottom >= WalkableHeightCells && System.Math.Abs(ns.Y - s.Y) <= WalkableClimbCells) {
									uint connection = (uint)k - nc.Index;

									if (connection > 65535u) {
										// A link that is too large is logged, and the search
										// continues with the next span of that column.
										UnityEngine.Debug.LogError(Localization.StringTable.GetTooManySpansText());
									} else {
										spans[i].SetConnection(dir, connection);
										break;
									}
								}
							}
						}
					}
				}
				z += Voxels.Width;
			}
		}

		/** Marks all spans closer than \a radius to a border as unwalkable */
		public void ErodeWalkableArea (int radius) {
			// ComputeDistances counts 2 per straight step and 3 per diagonal, so radius is
			// doubled: radius 3 clears spans at distance 0, 2 and 4 and keeps those at 6.
			ushort[] distances = Voxels.TempDistances;

			if (distances == null || distances.Length < Voxels.SpanCount) {
				distances = Voxels.TempDistances = new ushort[Voxels.SpanCount];
			}

			// Filled with 0xFFFF so that ComputeDistances can only lower values.
			ArrayUtility.Fill<ushort>(distances, 0xFFFF, 2);

			ComputeDistances(distances);

			for (int i = 0; i < distances.Length; i++) {
				if (distances[i] < radius*2) {
					// Erosion only sets areas to 0; links stay, and later steps compare areas.
					Voxels.Areas[i] = 0;
				}
			}
		}

		/** Computes the distance of every span to the nearest border and blurs it */
		public void BuildDistanceField () {
			// Raw distances go to TempDistances, and their maximum goes to MaxDistance as the
			// start level for BuildRegions. The blurred copy goes to Voxels.Distances, which is
			// reused when it is large enough.
			ushort[] distances = Voxels.TempDistances;

			if (distances == null || distances.Length < Voxels.SpanCount) {
				distances = Voxels.TempDistances = new ushort[Voxels.SpanCount];
			}

			ArrayUtility.Fill<ushort>(distances, 0xFFFF, 2);

			Voxels.MaxDistance = ComputeDistances(distances);

			ushort[] blurred = Voxels.Distances;

			if (blurred == null || blurred.Length < Voxels.SpanCount) {
				blurred = new ushort[Voxels.SpanCount];
			}

			blurred = BlurDistances(distances, blurred);
			Voxels.Distances = blurred;
		}

		[System.Obsolete("This function is not complete and should not be used")]
		public void FilterSpansWithoutNeighbors (int radius) {
			if (radius > 255) {
				UnityEngine.Debug.LogError(Localization.StringTable.GetClimbTooHighText());
				radius = 255;
			}

			int cellCount = Voxels.Width*Voxels.Depth;
			int[] distances = new int[Voxels.SpanCount];

			for (int i = 0; i < distances.Length; i++) {
				distances[i] = 255;
			}

			int z = 0;

			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = Voxels.Columns[x+z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						if (Voxels.Areas[i] != 0) {
							Span s = Voxels.Spans[i];
							int neighbourCount = 0;

							for (int dir = 0; dir < 4; dir++) {
								if (s.GetConnection(dir) != NoConnection) {
									neighbourCount++;
								}
							}

							if (neighbourCount != 4) {
								distances[i] = 0;
							}
						}
					}
				}
				z += Voxels.Width;
			}
		}

		/** Marks spans with too little free space above them as unwalkable */
		public void FilterShortSpans (uint voxelWalkableHeight, float cs, float ch, UnityEngine.Vector3 min) {
			// Works on the linked WorkSpans before compaction: a span's open gap runs from its Top
			// to the next span's Bottom, or to 65536 above the last span. Gaps lower than
			// voxelWalkableHeight lose their area, so a Top of 10 under a Bottom of 15 with a
			// height of 20 is cleared.
			int cellCount = Voxels.Width*Voxels.Depth;
			WorkSpan[] spans = Voxels.WorkSpans;

			int z = 0;

			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					for (int s = z+x; s != -1 && spans[s].Bottom != uint.MaxValue; s = spans[s].Next) {
						uint bottom = spans[s].Top;
						uint top = spans[s].Next != -1 ? spans[spans[s].Next].Bottom : 65536u;

						if (top - bottom < voxelWalkableHeight) {
							spans[s].Area = 0;
						}
					}
				}
				z += Voxels.Width;
			}
		}

		/** Marks spans next to a ledge or the tile edge as unwalkable */
		public void FilterLedges (uint voxelWalkableHeight, int voxelWalkableClimb, float cs, float ch, UnityEngine.Vector3 min) {
			int cellCount = Voxels.Width*Voxels.Depth;
			WorkSpan[] spans = Voxels.WorkSpans;
			int[] directionX = Voxels.DirectionX;
			int[] directionZ = Voxels.DirectionZ;
			int width = Voxels.Width;

			int z = 0;

			while (z < cellCount) {
				for (int x = 0; x < width; x++) {
					if (spans[x+z].Bottom == uint.MaxValue) {
						continue;
					}

					for (int s = x+z; s != -1; s = spans[s].Next) {
						// Unwalkable spans are not tested, but they still count as neighbour
						// floors.
						if (spans[s].Area == 0) {
							continue;
						}

						int bottom = (int)spans[s].Top;
						int top = (int)(spans[s].Next != -1 ? spans[spans[s].Next].Bottom : 65536u);

						// Lowest floor difference to any neighbour gap that overlaps this span's
						// gap by more than voxelWalkableHeight; a negative value is a drop.
						int minHeight = 65536;

						// Range of neighbour floors reachable within the climb, starting from this
						// span's own floor.
						int aMinHeight = (int)spans[s].Top;
						int aMaxHeight = aMinHeight;

						for (int dir = 0; dir < 4; dir++) {
							int nx = x + directionX[dir];
							int nz = z + directionZ[dir];

							// Spans at the edge of the tile count as ledges
							if (nx < 0 || nz < 0 || nz >= cellCount || nx >= width) {
								spans[s].Area = 0;
								break;
							}

							int nsx = nx + nz;

							// Before the neighbour's own spans are tried, the space below its
							// first span is tested with a floor at -voxelWalkableClimb.
							int nbottom = -voxelWalkableClimb;
							int ntop = (int)(spans[nsx].Bottom != uint.MaxValue ? spans[nsx].Bottom : 65536u);

							if (System.Math.Min(top, ntop) - System.Math.Max(bottom, nbottom) > voxelWalkableHeight) {
								minHeight = System.Math.Min(minHeight, nbottom - bottom);
							}

							if (spans[nsx].Bottom != uint.MaxValue) {
								for (int ns = nsx; ns != -1; ns = spans[ns].Next) {
									nbottom = (int)spans[ns].Top;
									ntop = (int)(spans[ns].Next != -1 ? spans[spans[ns].Next].Bottom : 65536u);

									if (System.Math.Min(top, ntop) - System.Math.Max(bottom, nbottom) > voxelWalkableHeight) {
										minHeight = System.Math.Min(minHeight, nbottom - bottom);

										if (System.Math.Abs(nbottom - bottom) <= voxelWalkableClimb) {
											if (nbottom < aMinHeight) {
												aMinHeight = nbottom;
											}
											if (nbottom > aMaxHeight) {
												aMaxHeight = nbottom;
											}
										}
									}
								}
							}
						}

						// A drop deeper than the climb makes a ledge, and reachable neighbour
						// floors spread over more than the climb mark a steep slope; either clears
						// the span. With floor 10, climb 2 and a neighbour floor of 5 with room
						// above, minHeight is -5, which is below -2, so the span is cleared.
						if (minHeight < -voxelWalkableClimb || (aMaxHeight - aMinHeight) > voxelWalkableClimb) {
							spans[s].Area = 0;
						}
					}
				}
				z += width;
			}
		}

		#endregion

		#region Regions

		/** Grows the existing regions into the unassigned spans at or above \a level */
		public ushort[] ExpandRegions (int maxIterations, uint level, ushort[] srcReg, ushort[] srcDist, ushort[] dstReg, ushort[] dstDist, List<int> stack) {
			int width = Voxels.Width;
			int cellCount = width*Voxels.Depth;

			stack.Clear();

			int z = 0;

			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = Voxels.Columns[z+x];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						if (Voxels.Distances[i] >= level && srcReg[i] == 0 && Voxels.Areas[i] != 0) {
							// Every unassigned walkable span with a distance of at least level is
							// queued as an x, z, span-index triple.
							stack.Add(x);
							stack.Add(z);
							stack.Add(i);
						}
					}
				}
				z += width;
			}

			int iter = 0;
			int stCount = stack.Count;

			// When nothing is queued, the input array is returned and dstReg is left untouched.
			if (stCount > 0) {
				while (true) {
					int failed = 0;

					// Each round starts from a copy of the source, so updates read only the
					// previous round's values; BlockCopy counts 2 bytes per ushort.
					System.Buffer.BlockCopy(srcReg, 0, dstReg, 0, srcReg.Length*2);
					System.Buffer.BlockCopy(srcDist, 0, dstDist, 0, dstDist.Length*2);

					for (int j = 0; j < stCount; j += 3) {
						if (j >= stCount) {
							break;
						}

						int sx = stack[j];
						int sz = stack[j+1];
						int si = stack[j+2];

						// Entries already assigned are marked -1 and count as failed, so they are
						// not processed again.
						if (si < 0) {
							failed++;
						} else {
							ushort region = srcReg[si];
							ushort distance = 0xFFFF;

							Span s = Voxels.Spans[si];
							int area = Voxels.Areas[si];

							for (int dir = 0; dir < 4; dir++) {
								if (s.GetConnection(dir) == NoConnection) {
									continue;
								}

								int nx = sx + Voxels.DirectionX[dir];
								int nz = sz + Voxels.DirectionZ[dir];
								int ni = (int)Voxels.Columns[nx+nz].Index + s.GetConnection(dir);

								if (area != Voxels.Areas[ni]) {
									continue;
								}

								// The neighbour of the same area with the smallest distance + 2
								// wins, and border regions are never spread; neighbours at 4 and 6
								// give the region of the first one, with distance 6.
								if (srcReg[ni] > 0 && (srcReg[ni] & BorderFlag) == 0 && srcDist[ni]+2 < distance) {
									region = srcReg[ni];
									distance = (ushort)(srcDist[ni]+2);
								}
							}

							if (region != 0) {
								stack[j+2] = -1;
								dstReg[si] = region;
								dstDist[si] = distance;
							} else {
								failed++;
							}
						}
					}

					// Swap source and destination
					ushort[] tmp = srcReg;
					srcReg = dstReg;
					dstReg = tmp;

					tmp = srcDist;
					srcDist = dstDist;
					dstDist = tmp;

					// failed counts both finished and unassigned entries, so the loop ends once a
					// round assigns no span.
					if (failed*3 >= stCount) {
						break;
					}

					// The round limit applies only above level 0; at level 0 expansion runs until
					// a round changes nothing.
					if (level > 0u) {
						iter++;

						if (iter >= maxIterations) {
							break;
						}
					}
				}
			}

			// Returns whichever array holds the last round's result. The caller compares it with
			// its own srcReg and swaps both its region and distance pairs when they differ, which
			// matches the paired swaps made here.
			return srcReg;
		}

		/** Flood fills a new region from span \a i, returns true if any span was assigned */
		public bool FloodRegion (int x, int z, int i, uint level, ushort region, ushort[] srcReg, ushort[] srcDist, List<int> stack) {
			// Depth-first flood from span i, using x, z, span-index triples on the stack; spans
			// that join get distance 0.
			int area = Voxels.Areas[i];

			stack.Clear();

			stack.Add(x);
			stack.Add(z);
			stack.Add(i);

			srcReg[i] = region;
			srcDist[i] = 0;

			// Spans down to two below level can join: level 10 allows 8, and levels under 2 allow
			// 0.
			int lev = (int)(level >= 2u ? level - 2u : 0u);

			int count = 0;

			while (stack.Count > 0) {
				int ci = stack[stack.Count-1];
				stack.RemoveAt(stack.Count-1);
				int cz = stack[stack.Count-1];
				stack.RemoveAt(stack.Count-1);
				int cx = stack[stack.Count-1];
				stack.RemoveAt(stack.Count-1);

				Span cs = Voxels.Spans[ci];

				// Check if any of the neighbours already have a valid region set
				ushort neighbourRegion = 0;

				// A span that touches another region, through a side or a diagonal of the same
				// area, gives up its place and is set back to 0, so regions do not grow into each
				// other; border regions seen through a side are ignored.
				for (int dir = 0; dir < 4; dir++) {
					if (cs.GetConnection(dir) != NoConnection) {
						int ax = cx + Voxels.DirectionX[dir];
						int az = cz + Voxels.DirectionZ[dir];
						int ai = (int)Voxels.Columns[ax+az].Index + cs.GetConnection(dir);

						if (Voxels.Areas[ai] != area) {
							continue;
						}

						ushort nr = srcReg[ai];

						if ((nr & BorderFlag) == BorderFlag) {
							continue;
						}

						if (nr != 0 && nr != region) {
							neighbourRegion = nr;
						}

						Span aspan = Voxels.Spans[ai];
						int dir2 = (dir+1) & 3;

						if (aspan.GetConnection(dir2) != NoConnection) {
							int ax2 = ax + Voxels.DirectionX[dir2];
							int az2 = az + Voxels.DirectionZ[dir2];
							int ai2 = (int)Voxels.Columns[ax2+az2].Index + aspan.GetConnection(dir2);

							if (Voxels.Areas[ai2] != area) {
								continue;
							}

							nr = srcReg[ai2];

							if (nr != 0 && nr != region) {
								neighbourRegion = nr;
							}
						}
					}
				}

				if (neighbourRegion != 0) {
					srcReg[ci] = 0;
				} else {
					// Only spans that keep the region are counted.
					count++;

					// Expand to the neighbours
					for (int dir = 0; dir < 4; dir++) {
						if (cs.GetConnection(dir) != NoConnection) {
							int ax = cx + Voxels.DirectionX[dir];
							int az = cz + Voxels.DirectionZ[dir];
							int ai = (int)Voxels.Columns[ax+az].Index + cs.GetConnection(dir);

							if (Voxels.Areas[ai] != area) {
								continue;
							}

							// Only unassigned spans of the same area at or above the lowered level
							// are claimed and pushed.
							if (Voxels.Distances[ai] >= lev && srcReg[ai] == 0) {
								srcReg[ai] = region;
								srcDist[ai] = 0;

								stack.Add(ax);
								stack.Add(az);
								stack.Add(ai);
							}
						}
					}
				}
			}

			// False means every claimed span was released; BuildRegions then keeps the same region
			// id for the next seed.
			return count > 0;
		}

		/** Assigns \a region to all walkable spans in the given rectangle */
		public void PaintRegion (int minX, int maxX, int minZ, int maxZ, ushort region, ushort[] regions) {
			// Paints a half-open rectangle, columns minX to maxX and rows minZ to maxZ, with rows
			// turned into offsets; only walkable spans are painted.
			int zEnd = maxZ*Voxels.Width;
			int z = minZ*Voxels.Width;

			while (z < zEnd) {
				for (int x = minX; x < maxX; x++) {
					HeightfieldColumn column = Voxels.Columns[z+x];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						if (Voxels.Areas[i] != 0) {
							regions[i] = region;
						}
					}
				}
				z += Voxels.Width;
			}
		}

		/** Computes the distance of every span to the nearest border, returns the largest distance */
		public ushort ComputeDistances (ushort[] distances) {
			// Expects distances filled with 0xFFFF. Spans missing a link on any side are set to 0,
			// and then a forward and a backward sweep propagate values with 2 per straight step
			// and 3 per diagonal, giving a two-pass chamfer distance.
			int cellCount = Voxels.Width*Voxels.Depth;

			// Spans at a border get distance zero
			int z = 0;
			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = Voxels.Columns[x+z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						Span s = Voxels.Spans[i];
						int neighbourCount = 0;

						// Counting stops at the first missing link, so any count below 4 means
						// that a side is open.
						for (int dir = 0; dir < 4; dir++) {
							if (s.GetConnection(dir) != NoConnection) {
								neighbourCount++;
							} else {
								break;
							}
						}

						if (neighbourCount != 4) {
							distances[i] = 0;
						}
					}
				}
				z += Voxels.Width;
			}

			// First pass
			z = 0;
			// The forward sweep runs in increasing row and column order and reads sides 0 and 3
			// together with the diagonals reached through them.
			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = Voxels.Columns[x+z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						Span s = Voxels.Spans[i];

						if (s.GetConnection(0) != NoConnection) {
							int ax = x + Voxels.DirectionX[0];
							int az = z + Voxels.DirectionZ[0];
							int ai = (int)Voxels.Columns[ax+az].Index + s.GetConnection(0);

							// The sum is an int, so an unreached neighbour at 0xFFFF gives 65537
							// and never lowers a value.
							if (distances[ai]+2 < distances[i]) {
								distances[i] = (ushort)(distances[ai]+2);
							}

							Span aspan = Voxels.Spans[ai];

							if (aspan.GetConnection(3) != NoConnection) {
								int aax = ax + Voxels.DirectionX[3];
								int aaz = az + Voxels.DirectionZ[3];
								int aai = (int)Voxels.Columns[aax+aaz].Index + aspan.GetConnection(3);

								if (distances[aai]+3 < distances[i]) {
									distances[i] = (ushort)(distances[aai]+3);
								}
							}
						}

						if (s.GetConnection(3) != NoConnection) {
							int ax = x + Voxels.DirectionX[3];
							int az = z + Voxels.DirectionZ[3];
							int ai = (int)Voxels.Columns[ax+az].Index + s.GetConnection(3);

							if (distances[ai]+2 < distances[i]) {
								distances[i] = (ushort)(distances[ai]+2);
							}

							Span aspan = Voxels.Spans[ai];

							if (aspan.GetConnection(2) != NoConnection) {
								int aax = ax + Voxels.DirectionX[2];
								int aaz = az + Voxels.DirectionZ[2];
								int aai = (int)Voxels.Columns[aax+aaz].Index + aspan.GetConnection(2);

								if (distances[aai]+3 < distances[i]) {
									distances[i] = (ushort)(distances[aai]+3);
								}
							}
						}
					}
				}
				z += Voxels.Width;
			}

			// Second pass
			z = cellCount - Voxels.Width;
			// The backward sweep runs in reverse order and uses sides 2 and 1 with their
			// diagonals, completing the propagation in the other direction.
			while (z >= 0) {
				for (int x = Voxels.Width-1; x >= 0; x--) {
					HeightfieldColumn column = Voxels.Columns[x+z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						Span s = Voxels.Spans[i];

						if (s.GetConnection(2) != NoConnection) {
							int ax = x + Voxels.DirectionX[2];
							int az = z + Voxels.DirectionZ[2];
							int ai = (int)Voxels.Columns[ax+az].Index + s.GetConnection(2);

							if (distances[ai]+2 < distances[i]) {
								distances[i] = (ushort)(distances[ai]+2);
							}

							Span aspan = Voxels.Spans[ai];

							if (aspan.GetConnection(1) != NoConnection) {
								int aax = ax + Voxels.DirectionX[1];
								int aaz = az + Voxels.DirectionZ[1];
								int aai = (int)Voxels.Columns[aax+aaz].Index + aspan.GetConnection(1);

								if (distances[aai]+3 < distances[i]) {
									distances[i] = (ushort)(distances[aai]+3);
								}
							}
						}

						if (s.GetConnection(1) != NoConnection) {
							int ax = x + Voxels.DirectionX[1];
							int az = z + Voxels.DirectionZ[1];
							int ai = (int)Voxels.Columns[ax+az].Index + s.GetConnection(1);

							if (distances[ai]+2 < distances[i]) {
								distances[i] = (ushort)(distances[ai]+2);
							}

							Span aspan = Voxels.Spans[ai];

							if (aspan.GetConnection(0) != NoConnection) {
								int aax = ax + Voxels.DirectionX[0];
								int aaz = az + Voxels.DirectionZ[0];
								int aai = (int)Voxels.Columns[aax+aaz].Index + aspan.GetConnection(0);

								if (distances[aai]+3 < distances[i]) {
									distances[i] = (ushort)(distances[aai]+3);
								}
							}
						}
					}
				}
				z -= Voxels.Width;
			}

			ushort maxDistance = 0;

			// The maximum is taken over the first SpanCount entries only.
			for (int i = 0; i < Voxels.SpanCount; i++) {
				maxDistance = System.Math.Max(distances[i], maxDistance);
			}

			return maxDistance;
		}

		/** Smooths the distance field with a 3x3 box filter */
		public ushort[] BlurDistances (ushort[] src, ushort[] dst) {
			// Spans under 20 keep their value; the others get the rounded mean of nine samples:
			// the span itself, its four sides and its four diagonals. A missing side counts the
			// span itself twice, once for the side and once for its diagonal, and a missing
			// diagonal counts it once. 30 surrounded by 30s gives (270 + 5) / 9, truncated to 30.
			ushort threshold = 20;

			int cellCount = Voxels.Width*Voxels.Depth;

			int z = cellCount - Voxels.Width;
			while (z >= 0) {
				for (int x = Voxels.Width-1; x >= 0; x--) {
					HeightfieldColumn column = Voxels.Columns[x+z];

					for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
						Span s = Voxels.Spans[i];

						ushort cd = src[i];

						if (cd < threshold) {
							dst[i] = cd;
						} else {
							int total = cd;

							for (int dir = 0; dir < 4; dir++) {
								if (s.GetConnection(dir) != NoConnection) {
									int ax = x + Voxels.DirectionX[dir];
									int az = z + Voxels.DirectionZ[dir];
									int ai = (int)Voxels.Columns[ax+az].Index + s.GetConnection(dir);

									total += src[ai];

									Span aspan = Voxels.Spans[ai];
									int dir2 = (dir+1) & 3;

									if (aspan.GetConnection(dir2) != NoConnection) {
										int ax2 = ax + Voxels.DirectionX[dir2];
										int az2 = az + Voxels.DirectionZ[dir2];
										int ai2 = (int)Voxels.Columns[ax2+az2].Index + aspan.GetConnection(dir2);

										total += src[ai2];
									} else {
										total += cd;
									}
								} else {
									total += cd*2;
								}
							}

							// Reads src and writes only dst, so the sweep order does not matter as
							// long as the two are different arrays.
							dst[i] = (ushort)((total+5)/9f);
						}
					}
				}
				z -= Voxels.Width;
			}

			return dst;
		}

		/** Splits the walkable spans into regions using a watershed on the distance field */
		public void BuildRegions () {
			int width = Voxels.Width;
			int depth = Voxels.Depth;
			int cellCount = width*depth;

			int spanCount = Voxels.SpanCount;

			// Expansion rounds per level; the final pass passes 64 but runs at level 0, where no
			// limit applies.
			int expandIterations = 8;

			List<int> stack = ListPool<int>.Claim(1024);

			// Fresh zeroed arrays on every call; the region and distance pairs are swapped as
			// ExpandRegions moves results between them.
			ushort[] srcReg = new ushort[spanCount];
			ushort[] srcDist = new ushort[spanCount];
			ushort[] dstReg = new ushort[spanCount];
			ushort[] dstDist = new ushort[spanCount];

			// Ids 2 to 5 go to the four border strips with BorderFlag set, so interior regions
			// start at 6.
			ushort regionId = 2;

			// Mark the border regions
			PaintRegion(0, TileBorderSize, 0, depth, (ushort)(regionId | BorderFlag), srcReg);
			// The row strips are painted after the column strips, so the corners end up with the
			// row strips' ids.
			regionId++;
			PaintRegion(width - TileBorderSize, width, 0, depth, (ushort)(regionId | BorderFlag), srcReg);
			regionId++;
			PaintRegion(0, width, 0, TileBorderSize, (ushort)(regionId | BorderFlag), srcReg);
			regionId++;
			PaintRegion(0, width, depth - TileBorderSize, depth, (ushort)(regionId | BorderFlag), srcReg);
			regionId++;

			// MaxDistance is rounded up to an even number and lowered by 2 before each step: 7
			// becomes 8, so the first level is 6, then 4, 2 and 0.
			uint level = (Voxels.MaxDistance + 1u) & 0xFFFFFFFEu;

			while (level > 0u) {
				level = level >= 2u ? level - 2u : 0u;

				// Adopts the arrays that hold ExpandRegions' last result.
				if (ExpandRegions(expandIterations, level, srcReg, srcDist, dstReg, dstDist, stack) != srcReg) {
					ushort[] tmp = srcReg;
					srcReg = dstReg;
					dstReg = tmp;

					tmp = srcDist;
					srcDist = dstDist;
					dstDist = tmp;
				}

				// After growing, each walkable span still unassigned at this level seeds a new
				// region; the id advances only if the flood kept a span.
				int z = 0;

				while (z < cellCount) {
					for (int x = 0; x < Voxels.Width; x++) {
						HeightfieldColumn column = Voxels.Columns[z+x];

						for (int i = (int)column.Index, end = (int)(column.Index + column.Count); i < end; i++) {
							if (Voxels.Distances[i] < level || srcReg[i] != 0 || Voxels.Areas[i] == 0) {
								continue;
							}

							if (FloodRegion(x, z, i, level, regionId, srcReg, srcDist, stack)) {
								regionId++;
							}
						}
					}
					z += width;
				}
			}

			if (ExpandRegions(expandIterations*8, 0u, srcReg, srcDist, dstReg, dstDist, stack) != srcReg) {
				ushort[] tmp = srcReg;
				srcReg = dstReg;
				dstReg = tmp;

				tmp = srcDist;
				srcDist = dstDist;
				dstDist = tmp;
			}

			// One past the highest id handed out.
			Voxels.MaxRegions = regionId;

			// Small regions are cleared before the result is written to the spans.
			FilterSmallRegions(srcReg, MinRegionSize, Voxels.MaxRegions);

			for (int i = 0; i < Voxels.SpanCount; i++) {
				Voxels.Spans[i].Region = srcReg[i];
			}

			ListPool<int>.Release(stack);
		}

		/** Root of the set containing \a i, compressing the path on the way */
		private static int FindRoot (int[] sets, int i) {
			// A negative entry marks a root; other entries point to a parent, and each visited
			// entry is pointed straight at the root.
			if (sets[i] < 0) {
				return i;
			}
			return sets[i] = FindRoot(sets, sets[i]);
		}

		/** Joins the sets containing \a a and \a b, a negative root value is the negative size of its set */
		private static void Union (int[] sets, int a, int b) {
			// Roots hold minus the size of their set, so the root with the more negative value
			// belongs to the larger set and becomes the parent: -3 and -5 join under the second,
			// which becomes -8.
			a = FindRoot(sets, a);
			b = FindRoot(sets, b);

			if (a == b) {
				return;
			}

			if (sets[a] > sets[b]) {
				int tmp = a;
				a = b;
				b = tmp;
			}

			sets[a] += sets[b];
			sets[b] = a;
		}

		/** Removes regions which are too small or which don't reach a relevant graph surface */
		public void FilterSmallRegions (ushort[] regions, int minSize, int maxRegions) {
			Pathfinding.RelevantGraphSurface surface = Pathfinding.RelevantGraphSurface.Root;
			// Surfaces are checked only when at least one exists and the mode requires them; Root
			// and Next form a linked list.
			bool checkSurfaces = !object.ReferenceEquals(surface, null) && !(RelevantSurfaceMode == Pathfinding.RecastGraph.RelevantGraphSurfaceMode.DoNotRequire);

			if (!checkSurfaces && minSize <= 0) {
				return;
			}

			// counter is a union-find over region ids, with each id starting as its own root of
			// size -1.
			int[] counter = new int[maxRegions];

			// bits reuses TempDistances: bit 1 marks a set that touches a border region, and bit 2
			// marks one reached by a surface.
			ushort[] bits = Voxels.TempDistances;

			if (bits == null || bits.Length < maxRegions) {
				bits = Voxels.TempDistances = new ushort[maxRegions];
			}

			ArrayUtility.Fill<int>(counter, -1, 4);
			ArrayUtility.Fill<ushort>(bits, 0, maxRegions, 2);

			int nReg = counter.Length;
			int cellCount = Voxels.Width*Voxels.Depth;

			// Bit 2 is always accepted; in OnlyForCompletelyInsideTile mode bit 1 is accepted too,
			// so sets that touch the border need no surface.
			int requiredFlags = 2 | (RelevantSurfaceMode == Pathfinding.RecastGraph.RelevantGraphSurfaceMode.OnlyForCompletelyInsideTile ? 1 : 0);

			if (checkSurfaces) {
				while (!object.ReferenceEquals(surface, null)) {
					int cx, cz;
					WorldToCell(surface.Position, out cx, out cz);

					if (cx < 0 || cz < 0 || cx >= Voxels.Width || cz >= Voxels.Depth) {
						surface = surface.Next;
					} else {
						// The surface's height and maxRange converted to height cells; spans of
						// its column within that range mark their region. WorldToCell gives a row
						// number, so the column index multiplies it by Width.
						int y = (int)((surface.Position.y - Origin.y)/CellHeight);
						int range = (int)(surface.maxRange/CellHeight);

						HeightfieldColumn column = Voxels.Columns[cx + cz*Voxels.Width];

						for (int i = (int)column.Index; i < column.Index + column.Count; i++) {
							Span s = Voxels.Spans[i];

							if (System.Math.Abs(s.Y - y) <= range && regions[i] != 0) {
								bits[FindRoot(counter, regions[i] & ~BorderFlag)] |= 2;
							}
						}

						surface = surface.Next;
					}
				}
			}

			int z = 0;

			while (z < cellCount) {
				for (int x = 0; x < Voxels.Width; x++) {
					HeightfieldColumn column = Voxels.Columns[x+z];

					for (int i = (int)column.Index; i < column.Index + column.Count; i++) {
						Span s = Voxels.Spans[i];

						int region = regions[i];

						if ((region & ~BorderFlag) == 0) {
							continue;
						}

						// Ids at or above nReg are the ones carrying BorderFlag; they mark their
						// id with the flag removed.
						if (region >= nReg) {
							bits[FindRoot(counter, region & ~BorderFlag)] |= 1;
						} else {
							int root = FindRoot(counter, region);

							// Count the spans of the region
							counter[root]--;

							// Touching interior regions are joined into one set so that their
							// sizes add up; a neighbouring border region marks the set instead.
							for (int dir = 0; dir < 4; dir++) {
								if (s.GetConnection(dir) == NoConnection) {
									continue;
								}

								int nx = x + Voxels.DirectionX[dir];
								int nz = z + Voxels.DirectionZ[dir];
								int ni = (int)Voxels.Columns[nx+nz].Index + s.GetConnection(dir);

								int neighbourRegion = regions[ni];

								if (region != neighbourRegion && (neighbourRegion & ~BorderFlag) != 0) {
									if ((neighbourRegion & BorderFlag) != 0) {
										bits[root] |= 1;
									} else {
										Union(counter, root, neighbourRegion);
									}
								}
							}
						}
					}
				}
				z += Voxels.Width;
			}

			// Propagate the flags to the roots
			for (int i = 0; i < counter.Length; i++) {
				bits[FindRoot(counter, i)] |= bits[i];
			}

			for (int i = 0; i < counter.Length; i++) {
				int root = FindRoot(counter, i);

				// Regions touching the border are always kept
				if ((bits[root] & 1) != 0) {
					// A value of -minSize - 2 passes the keep test below; the surface test after
					// it can still set -1 and so remove the set.
					counter[root] = -minSize - 2;
				}

				if (checkSurfaces && (bits[root] & requiredFlags) == 0) {
					counter[root] = -1;
				}
			}

			for (int i = 0; i < Voxels.SpanCount; i++) {
				int region = regions[i];

				// Border ids are never removed.
				if (region >= nReg) {
					continue;
				}

				// A set keeps its regions when its value is below -minSize - 1. A lone region of c
				// spans holds -1 - c, so with minSize 100 a 100-span region is cleared and a
				// 101-span one is kept; each joined region adds another -1.
				if (counter[FindRoot(counter, region)] >= -minSize - 1) {
					regions[i] = 0;
				}
			}
		}

		#endregion
	}
}
