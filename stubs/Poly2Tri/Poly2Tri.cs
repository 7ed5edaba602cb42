// Poly2Tri stand-in (the triangulation library is not served by any registry): a polygon with
// holes is triangulated by bridging each hole into the outline and ear clipping the result.
using System;
using System.Collections.Generic;

namespace Poly2Tri
{
    /// <summary>
    /// Triangulates a polygon with holes into Polygon.Triangles by ear clipping. The outline is
    /// turned counter-clockwise and each hole clockwise. Each hole, rightmost first, is spliced
    /// into the outline at an outline vertex that the hole's rightmost point can see. The single
    /// resulting ring is then ear clipped. The triangles reuse the input point objects. Unlike
    /// Poly2Tri's constrained Delaunay sweep, the result is not a Delaunay triangulation, so
    /// triangles can be long and thin and their shapes and order differ from the library's.
    /// </summary>
    public class TriangulationPoint
    {
        public double X;
        public double Y;

        public TriangulationPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class PolygonPoint : TriangulationPoint
    {
        public PolygonPoint(double x, double y)
            : base(x, y)
        {
        }
    }

    /// <summary>The three corners of a triangle, counter-clockwise.</summary>
    public struct TrianglePoints
    {
        public TriangulationPoint _0;
        public TriangulationPoint _1;
        public TriangulationPoint _2;
    }

    public class Triangle
    {
        public TrianglePoints Points;

        public Triangle(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            Points._0 = a;
            Points._1 = b;
            Points._2 = c;
        }
    }

    public class Polygon
    {
        private readonly List<PolygonPoint> points;
        private readonly List<Polygon> holes = new List<Polygon>();
        private readonly List<Triangle> triangles = new List<Triangle>();

        public Polygon(IList<PolygonPoint> points)
        {
            this.points = new List<PolygonPoint>(points);
        }

        internal IList<PolygonPoint> Points { get { return points; } }

        internal IList<Polygon> Holes { get { return holes; } }

        /// <summary>Filled by P2T.Triangulate.</summary>
        public IList<Triangle> Triangles { get { return triangles; } }

        public void AddHole(Polygon hole)
        {
            holes.Add(hole);
        }

        internal void SetTriangles(List<Triangle> result)
        {
            triangles.Clear();
            triangles.AddRange(result);
        }
    }

    public static class P2T
    {
        /// <summary>
        /// Triangulates the polygon and its holes into polygon.Triangles. Throws when the outline
        /// has fewer than three points or when no ear can be cut (self-crossing input).
        /// </summary>
        public static void Triangulate(Polygon polygon)
        {
            if (polygon.Points.Count < 3)
            {
                throw new ArgumentException("A polygon needs at least three points.");
            }
            List<TriangulationPoint> ring = new List<TriangulationPoint>(polygon.Points);
            if (SignedArea(ring) < 0.0)
            {
                ring.Reverse();
            }

            List<List<TriangulationPoint>> holes = new List<List<TriangulationPoint>>();
            foreach (Polygon hole in polygon.Holes)
            {
                if (hole.Points.Count < 3)
                {
                    throw new ArgumentException("A hole needs at least three points.");
                }
                List<TriangulationPoint> holeRing = new List<TriangulationPoint>(hole.Points);
                // Holes run clockwise, so after bridging the outline stays counter-clockwise.
                if (SignedArea(holeRing) > 0.0)
                {
                    holeRing.Reverse();
                }
                holes.Add(holeRing);
            }
            // The hole reaching furthest right is bridged first, so later bridges cannot cross it.
            holes.Sort((a, b) => MaxX(b).CompareTo(MaxX(a)));
            foreach (List<TriangulationPoint> hole in holes)
            {
                BridgeHole(ring, hole);
            }

            polygon.SetTriangles(ClipEars(ring));
        }

        private static double SignedArea(List<TriangulationPoint> ring)
        {
            double area = 0.0;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                area += ring[j].X * ring[i].Y - ring[i].X * ring[j].Y;
            }
            return area * 0.5;
        }

        private static double MaxX(List<TriangulationPoint> ring)
        {
            double max = double.MinValue;
            foreach (TriangulationPoint p in ring)
            {
                max = Math.Max(max, p.X);
            }
            return max;
        }

