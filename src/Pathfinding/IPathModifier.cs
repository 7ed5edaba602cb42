/*
 * Contract for path modifiers: an Order value, a preprocessing step and an apply step.
 */
namespace Pathfinding {
    public interface IPathModifier {
        int Order { get; }
        void Apply(Path p);
        void PreProcess(Path p);
    }
}
