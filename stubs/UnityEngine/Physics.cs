// Engine stand-in (Unity is not rebuilt): colliders and collision data (no physics: a raycast
// hits nothing).
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class Collision
    {
    }

    public struct RaycastHit
    {
    }
}
