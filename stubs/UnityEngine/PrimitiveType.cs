// Engine stand-in (Unity is not rebuilt): the built-in shapes GameObject.CreatePrimitive makes.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
    }
}
