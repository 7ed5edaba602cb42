/*
 * Provides a plane type and a 2D polygon type for geometry work. Plane3D keeps a unit normal and a
 * distance from the world origin, classifies points against the plane with a small tolerance,
 * intersects segments with it, and can be re-expressed in a Transform's local space. Polygon2D
 * wraps a vertex array, caches its signed area and bounding box when constructed, and answers
 * point-in-polygon queries. It triangulates by ear clipping when no holes were added and through
 * Poly2Tri when holes exist. The Poly2Tri path rewrites Points, so its indices only make sense
 * against Points read after the call.
 */
using System.Collections.Generic;
using Poly2Tri;
using UnityEngine;

namespace Game.Util
{
    public class Plane3D
    {
        /// <summary>
        /// Tolerance for SideOf, IsInFront, PushOffPlane and the segment range test; points closer
        /// to the plane than this count as lying on it.
        /// </summary>
        private const float Epsilon = 0.0001f;

        /// <summary>
        /// Together with Distance this defines the plane as Dot(Normal, p) == Distance; every
        /// constructor normalises it, so Distance is a signed distance from the world origin.
        /// </summary>
        public Vector3 Normal;
        public float Distance;
        /// <summary>
        /// A point on the plane, used by TransformBy and ToMatrix; Flip leaves it alone because
        /// negating both Normal and Distance still passes through it.
        /// </summary>
        private Vector3 origin;

        public Plane3D(Vector3 a, Vector3 b, Vector3 c)
        {
            // The normal follows the order a, b, c, so swapping b and c reverses it and swaps
            // which side counts as Front.
            Normal = Vector3.Cross(b - a, c - a).normalized;
            Distance = Vector3.Dot(Normal, a);
            SetOrigin(a);
        }

        public Plane3D(Vector3 _normal, Vector3 _point)
        {
            Normal = _normal.normalized;
            Distance = Vector3.Dot(Normal, _point);
            SetOrigin(_point);
        }

        /// <summary>
        /// Copies the normal, distance and origin, so later Flip or TransformBy calls on either
        /// plane do not affect the other.
        /// </summary>
        public Plane3D(Plane3D plane)
        {
            Normal = plane.Normal;
            Distance = plane.Distance;
            SetOrigin(plane.GetOrigin());
        }
        public Vector3 GetOrigin()
        {
            return origin;
        }

        private void SetOrigin(Vector3 point)
        {
            origin = point;
        }

        public PlaneSide SideOf(Vector3 point)
        {
            // Signed distance of the point from the plane, for example Normal (0,1,0), Distance 2
            // and a point at y = 5 give 3, which is Front.
            var dist = Vector3.Dot(point, Normal) - Distance;
            return dist < -Epsilon ? PlaneSide.Back : (dist > Epsilon ? PlaneSide.Front : PlaneSide.On);
        }

        public bool IsInFront(Vector3 point)
        {
            // Same test as SideOf returning Front, without building the enum.
            return (Vector3.Dot(point, Normal) - Distance) > Epsilon;
        }

        public void Flip()
        {
            Normal = -Normal;
            Distance = -Distance;
        }

        public bool PushOffPlane(ref Vector3 point)
        {
            // Signed distance of the point from the plane, written out per component.
            var pn = point.x * Normal.x + point.y * Normal.y + point.z * Normal.z - Distance;

            var normalMul = 1f;
            var absDist = pn;
            // The push keeps the point on the side it already lies on; a point exactly on the
            // plane (pn == 0) is pushed to the front.
            if (pn < 0)
            {
                normalMul = -1;
                absDist = -pn;
            }
            // Points within 0.0011 are moved 0.001 along the normal, for example pn = 0.0005
            // becomes 0.0015 and pn = -0.0005 becomes -0.0015, so they leave the Epsilon band.
            if (absDist < 0.0011f)
            {
                point.x += Normal.x * 0.001f * normalMul;
                point.y += Normal.y * 0.001f * normalMul;
                point.z += Normal.z * 0.001f * normalMul;
                pn = point.x * Normal.x + point.y * Normal.y + point.z * Normal.z - Distance;
            }

            // True only when the point, after any push, lies in front of the plane.
            return pn > Epsilon;
        }

