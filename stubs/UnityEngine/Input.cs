// Engine stand-in (Unity is not rebuilt): input. There is no input device: the mouse rests at the
// origin, and no key is held and no touch is down unless the player or a test says otherwise
// through the Simulate* calls (a key goes down on the frame after it is simulated).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Backspace = 8,
        Escape = 27,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
    }

    public enum TouchPhase
    {
        Moved = 1,
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
        private static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition { get; }

        public static int touchCount { get { return s_Touches.Length; } }

        public static bool GetKey(KeyCode key)
        {
            return s_Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return s_DownFrame.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length)
            {
                throw new System.ArgumentException("Index out of bounds.");
            }
            return s_Touches[index];
        }

        /// <summary>Holds or releases a key; it goes down on the next frame.</summary>
        public static void SimulateKey(KeyCode key, bool held)
        {
            if (held && s_Held.Add(key))
            {
                s_DownFrame[key] = Time.frameCount + 1;
            }
            else if (!held)
            {
                s_Held.Remove(key);
            }
        }

        /// <summary>The touches reported until the next call; none by default.</summary>
        public static void SimulateTouches(params Touch[] current)
        {
            s_Touches = current == null ? new Touch[0] : (Touch[])current.Clone();
        }
    }
}
