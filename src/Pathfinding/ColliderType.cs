/*
 * Three shapes, Sphere, Capsule and Ray, valued 0 to 2.
 */
namespace Pathfinding {
    public enum ColliderType {
        Sphere,
        Capsule,
        Ray
    }
}