        public bool IntersectSegmentAt(Vector3 p0, Vector3 p1, out float t, ref Vector3 point)
        {
            var dx = p1.x - p0.x;
            var dy = p1.y - p0.y;
            var dz = p1.z - p0.z;
            var wut = Normal.x * p0.x + Normal.y * p0.y + Normal.z * p0.z;

            var parZ = Normal.x * dx + Normal.y * dy + Normal.z * dz;
            // Parameter along p0 to p1 where the line meets the plane; a segment parallel to the
            // plane gives parZ = 0 and a non-finite t, which fails the range test below.
            t = (Distance - wut) / (parZ);

            // The tolerance accepts hits slightly before p0 or past p1, so an endpoint lying on
            // the plane still counts.
            if (t >= -Epsilon && t <= (1.0f + Epsilon))
            {
                point.x = p0.x + t * dx;
                point.y = p0.y + t * dy;
                point.z = p0.z + t * dz;
                return true;
            }

            point = Vector3.zero;
            return false;
        }

        public void TransformBy(Transform worldTransform)
        {
            // InverseTransformDirection ignores position and scale, so a unit normal stays unit
            // length under a rotation.
            var direction = worldTransform.InverseTransformDirection(Normal);
            var fooPoint = worldTransform.InverseTransformPoint(GetOrigin());
            Normal = direction;
            // Distance is rebuilt from the origin moved into the same local space, so Normal and
            // Distance describe the same plane there.
            Distance = Vector3.Dot(direction, fooPoint);
        }

        /// <summary>
        /// not good to use for mesh calculations, as it has to have same coordinate system as mesh
        /// </summary>
        /// <returns></returns>
        public Matrix4x4 ToMatrix()
        {
            var matrix = new Matrix4x4();
            // The matrix's forward axis points along Normal, and its translation is the stored
            // origin.
            var rot = Quaternion.LookRotation(Normal);
            matrix.SetTRS(GetOrigin(), rot, Vector3.one);
            return matrix;
        }

        /// <summary>
        /// Spanning is Front | Back, for combining the sides of several points; SideOf itself only
        /// returns On, Front or Back.
        /// </summary>
        [System.Flags]
        public enum PlaneSide
        {
            On = 0,
            Front = 1,
            Back = 2,
            Spanning = 3,
        }
    }

    public class Polygon2D
    {
        public Vector2[] Points;
        /// <summary>
        /// Signed area fixed at construction: positive for counter-clockwise points in y-up axes,
        /// negative for clockwise. Triangulate does not update it.
        /// </summary>
        public readonly float Area;
        /// <summary>
        /// Bounding box of Points, filled by ComputeSignedArea and refilled by the Poly2Tri branch
        /// of Triangulate.
        /// </summary>
        public Vector2 Min;
        public Vector2 Max;
        private readonly List<Polygon2D> holes;

        public Polygon2D(Vector2[] points)
        {
            Points = points;
            Area = ComputeSignedArea();
            holes = new List<Polygon2D>();
        }

        /// <summary>
        /// Shoelace formula that also refreshes Min and Max. For the square (0,0),(1,0),(1,1),(0,1)
        /// the cross terms sum to 2, giving an area of 1.
        /// </summary>
        public float ComputeSignedArea()
        {
            Min.x = float.MaxValue;
            Min.y = float.MaxValue;
            Max.x = float.MinValue;
            Max.y = float.MinValue;

            var count = Points.Length;
            var area = 0.0f;
            // prev starts at the last point, so the closing edge from the last point back to the
            // first is included.
            for (int prev = count - 1, cur = 0; cur < count; prev = cur++)
            {
                var p0 = Points[prev];
                var p1 = Points[cur];
                area += p0.x * p1.y - p1.x * p0.y;

                if (p0.x < Min.x) Min.x = p0.x;
                if (p0.y < Min.y) Min.y = p0.y;
                if (p0.x > Max.x) Max.x = p0.x;
                if (p0.y > Max.y) Max.y = p0.y;
            }
            return area * 0.5f;
        }

