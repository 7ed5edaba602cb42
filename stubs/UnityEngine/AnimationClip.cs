// Engine stand-in (Unity is not rebuilt): an animation asset; it holds no curves.
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
    }
}
