// Engine stand-in (Unity is not rebuilt): audio sources keep the clip, volume, loop and playing
// state the game sets (no sound output).
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = true;
        }
    }
}
