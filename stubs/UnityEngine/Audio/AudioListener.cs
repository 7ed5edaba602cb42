// Engine stand-in (Unity is not rebuilt): the listener; it keeps the master volume the game sets.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        private static float s_Volume = 1f;

        public static float volume
        {
            get { return s_Volume; }
            set { s_Volume = value; }
        }
    }
}
