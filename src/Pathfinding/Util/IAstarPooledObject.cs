/*
 * Contract with a single hook, OnEnterPool, for objects kept in a pool.
 */
namespace Pathfinding.Util {
    public interface IAstarPooledObject {
        void OnEnterPool();
    }
}
