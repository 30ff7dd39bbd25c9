// Stand-in for the Unity engine: Input (fed by the host) and the immediate-mode GUI used by the tuning screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Queue<(Vector3 pos, bool down)> queued = new Queue<(Vector3, bool)>();
        static HashSet<KeyCode> keysUp = new HashSet<KeyCode>(), keysPending = new HashSet<KeyCode>();
        static bool down, wasDown;
        static Vector3 lastPosition;
        public static Vector3 mousePosition { get; private set; }

        // Each queued mouse state is taken by one Step, so a press and a release set together still make a click.
        public static void SetMouse(Vector3 position, bool down) => queued.Enqueue((position, down));
        public static void KeyUp(KeyCode key) => keysPending.Add(key);

        internal static void NextFrame()
        {
            wasDown = down;
            lastPosition = mousePosition;
            if (queued.Count > 0) (mousePosition, down) = queued.Dequeue();
            keysUp = keysPending;
            keysPending = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            queued.Clear(); keysUp.Clear(); keysPending.Clear();
            down = wasDown = false;
            mousePosition = lastPosition = Vector3.zero;
        }

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        /// <summary>
        /// Only button 0 is modelled, and any other button always reads as up. Unity reports every
        /// mouse button.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && down;
        public static bool GetMouseButtonDown(int button) => button == 0 && down && !wasDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && !down && wasDown;

        // Touches mirror the mouse, on Android only.
        public static Touch[] touches => Application.platform != RuntimePlatform.Android || !(down || wasDown) ? new Touch[0] : new[]
        {
            new Touch
            {
                position = mousePosition, deltaPosition = mousePosition - lastPosition,
                phase = !wasDown ? TouchPhase.Began : !down ? TouchPhase.Ended : mousePosition != lastPosition ? TouchPhase.Moved : TouchPhase.Stationary
            }
        };
        public static int touchCount => touches.Length;
    }

    public static class GUI
    {
        static readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static string lastLabel;
        public static Color color { get; set; } = Color.white;
        // Labels, button texts and text field values drawn in the last OnGUI pass.
        public static readonly List<string> Drawn = new List<string>();

        public static void Type(string label, string text) => typed[label] = text;
        public static void Press(string label) => pressed.Add(label);

        internal static void Reset()
        {
            typed.Clear(); pressed.Clear(); Drawn.Clear(); lastLabel = null; color = Color.white;
        }

        public static void Label(Rect position, string text)
        {
            lastLabel = text;
            Drawn.Add(text);
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (lastLabel != null && typed.Remove(lastLabel, out var t)) text = t.Length > maxLength ? t.Substring(0, maxLength) : t;
            lastLabel = null;
            Drawn.Add(text);
            return text;
        }

        /// <summary>
        /// The rect is ignored: the result comes from an earlier Press with the same text, not from
        /// a click inside the rect as in Unity.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Drawn.Add(text);
            return pressed.Remove(text);
        }
    }
}
