/*
 * Three directions, Up, Down and Both, valued 0 to 2.
 */
using UnityEngine;

namespace Pathfinding {
    public enum RayDirection {
        Up,
        Down,
        Both
    }
}
