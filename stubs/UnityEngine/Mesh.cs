// Engine stand-in (Unity is not rebuilt): meshes keep the data the game sets.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
    }

    public sealed class PolygonCollider2D : Component
    {
    }
}
