using System.Collections.Generic;
using UnityEngine;

namespace Game.Util
{
    /// <summary>
    /// Convex hull of points in the plane (monotone chain).
    /// </summary>
    public static class ConvexHull
    {
        /// <summary>
        /// Returns the hull's corners counter-clockwise, starting from the point with the lowest
        /// x (lowest y among equals). Points on a hull edge and duplicates are left out; fewer than
        /// three points come back as they are.
        /// </summary>
        public static Vector2[] compute(Vector2[] points)
        {
            if (points.Length < 3)
            {
                return (Vector2[])points.Clone();
            }

            var sorted = (Vector2[])points.Clone();
            System.Array.Sort(sorted, (a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));

            var hull = new List<Vector2>(sorted.Length + 1);
            // Lower chain left to right, then upper chain right to left.
            for (var i = 0; i < sorted.Length; i++)
            {
                while (hull.Count >= 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], sorted[i]) <= 0f)
                {
                    hull.RemoveAt(hull.Count - 1);
                }
                hull.Add(sorted[i]);
            }
            var lowerCount = hull.Count + 1;
            for (var i = sorted.Length - 2; i >= 0; i--)
            {
                while (hull.Count >= lowerCount && Cross(hull[hull.Count - 2], hull[hull.Count - 1], sorted[i]) <= 0f)
                {
                    hull.RemoveAt(hull.Count - 1);
                }
                hull.Add(sorted[i]);
            }
            // The last point is the first one again.
            hull.RemoveAt(hull.Count - 1);
            return hull.ToArray();
        }

        private static float Cross(Vector2 o, Vector2 a, Vector2 b)
        {
            return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
        }
    }
}
