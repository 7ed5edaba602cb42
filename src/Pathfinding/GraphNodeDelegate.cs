/*
 * Callback type taking one GraphNode and returning nothing.
 */
namespace Pathfinding {
    public delegate void GraphNodeDelegate(GraphNode node);
}
