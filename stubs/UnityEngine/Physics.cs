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
        public Vector3 point { get; set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
