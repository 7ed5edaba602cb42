/*
 * Four modes, None through Custom, with default values 0 to 3.
 */
namespace Pathfinding {
    public enum HeuristicOptimizationMode {
        None,
        Random,
        RandomSpreadOut,
        Custom
    }
}
