/*
 * Holds static mesh and geometry helpers: barycentric weights for a point against a triangle, an
 * in-place vertex offset, a split of a Mesh into connected pieces, and fitting a PolygonCollider2D
 * to a mesh. SplitConnectedParts maps every triangle corner to a position hash, grows groups of
 * triangles that share hashes, then builds one new Mesh per group with compacted vertex indices
 * and a center at the mean of its vertices. It returns null when there is nothing to split. An
 * empty Explodable component is also declared in the Exploder namespace.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Util
{
    public static class GeometryUtils
    {
        /// <summary>
        /// Returns weights (u, v, w) for a, b and c, solved in the plane of the triangle. p = a
        /// gives (1,0,0) and p = b gives (0,1,0); a degenerate triangle makes denom zero and the
        /// weights non-finite.
        /// </summary>
        public static Vector3 Barycentric(Vector3 a, Vector3 b, Vector3 c, Vector3 p)
        {

            var v0 = b - a;
            var v1 = c - a;
            var v2 = p - a;

            float d00 = Vector3.Dot(v0, v0);
            float d01 = Vector3.Dot(v0, v1);
            float d11 = Vector3.Dot(v1, v1);
            float d20 = Vector3.Dot(v2, v0);
            float d21 = Vector3.Dot(v2, v1);

            // Determinant of the 2x2 system built from the edge dot products; it is zero only when
            // the edges are parallel or zero length.
            float denom = d00 * d11 - d01 * d01;
            float v = (d11 * d20 - d01 * d21) / denom;
            float w = (d00 * d21 - d01 * d20) / denom;
            float u = 1.0f - v - w;

            return new Vector3(u,v,w);
        }
        // swap two references
        public static void Swap<T>(ref T a, ref T b) { T temp = a; a = b; b = temp; }
        /// <summary>
        /// Subtracts origin from every vertex in place, so origin becomes the new zero point of the
        /// array.
        /// </summary>
        public static void OffsetVertices(Vector3[] vertices, Vector3 origin)
        {
            for(var i=0;i<vertices.Length;i++)
            {
                var pos = vertices[i];
                pos.x -= origin.x;
                pos.y -= origin.y;
                pos.z -= origin.z;
                vertices[i] = pos;

            }

        }

        /// <summary>
        /// Separates the mesh in smaller meshes based on shared vertex positions, ie vertices are not shared by more than one mesh
        /// </summary>
        /// <param name="mesh"></param>
        /// <returns></returns>
        public static List<MeshPart> SplitConnectedParts(Mesh mesh)
        {
            // The mesh arrays are read into locals once because the loops below index them many
            // times.
            var indices = mesh.triangles;
            var vertexCount = mesh.vertexCount;
            var indexCount = mesh.triangles.Length;

            var tangents = mesh.tangents;
            var colors32 = mesh.colors32;
            var vertices = mesh.vertices;
            var normals = mesh.normals;
            var uv = mesh.uv;
            bool hasTangents = tangents != null && tangents.Length > 0;
            bool hasColors32 = colors32 != null && colors32.Length > 0;
            bool hasNormals = normals != null && normals.Length > 0;

            // One triangle or fewer cannot split, so null is returned.
            if (indexCount <= 3)
            {
                return null;
            }

            //hash group vertex indices by vertex positions
            var uniqueVertexMap = new SpatialHash(0.1f, vertexCount);
            var hashedVertexIndices = new int[indexCount];
            for (var i = 0; i < indexCount; i++)
            {
                // Corners that GetHashForPoint maps to the same value count as shared, even when
                // they are different vertex indices.
                hashedVertexIndices[i] = uniqueVertexMap.GetHashForPoint(vertices[indices[i]]);
            }

            // The first triangle seeds the first group; vertexHashGroup holds each group's hashes
            // and triangleGroup its index positions.
            List<HashSet<int>> vertexHashGroup = new List<HashSet<int>> { new HashSet<int>() {    hashedVertexIndices[0],
                                                                                                  hashedVertexIndices[1],
                                                                                                 hashedVertexIndices[2]} };

            List<List<int>> triangleGroup = new List<List<int>> { new List<int>(indexCount) { 0, 1, 2 } };

            // Flags are kept per index position, and all three corners of a triangle are flagged
            // together.
            bool[] processedTriangles = new bool[indexCount];

            processedTriangles[0] = true;
            processedTriangles[1] = true;
            processedTriangles[2] = true;

            var curGroup = vertexHashGroup[0];
            var curIndexGroup = triangleGroup[0];

            var processedCount = 3;

            var beginNonProcessed = -1;
            var count = 0;
            while (true)
            {
                var found = false;

                // A triangle joins the current group when any corner hash is already in it; its
                // hashes are added at once, so triangles later in the same scan can join through
                // it.
                for (var i = 3; i < indexCount; i += 3)
                {
                    if (processedTriangles[i]) continue;
                    if (curGroup.Contains(hashedVertexIndices[i]) || curGroup.Contains(hashedVertexIndices[i + 1]) || curGroup.Contains(hashedVertexIndices[i + 2]))
                    {
                        curGroup.Add(hashedVertexIndices[i]);
                        curGroup.Add(hashedVertexIndices[i + 1]);
                        curGroup.Add(hashedVertexIndices[i + 2]);

                        curIndexGroup.Add(i);
                        curIndexGroup.Add(i + 1);
                        curIndexGroup.Add(i + 2);

                        processedTriangles[i] = true;
                        processedTriangles[i + 1] = true;
                        processedTriangles[i + 2] = true;
                        processedCount += 3;
                        found = true;
                    }
                    else
                    {
                        // Remembers the last unprocessed triangle that did not join, used to seed
                        // the next group.
                        beginNonProcessed = i;
                    }
                }

                if (processedCount == indexCount) break;

                // A scan that adds nothing means the current group is complete, so a new group
                // starts from beginNonProcessed.
                if (!found)
                {
                    curGroup = new HashSet<int>() { hashedVertexIndices[beginNonProcessed], hashedVertexIndices[beginNonProcessed + 1], hashedVertexIndices[beginNonProcessed + 2] };
                    curIndexGroup = new List<int>(indexCount / 2) { beginNonProcessed, beginNonProcessed + 1, beginNonProcessed + 2 };
                    vertexHashGroup.Add(curGroup);
                    triangleGroup.Add(curIndexGroup);

                    processedTriangles[beginNonProcessed] = true;
                    processedTriangles[beginNonProcessed + 1] = true;
                    processedTriangles[beginNonProcessed + 2] = true;
                    processedCount += 3;
                }

                // Every pass adds at least one triangle to a group, so the loop never needs more
                // passes than there are indices; this cap only bounds it by that count.
                count++;
                if (count > indexCount) break;
            }

            // One group means the mesh is already connected, so null is returned.
            var groupCount = vertexHashGroup.Count; ;
            if (groupCount == 1)
            {
                return null;
            }

            var result = new List<MeshPart>(vertexHashGroup.Count);

            foreach (var shapeGruop in triangleGroup)
            {

                var meshSectionInfo = new MeshPart();
                meshSectionInfo.section = new Mesh();
                var splitedMesh = meshSectionInfo.section;
                var groupLength = shapeGruop.Count;

                var triangles = new List<int>(groupLength);
                var vertices3 = new List<Vector3>(groupLength);
                var normals3 = new List<Vector3>(groupLength);
                var uv2 = new List<Vector2>(groupLength);
                var colors32List2 = new List<Color32>(groupLength);
                var tangentsList = new List<Vector4>(groupLength);

                // Maps an original vertex index to its index in the new mesh, so vertices shared
                // within the group stay shared.
                var unitedIndices = new Dictionary<int, int>(indexCount);
                var curPosition = Vector3.zero;

                int unitPointCount = 0;
                int l = 0;
                foreach (var trIndex in shapeGruop)
                {
                    var vertIndex = indices[trIndex];
                    var unit = 0;
                    // A vertex already copied is reused by index and not added to the center sum
                    // again.
                    if (unitedIndices.TryGetValue(vertIndex, out unit))
                    {
                        triangles.Add(unit);
                        continue;
                    }

                    triangles.Add(l);
                    unitedIndices.Add(vertIndex, l);
                    l++;
                    curPosition += vertices[vertIndex];
                    unitPointCount++;

                    vertices3.Add(vertices[vertIndex]);
                    // UVs are copied for every vertex, while normals, colors and tangents are
                    // copied only when the source mesh has them.
                    uv2.Add(uv[vertIndex]);
                    if (hasNormals) normals3.Add(normals[vertIndex]);
                    if (hasColors32) colors32List2.Add(colors32[vertIndex]);
                    if (hasTangents) tangentsList.Add(tangents[vertIndex]);
                }
                splitedMesh.vertices = vertices3.ToArray();
                splitedMesh.uv = uv2.ToArray();
                if (hasNormals) splitedMesh.normals = normals3.ToArray();
                if (hasColors32) splitedMesh.colors32 = colors32List2.ToArray();
                if (hasTangents) splitedMesh.tangents = tangentsList.ToArray();
                splitedMesh.triangles = triangles.ToArray();

                // Center is the mean of the group's distinct vertices; vertices (0,0,0), (2,0,0)
                // and (0,2,0) give (2/3, 2/3, 0).
                meshSectionInfo.center = curPosition / unitPointCount;
                result.Add(meshSectionInfo);
            }

            return result;

        }

        public static void SetColliderFromMesh(PolygonCollider2D collider, Mesh mesh)
        {
            // Unity's object check skips the work when either the mesh or the collider is null or
            // destroyed.
            if (mesh && collider)
            {
                var pts = mesh.vertices; // This gets all the vertices in the mesh
                var points = new Vector2[pts.Length]; //Create a new collection of points the same length as the number of vertices
                for (var i = 0; i < pts.Length; i++)
                {
                    // The implicit Vector3 to Vector2 conversion drops z, projecting the mesh onto
                    // the XY plane.
                    points[i] = pts[i];
                }                                         //Store the points in the new points array
                var hull = ConvexHull.compute(points); //Compute the convex hull (the shape that surrounds the points) of the points
                // Only path 0 is replaced, so any other paths on the collider are kept.
                collider.SetPath(0, hull); //Set the collider's points to the hull
            }
        }
    }
}

namespace Exploder
{
    /// <summary>
    /// Declares no members, so as a component it has only what MonoBehaviour provides.
    /// </summary>
    public class Explodable : MonoBehaviour
    {

    }
}