        /// <summary>
        /// Crossing-number test that uses only x and y of the point; each edge that crosses the
        /// horizontal line through the point toggles inside.
        /// </summary>
        public bool Contains(Vector3 point)
        {
            var count = Points.Length;
            var prev = Points[count - 1];
            var prevAbove = prev.y >= point.y;
            var inside = false;

            for (var i = 0; i < count; i++)
            {
                var cur = Points[i];
                var curAbove = cur.y >= point.y;
                // An edge counts when its ends lie on opposite sides of the point's y and the
                // point lies on the matching side of the edge, so the toggle fires only for
                // crossings to one side of the point.
                if (prevAbove != curAbove &&
                    ((cur.y - point.y) * (prev.x - cur.x) >= (cur.x - point.x) * (prev.y - cur.y)) == curAbove)
                {
                    inside = !inside;
                }
                prevAbove = curAbove;
                prev = cur;
            }
            return inside;
        }

        public bool ContainsPolygon(Polygon2D polygon)
        {
            // Compares signed areas, so both polygons need the same winding, and only the other
            // polygon's first vertex is tested for containment.
            if (Area > polygon.Area)
            {
                return Contains(polygon.Points[0]);
            }
            return false;
        }

        public void AddHole(Polygon2D hole)
        {
            holes.Add(hole);
        }

        public List<int> Triangulate()
        {
            // The ear-clipping path works on Points directly; any hole switches to Poly2Tri.
            if (holes.Count == 0)
            {
                // ear clipping for a simple polygon
                var indices = new List<int>(Points.Length);
                var pointCount = Points.Length;
                // Fewer than three points form no triangle, so an empty list is returned.
                if (pointCount < 3)
                {
                    return indices;
                }

                var order = new int[pointCount];
                // order lists the vertices counter-clockwise, reversing them for clockwise or
                // zero-area input, so the ear test can require a positive cross product.
                if (Area > 0)
                {
                    for (var i = 0; i < pointCount; i++) order[i] = i;
                }
                else
                {
                    for (var i = 0; i < pointCount; i++) order[i] = pointCount - 1 - i;
                }

                var remaining = pointCount;
                // Budget of failed ear tests before giving up, reset after every clipped ear.
                var attempts = 2 * remaining;
                var mid = remaining - 1;
                while (remaining > 2)
                {
                    // When no ear is found within the budget, the triangles clipped so far are
                    // returned, in their unreversed order.
                    if (attempts-- <= 0)
                    {
                        return indices;
                    }

                    // Advances the window cyclically over the remaining positions; the first pass
                    // with five points tests positions (4, 0, 1).
                    var prev = mid;
                    if (remaining <= prev) prev = 0;
                    mid = prev + 1;
                    if (remaining <= mid) mid = 0;
                    var next = mid + 1;
                    if (remaining <= next) next = 0;

                    if (IsEar(prev, mid, next, remaining, order))
                    {
                        indices.Add(order[prev]);
                        indices.Add(order[mid]);
                        indices.Add(order[next]);

                        // Removes mid from order by shifting later entries down one place.
                        for (int dst = mid, src = mid + 1; src < remaining; dst++, src++)
                        {
                            order[dst] = order[src];
                        }
                        remaining--;
                        attempts = 2 * remaining;
                    }
                }

                // Reversing the whole list also reverses each triple, so every triangle comes out
                // with the opposite winding to how it was clipped.
                indices.Reverse();
                return indices;
            }

            var outline = new List<PolygonPoint>(Points.Length);
            foreach (var point in Points)
            {
                outline.Add(new PolygonPoint(point.x, point.y));
            }

            // Poly2Tri builds its own copy of the outline and holes from the PolygonPoint lists.
            var polygon = new Poly2Tri.Polygon(outline);
            foreach (var hole in holes)
            {
                var holePoints = new List<PolygonPoint>(hole.Points.Length);
                foreach (var point in hole.Points)
                {
                    holePoints.Add(new PolygonPoint(point.x, point.y));
                }
                polygon.AddHole(new Poly2Tri.Polygon(holePoints));
            }

            try
            {
                P2T.Triangulate(polygon);
            }
            catch (System.Exception)
            {
                // Any exception from Poly2Tri makes this method return null instead of an index
                // list.
                return null;
            }

            var triangleCount = polygon.Triangles.Count;
            var result = new List<int>(triangleCount * 3);
            // Points becomes a flat list of triangle corners, three per triangle with none shared,
            // and result just counts 0, 1, 2 and so on over it.
            Points = new Vector2[triangleCount * 3];
            var index = 0;

            Min.x = float.MaxValue;
            Min.y = float.MaxValue;
            Max.x = float.MinValue;
            Max.y = float.MinValue;

            for (var t = 0; t < triangleCount; t++)
            {
                result.Add(index);
                result.Add(index + 1);
                result.Add(index + 2);

                var triangle = polygon.Triangles[t];
                // Corners are written in reverse order, which reverses each triangle's winding
                // from Poly2Tri's order.
                Points[index + 2] = new Vector2((float)triangle.Points._0.X, (float)triangle.Points._0.Y);
                Points[index + 1] = new Vector2((float)triangle.Points._1.X, (float)triangle.Points._1.Y);
                Points[index] = new Vector2((float)triangle.Points._2.X, (float)triangle.Points._2.Y);

                for (var k = 0; k < 3; k++)
                {
                    var point = Points[index + k];
                    if (point.x < Min.x) Min.x = point.x;
                    if (point.y < Min.y) Min.y = point.y;
                    if (point.x > Max.x) Max.x = point.x;
                    if (point.y > Max.y) Max.y = point.y;
                }

                index += 3;
            }

            return result;
        }

