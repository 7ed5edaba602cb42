// Engine stand-in (Unity is not rebuilt): an input event as the immediate-mode GUI hands it out
// (there is no input device, so only the game or a test makes one).
namespace UnityEngine
{
    public enum EventType
    {
        KeyDown = 4,
    }

    public sealed class Event
    {
        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
    }
}
