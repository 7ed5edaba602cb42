/*
 * Static helpers for a palette and bit-coded colors, triangle areas in the XZ plane, min/max of
 * three or four values, real-time debug timers and polygon clipping. The clipping methods use the
 * Sutherland–Hodgman step against one plane and share static distance buffers of 21 entries, so
 * each call overwrites the previous call's distances and handles at most 21 input vertices.
 * StartTimer pairs with LogElapsed; ResumeTimer pairs with LogAccumulated.
 */
using Game.Core;
using Localization;
using Pathfinding;
using UnityEngine;
namespace Game.Util
{
	public class Geometry
	{
		public static UnityEngine.Color[] Palette = new UnityEngine.Color[]
			{
				UnityEngine.Color.green,
				UnityEngine.Color.blue,
				UnityEngine.Color.red,
				UnityEngine.Color.yellow,
				UnityEngine.Color.cyan,
				UnityEngine.Color.white,
				UnityEngine.Color.black
			};

		/// <summary>
		/// Wraps any index into the seven-entry palette by repeated subtraction or addition: 9
		/// becomes 2 (red) and -1 becomes 6 (black).
		/// </summary>
		public static UnityEngine.Color PaletteColor(int index)
		{
			while (index >= Palette.Length)
			{
				index -= Palette.Length;
			}
			while (index < 0)
			{
				index += Palette.Length;
			}
			return Palette[index];
		}

		/// <summary>
		/// Shift binds tighter than &amp;, so this masks with 1 &lt;&lt; bit and yields 0 or 1 for
		/// low bits; value 10, bit 3 gives (10 &amp; 8) &gt;&gt; 3 = 1.
		/// </summary>
		public static int GetBit(int value, int bit)
		{
			return (value & 1 << bit) >> bit;
		}

		/// <summary>
		/// Each channel takes two of the low six bits as a value 0..3, adds 1 and scales by 0.25,
		/// giving 0.25..1.0. For bits 6 (bits 1 and 2 set), red and green are 0.5 and blue is 0.25.
		/// </summary>
		public static UnityEngine.Color ColorFromBits(int bits, float alpha)
		{
			int red = GetBit(bits, 1) + GetBit(bits, 3) * 2 + 1;
			int green = GetBit(bits, 2) + GetBit(bits, 4) * 2 + 1;
			int blue = GetBit(bits, 0) + GetBit(bits, 5) * 2 + 1;
			return new UnityEngine.Color(red * 0.25f, green * 0.25f, blue * 0.25f, alpha);
		}

		/// <summary>
		/// Ignores y and returns twice the XZ triangle area: a=(0,0,0), b=(1,0,0), c=(0,0,1) gives
		/// 1 for an area of 0.5.
		/// </summary>
		public static float TriangleArea(UnityEngine.Vector3 a, UnityEngine.Vector3 b, UnityEngine.Vector3 c)
		{
			return UnityEngine.Mathf.Abs(a.x * b.z + b.x * c.z + c.x * a.z - a.x * c.z - c.x * b.z - b.x * a.z);
		}

		/// <summary>
		/// Same magnitude as TriangleArea, with the sign showing winding; the example triangle
		/// there gives +1 and swapping b and c gives -1.
		/// </summary>
		public static float SignedTriangleArea(UnityEngine.Vector3 a, UnityEngine.Vector3 b, UnityEngine.Vector3 c)
		{
			return (b.x - a.x) * (c.z - a.z) - (c.x - a.x) * (b.z - a.z);
		}

		public static float MinOf(float a, float b, float c)
		{
			a = ((a < b) ? a : b);
			return (a < c) ? a : c;
		}

		public static float MaxOf(float a, float b, float c)
		{
			a = ((a > b) ? a : b);
			return (a > c) ? a : c;
		}

		public static int MaxOf(int a, int b, int c, int d)
		{
			a = ((a > b) ? a : b);
			a = ((a > c) ? a : c);
			return (a > d) ? a : d;
		}

		public static int MinOf(int a, int b, int c, int d)
		{
			a = ((a < b) ? a : b);
			a = ((a < c) ? a : c);
			return (a < d) ? a : d;
		}

		public static float MaxOf(float a, float b, float c, float d)
		{
			a = ((a > b) ? a : b);
			a = ((a > c) ? a : c);
			return (a > d) ? a : d;
		}

		public static float MinOf(float a, float b, float c, float d)
		{
			a = ((a < b) ? a : b);
			a = ((a < c) ? a : c);
			return (a < d) ? a : d;
		}

		/// <summary>
		/// Set by StartTimer and read by LogElapsed.
		/// </summary>
		public static float StartTime;

		/// <summary>
		/// LastMark and ElapsedTime belong to the ResumeTimer/LogAccumulated pair.
		/// </summary>
		public static float LastMark;

		public static float ElapsedTime;

		/// <summary>
		/// Converts seconds to milliseconds and formats them with a format string taken from
		/// StringTable.
		/// </summary>
		public static string FormatMillis(float seconds)
		{
			return (seconds * 1000f).ToString(StringTable.hyz());
		}

