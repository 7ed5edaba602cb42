/*
 * Contract whose one method passes nodes to a GraphNodeDelegateCancelable callback.
 */
namespace Pathfinding {
    public interface INavmesh {
        void GetNodes(GraphNodeDelegateCancelable del);
    }
}
