// Stand-in of the Unity 4 engine for this project: Resources.Load returns the asset the host registered for a
// path (built once), or a blank placeholder named after the path's last part.
using System;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance ?? typeof(Object);
            if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var a = PlayerLoop.LoadAsset(path);
                var g = a as GameObject;
                return typeof(Component).IsAssignableFrom(t) ? (g == null ? null : g.GetComponent(t)) : a;
            }
            Object o;
            var key = path + "|" + t.FullName;
            if (!PlayerLoop.assets.TryGetValue(key, out o))
            {
                o = (Object)Activator.CreateInstance(t, true);
                o._name = path.Substring(path.LastIndexOf('/') + 1);
                PlayerLoop.assets[key] = o;
            }
            return o;
        }
    }
}
