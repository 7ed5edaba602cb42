using System.Collections.Generic;
using UnityEngine;

namespace Game.Util
{
    /// <summary>
    /// Gives each grid cell of the given size a small id, so points that share a cell (such as
    /// the duplicated vertices of a mesh seam) get the same id. Ids count up from 0 in the order
    /// the cells are first met.
    /// </summary>
    public class SpatialHash
    {
        private readonly float cellSize;
        private readonly Dictionary<long, int> ids;

        public SpatialHash(float cellSize, int capacity)
        {
            this.cellSize = cellSize;
            ids = new Dictionary<long, int>(capacity);
        }

        public int GetHashForPoint(Vector3 point)
        {
            long x = Mathf.FloorToInt(point.x / cellSize);
            long y = Mathf.FloorToInt(point.y / cellSize);
            long z = Mathf.FloorToInt(point.z / cellSize);
            // 21 bits per axis keep cells up to about a million apart distinct.
            long key = ((x & 0x1FFFFF) << 42) | ((y & 0x1FFFFF) << 21) | (z & 0x1FFFFF);

            int id;
            if (!ids.TryGetValue(key, out id))
            {
                id = ids.Count;
                ids.Add(key, id);
            }
            return id;
        }
    }
}
