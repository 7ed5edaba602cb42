// Engine stand-in (Unity is not rebuilt): animators and particle systems; nothing is drawn, they
// keep and report the state the game sets.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
    }

    public sealed class Animation : Behaviour
    {
    }

    public sealed class ParticleSystem : Component
    {
    }
}
