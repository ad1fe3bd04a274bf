// Stand-in for Unity's Input: keys and touches that the host sets for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Space,
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        // Host side: the key or touch counts during the next frame, then is cleared.
        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        public static void AddTouch(TouchPhase phase)
        {
            touches.Add(new Touch { phase = phase });
        }

        internal static void Clear()
        {
            keys.Clear();
            touches.Clear();
        }
    }
}
