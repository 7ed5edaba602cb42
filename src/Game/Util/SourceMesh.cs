namespace Game.Util {
	/** A triangle mesh to voxelize, with its world-space bounds, its local-to-world matrix and area id */
	public class SourceMesh {
		/** World-space bounds, tested against the tile bounds */
		public UnityEngine.Bounds Bounds;

		/** Vertices in the mesh's local space */
		public UnityEngine.Vector3[] Vertices;

		/** Three vertex indices per triangle */
		public int[] Triangles;

		/** Local-to-world matrix */
		public UnityEngine.Matrix4x4 Matrix;

		/** Area id; walkable spans from this mesh get Area+1 */
		public int Area;
	}
}
