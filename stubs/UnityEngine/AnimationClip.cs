// Engine stand-in (Unity is not rebuilt): an animation asset (nothing is animated from it).
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
    }
}