        /// <summary>
        /// Accepts a corner only if it turns counter-clockwise and no other remaining vertex lies
        /// inside or on the candidate triangle.
        /// </summary>
        private bool IsEar(int prev, int mid, int next, int remaining, int[] order)
        {
            var a = Points[order[prev]];
            var b = Points[order[mid]];
            var c = Points[order[next]];

            // Rejects reflex and collinear corners, where the cross product is not above
            // Mathf.Epsilon.
            if (Mathf.Epsilon > (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x))
            {
                return false;
            }

            // Loops over positions in order, so points already clipped away are ignored.
            for (var i = 0; i < remaining; i++)
            {
                if (i == prev || i == mid || i == next)
                {
                    continue;
                }

                if (InsideTriangle(a, b, c, Points[order[i]]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Takes the cross product of each edge with the vector from its start to p; for a
        /// counter-clockwise triangle all three are non-negative when p is inside.
        /// </summary>
        private bool InsideTriangle(Vector2 a, Vector2 b, Vector2 c, Vector2 p)
        {
            var abx = c.x - b.x;
            var aby = c.y - b.y;
            var bcx = a.x - c.x;
            var bcy = a.y - c.y;
            var cax = b.x - a.x;
            var cay = b.y - a.y;

            var apx = p.x - a.x;
            var apy = p.y - a.y;
            var bpx = p.x - b.x;
            var bpy = p.y - b.y;
            var cpx = p.x - c.x;
            var cpy = p.y - c.y;

            var crossB = abx * bpy - aby * bpx;
            var crossA = cax * apy - cay * apx;
            var crossC = bcx * cpy - bcy * cpx;

            // Uses >= so points on an edge or vertex count as inside, which blocks ears that touch
            // another vertex.
            return crossB >= 0f && crossC >= 0f && crossA >= 0f;
        }
    }
}
