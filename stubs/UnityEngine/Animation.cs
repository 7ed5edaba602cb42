// Engine stand-in (Unity is not rebuilt): animators and particle systems; nothing is drawn, they
// keep and report the state the game sets.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
    }

    public sealed class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }
    }

    public sealed class ParticleSystem : Component
    {
    }
}
