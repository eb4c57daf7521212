// Stand-in of the Unity 4 engine for this project: UnityEngine.Object, the base of every engine object
// (names, Unity's "fake null" after Destroy, deferred Destroy, Instantiate).
namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal string _name = "";
        internal bool destroyed, destroyPending;

        public string name { get { var c = this as Component; return c != null ? c.go._name : _name; } }

        internal static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool x = Dead(a), y = Dead(b); return x || y ? x && y : (object)a == (object)b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { PlayerLoop.Destroy(obj); }

        public static Object Instantiate(Object original) { return Clone.Instantiate(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone.Instantiate(original, position, rotation); }
    }
}
