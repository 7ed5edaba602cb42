/*
 * Contract for updating a graph area, with an init step and an async check.
 */
namespace Pathfinding {
    public interface IUpdatableGraph {
        void UpdateArea(GraphUpdateObject o);
        void UpdateAreaInit(GraphUpdateObject o);
        Game.Util.Alignment CanUpdateAsync(GraphUpdateObject o);
    }
}
