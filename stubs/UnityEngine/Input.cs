// Stand-in for the Unity engine: Input (keys and mouse set by the host for each frame) and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        I = 105,
        Q = 113,
        T = 116,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> PendingKeys = new HashSet<KeyCode>();
        internal static bool PendingHeld;
        internal static Vector3 PendingPosition;
        private static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        private static bool _held;
        private static bool _down;
        private static bool _up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return KeysDown.Contains(key);
        }

        /// <summary>
        /// Only button 0 is tracked, so any other button reads false. Unity also reports the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && _held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && _up;
        }

        internal static void BeginFrame()
        {
            KeysDown.UnionWith(PendingKeys);
            PendingKeys.Clear();
            _down = PendingHeld && !_held;
            _up = !PendingHeld && _held;
            _held = PendingHeld;
            mousePosition = PendingPosition;
        }

        internal static void EndFrame()
        {
            KeysDown.Clear();
            _down = false;
            _up = false;
        }

        internal static void Clear()
        {
            PendingKeys.Clear();
            PendingHeld = false;
            PendingPosition = Vector3.zero;
            EndFrame();
            _held = false;
            mousePosition = Vector3.zero;
        }
    }
}
