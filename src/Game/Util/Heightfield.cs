using System.Collections.Generic;

namespace Game.Util {
	/** Voxel heightfield of one tile, the working data of TileMeshBuilder.
	 * While rasterizing, each column of cells holds a linked list of solid spans (WorkSpans).
	 * BuildCompactHeightfield then turns the walkable ones into open spans (Spans), indexed by
	 * Columns, with links to the neighbouring spans.
	 */
	public class Heightfield {
		public readonly int Width;
		public readonly int Depth;

		/** Open spans, SpanCount of them are valid */
		public Span[] Spans;

		/** Area of each open span, 0 is unwalkable */
		public int[] Areas;

		/** Range of Spans for each cell, indexed by x + z*Width */
		public HeightfieldColumn[] Columns;

		/// <summary>
		/// Solid spans. Entry x + z*Width is the lowest span of that cell (Bottom == uint.MaxValue
		/// when the cell is empty); the spans above follow through Next, lowest first, -1 ending the
		/// list. The array is replaced when it grows.
		/// </summary>
		public WorkSpan[] WorkSpans;

		/** Scratch buffer shared by several building steps */
		public ushort[] TempDistances = new ushort[0];

		/** Distance of each open span to the nearest border, blurred */
		public ushort[] Distances;

		public int SpanCount;

		public ushort MaxDistance;

		public int MaxRegions;

		/// <summary>
		/// Offsets to the neighbouring cell in directions 0 (-x), 1 (+z), 2 (+x) and 3 (-z); z
		/// offsets are already multiplied by Width.
		/// </summary>
		public readonly int[] DirectionX;
		public readonly int[] DirectionZ;

		/** Number of WorkSpans entries in use, the first Width*Depth are the cells' lowest spans */
		private int workSpanCount;

		/** Entries freed by merging, reused before the array grows */
		private readonly List<int> freeWorkSpans = new List<int>();

		public Heightfield (int w, int d) {
			Width = w;
			Depth = d;

			int cellCount = w*d;
			Columns = new HeightfieldColumn[cellCount];
			WorkSpans = new WorkSpan[cellCount + cellCount/2 + 16];

			DirectionX = new int[] { -1, 0, 1, 0 };
			DirectionZ = new int[] { 0, w, 0, -w };

			Reset();
		}

		/** Empties every cell */
		public void Reset () {
			int cellCount = Width*Depth;

			for (int i = 0; i < cellCount; i++) {
				WorkSpans[i].Bottom = uint.MaxValue;
				WorkSpans[i].Top = 0u;
				WorkSpans[i].Next = -1;
				WorkSpans[i].Area = 0;
			}

			workSpanCount = cellCount;
			freeWorkSpans.Clear();
			SpanCount = 0;
		}

