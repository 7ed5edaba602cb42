/*
 * Enum values are not neighbour counts: Four is 0, Eight is 1, Six is 2.
 */
namespace Pathfinding {
    public enum NumNeighbours {
        Four,
        Eight,
        Six
    }
}
