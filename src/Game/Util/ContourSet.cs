using System.Collections.Generic;

namespace Game.Util {
	/** Outlines traced by TileMeshBuilder.BuildContours, one per region outline */
	public class ContourSet {
		/// <summary>
		/// Index is the vertex count, Neighbors the vertices (x, y, z, flags for each), Tag the
		/// region and Weight the area. A hole merged into its outline is left with Index 0.
		/// </summary>
		public List<NodeData> Contours;
	}
}
