// Stand-in of the Unity 4 engine for this project: keyboard input; keys the host presses are released
// (GetKeyUp) during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), current = new HashSet<KeyCode>();
        public static bool GetKeyUp(KeyCode key) { return current.Contains(key); }
        internal static void BeginFrame() { current.UnionWith(pending); pending.Clear(); }
        internal static void EndFrame() { current.Clear(); }
        internal static void Reset() { pending.Clear(); current.Clear(); }
    }

    public enum KeyCode { Escape = 27, Home = 278 }
}
