// Stand-in of the Unity 4 engine for this project: the immediate-mode GUI calls AppQuit makes; a button is
// pressed when the host's click point (screen coordinates) lies in its rect, offset by its window's position.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        internal static Vector2? pendingClick, click;
        static Vector2 offset;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            var saved = offset;
            offset = new Vector2(saved.x + clientRect.x, saved.y + clientRect.y);
            try { func(id); } finally { offset = saved; }
            return clientRect;
        }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, text, null); }
        public static void FocusWindow(int windowID) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static bool Button(Rect position, string text) { return Button(position, text, null); }
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (click == null || !new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height).Contains(click.Value)) return false;
            click = null;
            return true;
        }

        internal static void Begin() { click = pendingClick; pendingClick = null; offset = Vector2.zero; }
        internal static void End() { click = null; }
        internal static void Reset() { pendingClick = click = null; }
    }

    public class GUIStyle { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
}
