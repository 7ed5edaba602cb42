/*
 * Contract for reading vertices by index and mapping a tile index to x and z coordinates.
 */
namespace Pathfinding {
    public interface INavmeshHolder {
        Int3 GetVertex(int i);
        int GetVertexArrayIndex(int index);
        void GetTileCoordinates(int tileIndex, out int x, out int z);
    }
}