        private static double Cross(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        private static bool SamePosition(TriangulationPoint a, TriangulationPoint b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        /// <summary>True when p is inside the counter-clockwise triangle abc or on its border.</summary>
        private static bool InTriangle(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c, TriangulationPoint p)
        {
            return Cross(a, b, p) >= 0.0 && Cross(b, c, p) >= 0.0 && Cross(c, a, p) >= 0.0;
        }

        /// <summary>
        /// Joins the hole to the outline by a two-way cut from the hole's rightmost vertex to an
        /// outline vertex it can see: a ray towards +x finds the nearest outline edge, and the
        /// edge's right end is taken unless a reflex vertex inside the triangle blocks the view.
        /// </summary>
        private static void BridgeHole(List<TriangulationPoint> ring, List<TriangulationPoint> hole)
        {
            int m = 0;
            for (int i = 1; i < hole.Count; i++)
            {
                if (hole[i].X > hole[m].X)
                {
                    m = i;
                }
            }
            TriangulationPoint mp = hole[m];

            int edge = -1;
            double hitX = double.MaxValue;
            for (int i = 0; i < ring.Count; i++)
            {
                TriangulationPoint a = ring[i];
                TriangulationPoint b = ring[(i + 1) % ring.Count];
                // Counter-clockwise, the interior lies left of the edge, so only edges running
                // upward face the ray from inside.
                if (a.Y > mp.Y || b.Y < mp.Y || a.Y == b.Y)
                {
                    continue;
                }
                double x = a.X + (mp.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y);
                if (x >= mp.X && x < hitX)
                {
                    hitX = x;
                    edge = i;
                }
            }
            if (edge < 0)
            {
                throw new InvalidOperationException("A hole lies outside its polygon.");
            }

            TriangulationPoint ea = ring[edge];
            TriangulationPoint eb = ring[(edge + 1) % ring.Count];
            int visible = ea.X > eb.X ? edge : (edge + 1) % ring.Count;
            if (ea.Y == mp.Y && ea.X == hitX)
            {
                visible = edge;
            }
            else if (eb.Y == mp.Y && eb.X == hitX)
            {
                visible = (edge + 1) % ring.Count;
            }
            else
            {
                TriangulationPoint hit = new TriangulationPoint(hitX, mp.Y);
                TriangulationPoint candidate = ring[visible];
                double bestAngle = double.MaxValue;
                double bestDistance = double.MaxValue;
                for (int i = 0; i < ring.Count; i++)
                {
                    if (i == visible)
                    {
                        continue;
                    }
                    TriangulationPoint p = ring[i];
                    TriangulationPoint prev = ring[(i + ring.Count - 1) % ring.Count];
                    TriangulationPoint next = ring[(i + 1) % ring.Count];
                    bool reflex = Cross(prev, p, next) <= 0.0;
                    if (!reflex || p.X < mp.X)
                    {
                        continue;
                    }
                    bool inside = candidate.Y >= mp.Y ? InTriangle(mp, hit, candidate, p) : InTriangle(mp, candidate, hit, p);
                    if (!inside)
                    {
                        continue;
                    }
                    double dx = p.X - mp.X;
                    double dy = p.Y - mp.Y;
                    double distance = dx * dx + dy * dy;
                    double angle = Math.Abs(Math.Atan2(dy, dx));
                    if (angle < bestAngle || (angle == bestAngle && distance < bestDistance))
                    {
                        bestAngle = angle;
                        bestDistance = distance;
                        visible = i;
                    }
                }
            }

            List<TriangulationPoint> spliced = new List<TriangulationPoint>(ring.Count + hole.Count + 2);
            for (int i = 0; i <= visible; i++)
            {
                spliced.Add(ring[i]);
            }
            for (int i = 0; i <= hole.Count; i++)
            {
                spliced.Add(hole[(m + i) % hole.Count]);
            }
            spliced.Add(ring[visible]);
            for (int i = visible + 1; i < ring.Count; i++)
            {
                spliced.Add(ring[i]);
            }
            ring.Clear();
            ring.AddRange(spliced);
        }

        /// <summary>
        /// Ear clipping of a counter-clockwise ring. Points sharing a position with an ear's corner
        /// (the two ends of a bridge) do not block it; a corner on a straight line is dropped
        /// without a triangle.
        /// </summary>
        private static List<Triangle> ClipEars(List<TriangulationPoint> ring)
        {
            List<Triangle> result = new List<Triangle>();
            List<TriangulationPoint> remaining = new List<TriangulationPoint>(ring);
            int stalled = 0;
            int i = 0;
            while (remaining.Count > 3)
            {
                if (stalled > remaining.Count)
                {
                    throw new InvalidOperationException("The polygon cannot be triangulated.");
                }
                int count = remaining.Count;
                i %= count;
                TriangulationPoint a = remaining[(i + count - 1) % count];
                TriangulationPoint b = remaining[i];
                TriangulationPoint c = remaining[(i + 1) % count];
                double cross = Cross(a, b, c);
                // A corner lying on a straight line between its neighbours is removed here and
                // ends up in no triangle, whereas the library's triangulation keeps every input
                // point as a corner of some triangle.
                if (cross == 0.0 && (SamePosition(a, b) || SamePosition(b, c) || (b.X - a.X) * (c.X - b.X) + (b.Y - a.Y) * (c.Y - b.Y) > 0.0))
                {
                    remaining.RemoveAt(i);
                    stalled = 0;
                    continue;
                }
                if (cross > 0.0 && IsEar(remaining, i, a, b, c))
                {
                    result.Add(new Triangle(a, b, c));
                    remaining.RemoveAt(i);
                    stalled = 0;
                    continue;
                }
                i++;
                stalled++;
            }
            if (remaining.Count == 3 && Cross(remaining[0], remaining[1], remaining[2]) > 0.0)
            {
                result.Add(new Triangle(remaining[0], remaining[1], remaining[2]));
            }
            return result;
        }

        private static bool IsEar(List<TriangulationPoint> ring, int index, TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            int count = ring.Count;
            for (int k = 0; k < count; k++)
            {
                if (k == index || k == (index + count - 1) % count || k == (index + 1) % count)
                {
                    continue;
                }
                TriangulationPoint p = ring[k];
                if (SamePosition(p, a) || SamePosition(p, b) || SamePosition(p, c))
                {
                    continue;
                }
                if (InTriangle(a, b, c, p))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
