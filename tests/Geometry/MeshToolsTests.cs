using System.Linq;
using Game.Util;
using UnityEngine;
using Xunit;

public class MeshToolsTests
{
    static string[] Triangles(Mesh m)
    {
        Vector3[] v = m.vertices;
        int[] t = m.triangles;
        return Enumerable.Range(0, t.Length / 3).Select(i => "" + v[t[3 * i]] + v[t[3 * i + 1]] + v[t[3 * i + 2]]).ToArray();
    }

    [Fact]
    public void SplitsPartsBuildsHullAndWeighs()
    {
        World.Fresh();
        // Two unit quads in the XY plane, 5 m apart, each of two triangles on four vertices.
        var mesh = new Mesh();
        mesh.vertices = new[] {
            new Vector3(0, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0), new Vector3(1, 0, 0),
            new Vector3(5, 0, 0), new Vector3(5, 1, 0), new Vector3(6, 1, 0), new Vector3(6, 0, 0) };
        mesh.uv = mesh.vertices.Select(v => new Vector2(v.x / 6, v.y)).ToArray();
        mesh.normals = Enumerable.Repeat(Vector3.back, 8).ToArray();
        mesh.triangles = new[] { 0, 1, 2, 0, 2, 3, 4, 5, 6, 4, 6, 7 };

        var parts = GeometryUtils.SplitConnectedParts(mesh);
        Assert.Equal(2, parts.Count);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), parts[0].center);
        Assert.Equal(new Vector3(5.5f, 0.5f, 0), parts[1].center);
        // Each part keeps its own four vertices and the same two triangles (corner order kept).
        var source = Triangles(mesh);
        foreach (var part in parts)
        {
            Assert.Equal(4, part.section.vertexCount);
            string[] tris = Triangles(part.section);
            Assert.Equal(2, tris.Length);
            Assert.All(tris, t => Assert.Contains(t, source));
            Assert.Equal(4, part.section.uv.Length);
            Assert.Equal(4, part.section.normals.Length);
        }
        Assert.Equal(new Vector2(5f / 6, 0), parts[1].section.uv[0]);

        // The collider takes the XY hull of all eight points: the quads' four outer corners.
        var collider = new GameObject("Cut").AddComponent<PolygonCollider2D>();
        GeometryUtils.SetColliderFromMesh(collider, mesh);
        Vector2[] hull = collider.GetPath(0);
        Assert.Equal(4, hull.Length);
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(6, 0), new Vector2(6, 1) },
            hull.OrderBy(p => p.x).ThenBy(p => p.y));

        Vector3 w = GeometryUtils.Barycentric(new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(0, 4, 0), new Vector3(1, 2, 0));
        Assert.Equal(0.25f, w.x, 5);
        Assert.Equal(0.25f, w.y, 5);
        Assert.Equal(0.5f, w.z, 5);
    }

    [Fact]
    public void OnePieceOrOneTriangleIsNotSplit()
    {
        World.Fresh();
        // A strip of three triangles whose middle one comes last: the first pass joins the
        // first triangle only to the last, the next pass brings in the second.
        var strip = new Mesh();
        strip.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0), new Vector3(2, 1, 0), new Vector3(2, 0, 0) };
        strip.uv = new Vector2[6];
        strip.triangles = new[] { 0, 2, 1, 3, 4, 5, 1, 3, 2 };
        Assert.Null(GeometryUtils.SplitConnectedParts(strip));
        strip.triangles = new[] { 0, 2, 1 };
        Assert.Null(GeometryUtils.SplitConnectedParts(strip));
        // Without the middle triangle the two ends are separate parts.
        strip.triangles = new[] { 0, 2, 1, 3, 4, 5 };
        Assert.Equal(2, GeometryUtils.SplitConnectedParts(strip).Count);
    }
}
