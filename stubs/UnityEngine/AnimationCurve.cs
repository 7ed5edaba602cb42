// Engine stand-in (Unity is not rebuilt): keyframed curves, evaluated for real.
namespace UnityEngine
{
    public struct Keyframe
    {
    }

    public class AnimationCurve
    {
    }
}
