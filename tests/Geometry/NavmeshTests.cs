using System.Collections.Generic;
using System.Linq;
using Game.Util;
using UnityEngine;
using Xunit;

public class NavmeshTests
{
    // Quads listed as corner quadruples, two clockwise triangles each (seen from outside).
    static SourceMesh Mesh(Vector3[] v)
    {
        var tris = new List<int>();
        for (int q = 0; q < v.Length; q += 4)
            tris.AddRange(new[] { q, q + 1, q + 2, q, q + 2, q + 3 });
        var b = new Bounds(v[0], Vector3.zero);
        foreach (var p in v) b.Encapsulate(p);
        return new SourceMesh { Vertices = v, Triangles = tris.ToArray(), Matrix = Matrix4x4.identity, Bounds = b };
    }

    static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

    // Top and four sides of a box standing on the floor.
    static SourceMesh Box(float x0, float z0, float x1, float z1, float h)
    {
        return Mesh(new[] {
            V(x0, h, z0), V(x0, h, z1), V(x1, h, z1), V(x1, h, z0),
            V(x0, 0, z0), V(x0, h, z0), V(x1, h, z0), V(x1, 0, z0),
            V(x1, 0, z1), V(x1, h, z1), V(x0, h, z1), V(x0, 0, z1),
            V(x0, 0, z1), V(x0, h, z1), V(x0, h, z0), V(x0, 0, z0),
            V(x1, 0, z0), V(x1, h, z0), V(x1, h, z1), V(x1, 0, z1) });
    }

    // The steps of one tile, in the order the voxelizer's members depend on each other; the
    // triangles come back in world metres.
    static List<Vector3[]> Build(TileMeshBuilder b)
    {
        b.EnsureHeightfield();
        b.RasterizeMeshes();
        b.FilterLedges(b.WalkableHeightCells, b.WalkableClimbCells, b.CellWidth, b.CellHeight, b.TileBounds.min);
        b.FilterShortSpans(b.WalkableHeightCells, b.CellWidth, b.CellHeight, b.TileBounds.min);
        b.BuildCompactHeightfield();
        b.BuildNeighborLinks();
        b.ErodeWalkableArea(2);
        b.BuildDistanceField();
        b.BuildRegions();
        var cset = new ContourSet();
        b.BuildContours(1f, 0, cset, 1);
        MeshData mesh;
        b.BuildMeshData(cset, 3, out mesh);
        var tris = new List<Vector3[]>();
        for (int t = 0; t < mesh.Triangles.Length; t += 3)
            tris.Add(Enumerable.Range(0, 3).Select(k => mesh.Vertices[mesh.Triangles[t + k]])
                .Select(p => b.Origin + V(p.x * b.CellWidth, p.y * b.CellHeight, p.z * b.CellWidth)).ToArray());
        return tris;
    }

    static TileMeshBuilder Tile(params SourceMesh[] meshes)
    {
        var b = new TileMeshBuilder(0.1f, 0.2f, 0.4f, 2f, 45f);
        b.MeshObjects = meshes.ToList();
        b.TileBounds = new Bounds(V(5, 4, 5), V(10, 10, 10));
        b.TileWidth = b.TileDepth = 50;
        b.MinRegionSize = 50;
        return b;
    }

    static bool Covered(List<Vector3[]> tris, float x, float z, float maxY)
    {
        return tris.Any(t => t.All(p => p.y <= maxY) && Inside(t, x, z));
    }

    static bool Inside(Vector3[] t, float x, float z)
    {
        float d1 = (t[1].x - t[0].x) * (z - t[0].z) - (x - t[0].x) * (t[1].z - t[0].z);
        float d2 = (t[2].x - t[1].x) * (z - t[1].z) - (x - t[1].x) * (t[2].z - t[1].z);
        float d3 = (t[0].x - t[2].x) * (z - t[2].z) - (x - t[2].x) * (t[0].z - t[2].z);
        return (d1 >= 0 && d2 >= 0 && d3 >= 0) || (d1 <= 0 && d2 <= 0 && d3 <= 0);
    }

    [Fact]
    public void FloorWithBoxGivesWalkableMeshAroundTheBox()
    {
        World.Fresh();
        // A 10 m floor and a 2 m box, 1 m high, in its middle; agent 2 m tall, climbs 0.4 m.
        var floor = Mesh(new[] { V(0, 0, 0), V(0, 0, 10), V(10, 0, 10), V(10, 0, 0) });
        var tris = Build(Tile(floor, Box(4, 4, 6, 6, 1)));
        Assert.NotEmpty(tris);
        Assert.All(tris, t => Assert.All(t, p => Assert.True(Mathf.Abs(p.y) <= 0.2f, "height " + p.y)));
        float area = tris.Sum(t => Mathf.Abs((t[1].x - t[0].x) * (t[2].z - t[0].z) - (t[2].x - t[0].x) * (t[1].z - t[0].z)) / 2);
        // The floor less its ledge cell and two eroded cells at the edge (8.8 m square) less the
        // box grown by the same 0.4 m (2.8 m square): 77.44 - 7.84 m2.
        Assert.InRange(area, 67f, 72f);
        System.Func<float, float, bool> covered = (x, z) => Covered(tris, x, z, 0.2f);
        Assert.True(covered(2, 2));
        Assert.True(covered(5, 8));
        Assert.False(covered(5, 5));
        Assert.False(covered(4.2f, 5));
        Assert.False(covered(0.3f, 5));
        Assert.False(covered(5, 9.7f));
    }

    [Fact]
    public void SlopeClimbAndHeadroomDecideWhatIsWalkable()
    {
        World.Fresh();
        // A 10 m plane tilted about x: 30 degrees is walkable (limit 45), 50 degrees is not.
        System.Func<float, SourceMesh> tilted = deg => Mesh(new[] { V(0, 0, 0), V(0, 10 * Mathf.Tan(deg * Mathf.Deg2Rad) / 2, 5), V(10, 10 * Mathf.Tan(deg * Mathf.Deg2Rad) / 2, 5), V(10, 0, 0) });
        Assert.NotEmpty(Build(Tile(tilted(30))));
        Assert.Empty(Build(Tile(tilted(50))));

        // A 0.3 m step (climbable) joins the floor; under a table top 1.5 m up (agent 2 m) the
        // floor is left out.
        var floor = Mesh(new[] { V(0, 0, 0), V(0, 0, 10), V(10, 0, 10), V(10, 0, 0) });
        var table = Mesh(new[] { V(5, 1.5f, 5), V(5, 1.5f, 9), V(9, 1.5f, 9), V(9, 1.5f, 5) });
        var tris = Build(Tile(floor, Box(1, 1, 4, 4, 0.3f), table));
        Assert.True(Covered(tris, 2.5f, 2.5f, 0.5f));
        Assert.True(Covered(tris, 5, 2.5f, 0.5f));
        Assert.False(Covered(tris, 7, 7, 0.5f));
    }
}