		/** Number of solid spans with a walkable area, the open spans BuildCompactHeightfield makes */
		public int CountSpans () {
			int count = 0;
			int cellCount = Width*Depth;

			for (int i = 0; i < cellCount; i++) {
				for (int s = i; s != -1 && WorkSpans[s].Bottom != uint.MaxValue; s = WorkSpans[s].Next) {
					if (WorkSpans[s].Area != 0) {
						count++;
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Adds the solid span [bottom, top] to a cell. Spans it overlaps or touches are merged into
		/// it. The merged span's area is that of the span whose top ends highest; when the two tops
		/// lie within climb voxels of each other the larger area wins, so a walkable surface is not
		/// lost to one just below it.
		/// </summary>
		public void AddSpan (int cell, uint bottom, uint top, int area, int climb) {
			if (WorkSpans[cell].Bottom == uint.MaxValue) {
				WorkSpans[cell].Bottom = bottom;
				WorkSpans[cell].Top = top;
				WorkSpans[cell].Area = area;
				WorkSpans[cell].Next = -1;
				return;
			}

			int prev = -1;
			int cur = cell;

			while (cur != -1) {
				if (WorkSpans[cur].Bottom > top) {
					break;
				}

				if (WorkSpans[cur].Top < bottom) {
					prev = cur;
					cur = WorkSpans[cur].Next;
					continue;
				}

				// Merge
				if (WorkSpans[cur].Bottom < bottom) {
					bottom = WorkSpans[cur].Bottom;
				}

				if (System.Math.Abs((int)WorkSpans[cur].Top - (int)top) <= climb) {
					area = System.Math.Max(area, WorkSpans[cur].Area);
				} else if (WorkSpans[cur].Top > top) {
					area = WorkSpans[cur].Area;
				}

				if (WorkSpans[cur].Top > top) {
					top = WorkSpans[cur].Top;
				}

				int next = WorkSpans[cur].Next;

				if (prev == -1) {
					// The lowest span stays at the cell's own entry, so the one above moves down
					// into it, and the same entry is tested again.
					if (next == -1) {
						WorkSpans[cur].Bottom = uint.MaxValue;
						WorkSpans[cur].Next = -1;
						break;
					}

					WorkSpans[cur] = WorkSpans[next];
					FreeWorkSpan(next);
				} else {
					WorkSpans[prev].Next = next;
					FreeWorkSpan(cur);
					cur = next;
				}
			}

			if (prev == -1) {
				if (WorkSpans[cell].Bottom != uint.MaxValue) {
					int moved = AllocateWorkSpan();
					WorkSpans[moved] = WorkSpans[cell];
					WorkSpans[cell].Next = moved;
				} else {
					WorkSpans[cell].Next = -1;
				}

				WorkSpans[cell].Bottom = bottom;
				WorkSpans[cell].Top = top;
				WorkSpans[cell].Area = area;
			} else {
				int added = AllocateWorkSpan();
				WorkSpans[added].Bottom = bottom;
				WorkSpans[added].Top = top;
				WorkSpans[added].Area = area;
				WorkSpans[added].Next = WorkSpans[prev].Next;
				WorkSpans[prev].Next = added;
			}
		}

		private int AllocateWorkSpan () {
			if (freeWorkSpans.Count > 0) {
				int index = freeWorkSpans[freeWorkSpans.Count-1];
				freeWorkSpans.RemoveAt(freeWorkSpans.Count-1);
				return index;
			}

			if (workSpanCount == WorkSpans.Length) {
				WorkSpan[] grown = new WorkSpan[WorkSpans.Length*2];
				System.Array.Copy(WorkSpans, grown, WorkSpans.Length);
				WorkSpans = grown;
			}

			return workSpanCount++;
		}

		private void FreeWorkSpan (int index) {
			WorkSpans[index].Next = -1;
			freeWorkSpans.Add(index);
		}
	}

	/** Where the open spans of one cell lie in Heightfield.Spans */
	public struct HeightfieldColumn {
		public uint Index;
		public uint Count;

		public HeightfieldColumn (uint index, uint count) {
			Index = index;
			Count = count;
		}
	}

	/** Open span: walkable floor at Y with Height voxels of free space above it */
	public struct Span {
		public ushort Y;
		public uint Height;
		public int Region;

		/// <summary>
		/// Six bits per direction: the neighbour span's index within its cell, 63 when there is
		/// none.
		/// </summary>
		public uint Connections;

		public Span (ushort y, uint h) {
			Y = y;
			Height = h;
			Region = 0;
			Connections = uint.MaxValue;
		}

		public int GetConnection (int dir) {
			return (int)((Connections >> (dir*6)) & 63u);
		}

		public void SetConnection (int dir, uint value) {
			int shift = dir*6;
			Connections = (Connections & ~(63u << shift)) | ((value & 63u) << shift);
		}
	}

	/** Solid span of a cell while rasterizing: voxels Bottom to Top, Next is the span above */
	public struct WorkSpan {
		public uint Bottom;
		public uint Top;
		public int Next;
		public int Area;
	}
}
