using System.Collections.Generic;
using System.Linq;
using Game.Util;
using UnityEngine;
using Xunit;

public class PolygonTests
{
    static float SignedArea(Vector2 a, Vector2 b, Vector2 c)
    {
        return ((b.x - a.x) * (c.y - a.y) - (c.x - a.x) * (b.y - a.y)) / 2;
    }

    static Vector2 V(float x, float y) { return new Vector2(x, y); }

    // Sum of the triangles' signed areas; every triangle is clockwise (negative) as Unity's front.
    static float TriangleArea(Vector2[] pts, List<int> idx)
    {
        float sum = 0;
        for (int t = 0; t < idx.Count; t += 3)
        {
            float a = SignedArea(pts[idx[t]], pts[idx[t + 1]], pts[idx[t + 2]]);
            Assert.True(a < 0, "triangle " + t / 3 + " is not clockwise");
            sum -= a;
        }
        return sum;
    }

    [Fact]
    public void ClipsPlanesAndPolygons()
    {
        // A 2 x 2 square in XZ (y rising with x) keeps its part with x >= 0.5, then with x + z <= 3.
        float[] square = { 0, 0, 0, 0, 0, 2, 2, 2, 2, 2, 2, 0 };
        float[] half = new float[24], cut = new float[24];
        int n = Geometry.ClipPolygonByAxis(square, 4, half, 1, -0.5f, 0);
        Assert.Equal(4, n);
        Assert.Equal(new float[] { 0.5f, 0.5f, 0, 0.5f, 0.5f, 2, 2, 2, 2, 2, 2, 0 }, half.Take(12));
        n = Geometry.ClipPolygonByPlane(half, n, cut, -1, -1, 3);
        Assert.Equal(5, n);
        Assert.Contains((1f, 1f, 2f), Enumerable.Range(0, n).Select(i => (cut[i * 3], cut[i * 3 + 1], cut[i * 3 + 2])));

        // The plane y = 1 facing up; a segment from y 0 to 4 crosses it a quarter of the way.
        var plane = new Plane3D(Vector3.up, new Vector3(5, 1, 5));
        Assert.Equal(Plane3D.PlaneSide.Front, plane.SideOf(new Vector3(0, 2, 0)));
        Assert.Equal(Plane3D.PlaneSide.Back, plane.SideOf(new Vector3(0, 0.5f, 0)));
        Assert.Equal(Plane3D.PlaneSide.On, plane.SideOf(new Vector3(9, 1, -3)));
        float t;
        Vector3 hit = Vector3.zero;
        Assert.True(plane.IntersectSegmentAt(new Vector3(2, 0, 0), new Vector3(2, 4, 8), out t, ref hit));
        Assert.Equal(0.25f, t, 5);
        Assert.Equal(new Vector3(2, 1, 2), hit);
        Assert.False(plane.IntersectSegmentAt(new Vector3(0, 2, 0), new Vector3(0, 3, 0), out t, ref hit));

        // An L-shaped outline (area 3), and a 4 x 4 square with a 2 x 2 hole (area 12).
        var l = new Polygon2D(new[] { V(0, 0), V(2, 0), V(2, 1), V(1, 1), V(1, 2), V(0, 2) });
        Assert.Equal(3f, l.Area, 5);
        Assert.True(l.Contains(V(0.5f, 1.5f)));
        Assert.False(l.Contains(V(1.5f, 1.5f)));
        List<int> tris = l.Triangulate();
        Assert.Equal(12, tris.Count);
        Assert.Equal(3f, TriangleArea(l.Points, tris), 4);

        var outer = new Polygon2D(new[] { V(0, 0), V(4, 0), V(4, 4), V(0, 4) });
        var hole = new Polygon2D(new[] { V(1, 1), V(3, 1), V(3, 3), V(1, 3) });
        Assert.True(outer.ContainsPolygon(hole));
        outer.AddHole(hole);
        tris = outer.Triangulate();
        Assert.Equal(12f, TriangleArea(outer.Points, tris), 4);
        for (int i = 0; i < tris.Count; i += 3)
        {
            Vector2 centre = (outer.Points[tris[i]] + outer.Points[tris[i + 1]] + outer.Points[tris[i + 2]]) / 3;
            Assert.False(hole.Contains(centre));
        }
    }

    [Fact]
    public void WindingBadInputAndPlaneSpaces()
    {
        World.Fresh();
        // Wound clockwise, the L has a negative area and still gives clockwise triangles.
        var l = new Polygon2D(new[] { V(0, 2), V(1, 2), V(1, 1), V(2, 1), V(2, 0), V(0, 0) });
        Assert.Equal(-3f, l.Area, 5);
        Assert.Equal(3f, TriangleArea(l.Points, l.Triangulate()), 4);
        Assert.Empty(new Polygon2D(new[] { V(0, 0), V(1, 0) }).Triangulate());
        // A hole that cannot be triangulated makes the result null.
        var outer = new Polygon2D(new[] { V(0, 0), V(4, 0), V(4, 4), V(0, 4) });
        var bad = new Polygon2D(new[] { V(1, 1), V(2, 2) });
        Assert.False(bad.ContainsPolygon(outer));
        outer.AddHole(bad);
        Assert.Null(outer.Triangulate());

        // The winding of three points picks the front; swapped, the sides swap.
        Vector3 a = Vector3.zero, b = Vector3.forward, c = Vector3.right;
        Assert.Equal(Plane3D.PlaneSide.Front, new Plane3D(a, b, c).SideOf(Vector3.up));
        Assert.Equal(Plane3D.PlaneSide.Back, new Plane3D(a, c, b).SideOf(Vector3.up));

        // Points on or near the plane are nudged off it, keeping their side (on counts as front).
        var plane = new Plane3D(Vector3.up, new Vector3(0, 1, 0));
        var p = new Vector3(3, 1, 3);
        Assert.True(plane.PushOffPlane(ref p));
        Assert.Equal(1.001f, p.y, 5);
        p = new Vector3(3, 0.9995f, 3);
        Assert.False(plane.PushOffPlane(ref p));
        Assert.Equal(0.9985f, p.y, 5);

        // Into the space of an object 5 m up and upside down: world y 2 (front) is local y 3,
        // world y 0 (back) is local y 5.
        var t = new GameObject("Cutter").transform;
        t.position = new Vector3(0, 5, 0);
        t.rotation = Quaternion.Euler(180, 0, 0);
        plane.TransformBy(t);
        Assert.Equal(Plane3D.PlaneSide.Front, plane.SideOf(new Vector3(0, 3, 0)));
        Assert.Equal(Plane3D.PlaneSide.Back, plane.SideOf(new Vector3(0, 5, 0)));
    }
}