		public static void StartTimer()
		{
			StartTime = GameTimer.GetRealTime();
		}

		/// <summary>
		/// Logs time since the last StartTimer without resetting it, so repeated calls report
		/// growing totals.
		/// </summary>
		public static void LogElapsed(string label)
		{
			UnityEngine.Debug.Log(label + StringTable.jay() + FormatMillis(GameTimer.GetRealTime() - StartTime) + StringTable.jaz());
		}

		/// <summary>
		/// Sets the mark so only time after this call is added by the next LogAccumulated.
		/// </summary>
		public static void ResumeTimer(bool reset)
		{
			if (reset)
			{
				ElapsedTime = 0f;
			}
			LastMark = GameTimer.GetRealTime();
		}

		/// <summary>
		/// The mark is taken again after logging, so time spent in Debug.Log is excluded from the
		/// next interval.
		/// </summary>
		public static void LogAccumulated(string label, bool print)
		{
			ElapsedTime += GameTimer.GetRealTime() - LastMark;
			if (print)
			{
				UnityEngine.Debug.Log(label + StringTable.jay() + FormatMillis(ElapsedTime) + StringTable.jaz());
			}
			LastMark = GameTimer.GetRealTime();
		}

		/// <summary>
		/// Writes the three components to buffer[offset..offset+2].
		/// </summary>
		public static void WriteVector(float[] buffer, int offset, UnityEngine.Vector3 vector)
		{
			buffer[offset] = vector.x;
			buffer[offset + 1] = vector.y;
			buffer[offset + 2] = vector.z;
		}

		/// <summary>
		/// Keeps the part of a polygon, stored as x,y,z triples, where normalX*x + normalZ*z +
		/// offset &gt;= 0. Each edge from previous to current emits a crossing point and/or the
		/// current vertex; previous starts at the last vertex to close the loop. A zero vertexCount
		/// returns 0. Result should be a separate array, since writes can run ahead of reads.
		/// </summary>
		public static int ClipPolygonByPlane(float[] vertices, int vertexCount, float[] result, float normalX, float normalZ, float offset)
		{
			float[] distances = planeDistances;
			for (int i = 0; i < vertexCount; i++)
			{
				distances[i] = normalX * vertices[i * 3] + normalZ * vertices[i * 3 + 2] + offset;
			}
			int count = 0;
			int current = 0;
			int previous = vertexCount - 1;
			while (current < vertexCount)
			{
				// Points on the plane count as inside; because the signs differ when t is
				// computed, its denominator is not zero.
				bool previousInside = distances[previous] >= 0f;
				bool currentInside = distances[current] >= 0f;
				if (previousInside != currentInside)
				{
					// With previous distance 2 and current distance -1, t is 2/3, two-thirds of
					// the way from previous to current.
					float t = distances[previous] / (distances[previous] - distances[current]);
					result[count * 3] = vertices[previous * 3] + (vertices[current * 3] - vertices[previous * 3]) * t;
					result[count * 3 + 1] = vertices[previous * 3 + 1] + (vertices[current * 3 + 1] - vertices[previous * 3 + 1]) * t;
					result[count * 3 + 2] = vertices[previous * 3 + 2] + (vertices[current * 3 + 2] - vertices[previous * 3 + 2]) * t;
					count++;
				}
				if (currentInside)
				{
					result[count * 3] = vertices[current * 3];
					result[count * 3 + 1] = vertices[current * 3 + 1];
					result[count * 3 + 2] = vertices[current * 3 + 2];
					count++;
				}
				previous = current;
				current++;
			}
			return count;
		}

		/// <summary>
		/// Shared by the float clipping methods; vertexCount above 21 runs past its end.
		/// </summary>
		private static float[] planeDistances = new float[21];

		/// <summary>
		/// Same clipping, with distance taken from a single coordinate (axis 0, 1 or 2): scale -1,
		/// offset 5, axis 0 keeps points with x &lt;= 5.
		/// </summary>
		public static int ClipPolygonByAxis(float[] vertices, int vertexCount, float[] result, float scale, float offset, int axis)
		{
			float[] distances = planeDistances;
			for (int i = 0; i < vertexCount; i++)
			{
				distances[i] = scale * vertices[i * 3 + axis] + offset;
			}
			int count = 0;
			int current = 0;
			int previous = vertexCount - 1;
			while (current < vertexCount)
			{
				bool previousInside = distances[previous] >= 0f;
				bool currentInside = distances[current] >= 0f;
				if (previousInside != currentInside)
				{
					int resultIndex = count * 3;
					int currentIndex = current * 3;
					int previousIndex = previous * 3;
					float t = distances[previous] / (distances[previous] - distances[current]);
					result[resultIndex] = vertices[previousIndex] + (vertices[currentIndex] - vertices[previousIndex]) * t;
					result[resultIndex + 1] = vertices[previousIndex + 1] + (vertices[currentIndex + 1] - vertices[previousIndex + 1]) * t;
					result[resultIndex + 2] = vertices[previousIndex + 2] + (vertices[currentIndex + 2] - vertices[previousIndex + 2]) * t;
					count++;
				}
				if (currentInside)
				{
					int resultIndex = count * 3;
					int currentIndex = current * 3;
					result[resultIndex] = vertices[currentIndex];
					result[resultIndex + 1] = vertices[currentIndex + 1];
					result[resultIndex + 2] = vertices[currentIndex + 2];
					count++;
				}
				previous = current;
				current++;
			}
			return count;
		}

