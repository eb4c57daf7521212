// Stand-in of the Unity 4 engine for this project: GameObject (components, active flags, tag, layer,
// Find by name / path / tag, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool _active = true, asset;
        readonly Transform _transform;
        /// <summary>
        /// Any string can be set or searched for as a tag in this stub, unlike Unity, which throws
        /// when the tag is not defined in the tag manager.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is accepted as a layer here, whereas Unity rejects a layer outside 0 to 31 with
        /// an error.
        /// </summary>
        public int layer;

        public GameObject(string name)
        {
            _name = name;
            _transform = new Transform();
            _transform.go = this;
            comps.Add(_transform);
            PlayerLoop.Register(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return _active && (_transform._parent == null || _transform._parent.go.activeInHierarchy); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        /// <summary>
        /// Activation here only sends Awake to behaviours that have not been awoken, and OnEnable
        /// and OnDisable are never sent, unlike Unity, which calls them on each activation and
        /// deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            if (value && PlayerLoop.mode == PlayerLoop.Play && !asset && activeInHierarchy) PlayerLoop.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return Add(componentType, true); }

        internal Component Add(Type t, bool awake)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            comps.Add(c);
            if (!asset) PlayerLoop.comps.Add(c);
            var b = c as MonoBehaviour;
            if (awake && b != null && PlayerLoop.mode == PlayerLoop.Play && !asset && activeInHierarchy) PlayerLoop.Awake(b);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() where T : Component { return comps.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray(); }
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var l = new List<T>();
            Collect(l);
            return l.ToArray();
        }
        void Collect<T>(List<T> l) where T : Component
        {
            foreach (var c in comps) if (c is T) l.Add((T)c);
            foreach (var t in _transform.children) if (t.go._active) t.go.Collect(l);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            bool any = false;
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour && !c.destroyed) any |= PlayerLoop.Send(c, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + _name);
        }

        public static GameObject Find(string name)
        {
            var parts = name.Split(new[] { '/' }, 2);
            foreach (var g in PlayerLoop.objects)
            {
                if (g.destroyed || g._name != parts[0]) continue;
                var t = parts.Length > 1 ? g._transform.FindChild(parts[1]) : g._transform;
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in PlayerLoop.objects) if (!g.destroyed && g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.objects.FindAll(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
