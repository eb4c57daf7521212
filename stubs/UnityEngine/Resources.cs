// Stand-in of the Unity 4 engine for this project: Resources.Load returns the asset the host registered for a
// path (built once), or a blank placeholder named after the path's last part (an AudioClip when one is asked for).
namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return PlayerLoop.LoadAsset(path); }
        public static Object Load(string path, System.Type systemTypeInstance)
        {
            return systemTypeInstance == typeof(AudioClip) ? new AudioClip { _name = path.Substring(path.LastIndexOf('/') + 1) } : Load(path);
        }
    }
}