		/// <summary>
		/// Clips like ClipPolygonByAxis but writes only the y slot of each result vertex; the x and
		/// z slots keep whatever they held.
		/// </summary>
		public static int ClipPolygonByAxisY(float[] vertices, int vertexCount, float[] result, float scale, float offset, int axis)
		{
			float[] distances = planeDistances;
			for (int i = 0; i < vertexCount; i++)
			{
				distances[i] = scale * vertices[i * 3 + axis] + offset;
			}
			int count = 0;
			int current = 0;
			int previous = vertexCount - 1;
			while (current < vertexCount)
			{
				bool previousInside = distances[previous] >= 0f;
				bool currentInside = distances[current] >= 0f;
				if (previousInside != currentInside)
				{
					result[count * 3 + 1] = vertices[previous * 3 + 1] + (vertices[current * 3 + 1] - vertices[previous * 3 + 1]) * (distances[previous] / (distances[previous] - distances[current]));
					count++;
				}
				if (currentInside)
				{
					result[count * 3 + 1] = vertices[current * 3 + 1];
					count++;
				}
				previous = current;
				current++;
			}
			return count;
		}

		/// <summary>
		/// Vector3 form of the axis clip, reading the coordinate through the Vector3 indexer.
		/// </summary>
		public static int ClipVector3Polygon(UnityEngine.Vector3[] vertices, int vertexCount, UnityEngine.Vector3[] result, float scale, float offset, int axis)
		{
			float[] distances = planeDistances;
			for (int i = 0; i < vertexCount; i++)
			{
				distances[i] = scale * vertices[i][axis] + offset;
			}
			int count = 0;
			int current = 0;
			int previous = vertexCount - 1;
			while (current < vertexCount)
			{
				bool previousInside = distances[previous] >= 0f;
				bool currentInside = distances[current] >= 0f;
				if (previousInside != currentInside)
				{
					float t = distances[previous] / (distances[previous] - distances[current]);
					result[count] = vertices[previous] + (vertices[current] - vertices[previous]) * t;
					count++;
				}
				if (currentInside)
				{
					result[count] = vertices[current];
					count++;
				}
				previous = current;
				current++;
			}
			return count;
		}

		private static int[] intPlaneDistances = new int[21];

		/// <summary>
		/// Integer form of the axis clip; scale times a coordinate plus offset must fit in an int.
		/// The crossing fraction is computed in double and applied through Int3 arithmetic.
		/// </summary>
		public static int ClipInt3Polygon(Int3[] vertices, int vertexCount, Int3[] result, int scale, int offset, int axis)
		{
			int[] distances = intPlaneDistances;
			for (int i = 0; i < vertexCount; i++)
			{
				distances[i] = scale * vertices[i][axis] + offset;
			}
			int count = 0;
			int current = 0;
			int previous = vertexCount - 1;
			while (current < vertexCount)
			{
				bool previousInside = distances[previous] >= 0;
				bool currentInside = distances[current] >= 0;
				if (previousInside != currentInside)
				{
					double t = distances[previous] / (double)(distances[previous] - distances[current]);
					result[count] = vertices[previous] + (vertices[current] - vertices[previous]) * t;
					count++;
				}
				if (currentInside)
				{
					result[count] = vertices[current];
					count++;
				}
				previous = current;
				current++;
			}
			return count;
		}

		/// <summary>
		/// Moves along start + direction*t to x = planeX, clamping t to 0..1 so the result stays on
		/// the segment. Start.x 0, direction.x 4, planeX 2 gives t 0.5; planeX 10 clamps to the end
		/// point and still returns true. Only a zero direction.x returns false.
		/// </summary>
		public static bool IntersectXPlane(out UnityEngine.Vector3 intersection, UnityEngine.Vector3 start, UnityEngine.Vector3 direction, float planeX)
		{
			float denominator = direction.x;
			if (denominator == 0f)
			{
				intersection = UnityEngine.Vector3.zero;
				return false;
			}
			float distance = planeX - start.x;
			float t = distance / denominator;
			t = UnityEngine.Mathf.Clamp01(t);
			intersection = start + direction * t;
			return true;
		}

		public static bool IntersectZPlane(out UnityEngine.Vector3 intersection, UnityEngine.Vector3 start, UnityEngine.Vector3 direction, float planeZ)
		{
			// Both the sign of the distance and the sign of the denominator are flipped, so t
			// equals (planeZ - start.z) / direction.z.
			float denominator = -direction.z;
			if (denominator == 0f)
			{
				intersection = UnityEngine.Vector3.zero;
				return false;
			}
			float distance = start.z - planeZ;
			float t = distance / denominator;
			t = UnityEngine.Mathf.Clamp01(t);
			intersection = start + direction * t;
			return true;
		}
	}
}
