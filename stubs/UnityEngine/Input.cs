// Stand-in of the Unity 4 engine for this project: keyboard input; keys the host presses are down, held and
// released during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), current = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return current.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return current.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return current.Contains(key); }
        internal static void BeginFrame() { current.UnionWith(pending); pending.Clear(); }
        internal static void EndFrame() { current.Clear(); }
        internal static void Reset() { pending.Clear(); current.Clear(); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, End = 279, Menu = 319
    }
}
