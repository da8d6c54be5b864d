// Stand-in for UnityEngine's Input: keys, mouse and touches fed by EngineLoop.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        internal static Touch[] s_PendingTouches;
        static Touch[] s_Touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        /// <summary>
        /// GetKey gives the same answer as GetKeyDown here, so a key is never held across frames as
        /// it can be in Unity.
        /// </summary>
        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static Vector3 mousePosition { get { return EngineLoop.MousePosition; } }

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        internal static void BeginFrame()
        {
            s_Up.Clear();
            s_Up.UnionWith(s_Down);
            s_Down.Clear();
            s_Down.UnionWith(s_PendingKeys);
            s_Up.ExceptWith(s_Down);
            s_PendingKeys.Clear();
            s_Touches = s_PendingTouches ?? new Touch[0];
            s_PendingTouches = null;
        }

        internal static void Clear()
        {
            s_PendingKeys.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_PendingTouches = null;
            s_Touches = new Touch[0];
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    /// <summary>
    /// Only nine of Unity's key codes exist here, with the same numeric values as in Unity.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Escape = 27, A = 97, E = 101, Q = 113, S = 115, W = 119, X = 120, Z = 122
    }
}
