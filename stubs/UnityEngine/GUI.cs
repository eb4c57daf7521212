// Stand-in of the Unity 4 engine for this project: the immediate-mode GUI calls AppQuit makes; a button is
// pressed when the host's click point (screen coordinates) lies in its rect, offset by its window's position.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        internal static Vector3? pendingClick, click;
        static Vector3 offset;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            offset = new Vector3(clientRect.x, clientRect.y, 0);
            func(id);
            offset = Vector3.zero;
            return clientRect;
        }
        public static void FocusWindow(int windowID) { }
        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend) { }
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (click == null || !new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height).Contains(click.Value)) return false;
            click = null;
            return true;
        }

        internal static void Begin() { click = pendingClick; pendingClick = null; offset = Vector3.zero; }
        internal static void End() { click = null; }
        internal static void Reset() { pendingClick = click = null; }
    }

    public class GUIStyle { }
    public class Texture2D : Object { }
    public enum ScaleMode { StretchToFill }
}
