// Stand-in of the Unity 4 engine for this project: Instantiate's deep clone of an object with its
// children and components (field values copied, references inside the cloned hierarchy remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Clone
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src, null, map);
            foreach (var kv in map)
                if (kv.Key is Component && !(kv.Key is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
            root._name = src._name + "(Clone)";
            root.transform.localPosition = position ?? src.transform.position;
            root.transform.localRotation = rotation ?? src.transform.rotation;
            if (PlayerLoop.mode == PlayerLoop.Play && !root.asset && root.activeInHierarchy) PlayerLoop.AwakeTree(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src._name);
            g._active = src._active; g.tag = src.tag; g.layer = src.layer;
            map[src] = g; map[src.transform] = g.transform;
            var t = g.transform; var s = src.transform;
            t.lp = s.lp; t.lr = s.lr; t.ls = s.ls;
            if (parent != null) { t._parent = parent; parent.children.Add(t); }
            foreach (var c in src.comps)
                if (!(c is Transform)) map[c] = g.Add(c.GetType(), false);
            foreach (var child in s.children.ToArray()) CloneTree(child.go, t, map);
            return g;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            // Copies every instance field, private ones too; Unity's Instantiate copies only
            // serialized fields and leaves the others at their defaults.
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(dst, Remap(f.GetValue(src), map));
            var b = src as Behaviour;
            if (b != null) ((Behaviour)dst).enabled = b.enabled;
            dst.AfterClone();
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object mapped;
            var o = v as Object;
            if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
            var a = v as Array;
            if (a != null)
            {
                a = (Array)a.Clone();
                if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                return a;
            }
            var l = v as IList;
            if (l != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) n.Add(Remap(e, map));
                return n;
            }
            // Other objects, including instances of serializable classes, are shared with the
            // original in this stub, whereas Unity's copy duplicates them.
            return v;
        }
    }
}
