// Stand-in for the Unity engine: input, fed by the start's typed commands; down/up last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; private set; }
        public static bool multiTouchEnabled = true;
        /// <summary>
        /// This is always 0 in this stub, whereas Unity reports the number of current touches.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static bool anyKey { get { return s_held.Count > 0; } }
        public static bool anyKeyDown { get { return s_down.Count > 0; } }

        public static bool GetKey(KeyCode key) { return s_held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        public static float GetAxis(string axisName)
        {
            float v;
            // An axis that was never set gives 0 here, whereas Unity throws an ArgumentException.
            return s_axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>
        /// GetAxis applies no smoothing here, so it returns the same value as this raw call, unlike
        /// Unity.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) { if (s_held.Add(key)) s_down.Add(key); }
            else if (s_held.Remove(key)) s_up.Add(key);
        }

        public static void SetMouseButton(int button, bool down) { SetKey(KeyCode.Mouse0 + button, down); }

        /// <summary>An axis keeps its value for one frame, as a wheel or a mouse move does.</summary>
        public static void SetAxis(string axisName, float value) { s_axes[axisName] = value; }

        public static void SetMousePosition(Vector3 position) { mousePosition = position; }

        internal static void EndFrame()
        {
            s_down.Clear();
            s_up.Clear();
            s_axes.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            s_held.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
