// Stand-in of the Unity 4 engine for this project: the player loop (scenes, assets, messages found by name,
// Awake/Start/updates, Invoke, coroutines, deferred Destroy), stepped by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        internal const int Play = 0, Scene = 1, Asset = 2;
        internal static int mode;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> comps = new List<Component>();
        internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<GameObject> assetObjects = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        internal static int pendingLevel = -1, asyncLevel;
        internal static AsyncOperation async;

        internal static void Register(GameObject g)
        {
            g.asset = mode == Asset;
            (g.asset ? assetObjects : objects).Add(g);
        }

        internal static void Reset()
        {
            ClearScene();
            foreach (var g in assetObjects) Kill(g);
            assetObjects.Clear(); assets.Clear(); scenes.Clear(); prefabs.Clear();
            pendingDestroy.Clear();
            pendingLevel = -1; async = null; mode = Play;
            Application.loadedLevel = -1; Application.loadedLevelName = "";
        }

        // ---- messages ----
        static MethodInfo[] Methods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] ms;
            if (!byName.TryGetValue(name, out ms))
            {
                var l = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethodDefinition) l.Add(m);
                byName[name] = ms = l.ToArray();
            }
            return ms;
        }

        // Calls the method `name` of c (one parameter taking value, or failing that none).
        internal static bool Send(Component c, string name, object value)
        {
            var ms = Methods(c.GetType(), name);
            foreach (var m in ms)
            {
                var ps = m.GetParameters();
                if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value))
                { Call(c, m, new[] { value }); return true; }
            }
            foreach (var m in ms)
                if (m.GetParameters().Length == 0) { Call(c, m, null); return true; }
            return false;
        }

        static void Call(Component c, MethodInfo m, object[] args)
        {
            // An exception thrown by a message is written to standard error here, whereas Unity
            // reports it in its own log.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(c, m.Name, e.InnerException); }
        }

        static void Report(Component c, string what, Exception e)
        {
            Console.Error.WriteLine("Exception in " + c.GetType().Name + "." + what + " on " + c.name + ": " + e);
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake", null);
        }

        internal static void AwakeTree(GameObject g)
        {
            foreach (var c in g.comps.ToArray())
            {
                var b = c as MonoBehaviour;
                if (b != null && !b.awoken && !b.destroyed && g.activeInHierarchy) Awake(b);
            }
            foreach (var t in g.transform.children.ToArray())
                if (t.go.activeInHierarchy) AwakeTree(t.go);
        }

        static void Prepare()
        {
            var all = comps.ToArray();
            foreach (var c in all)
            {
                var b = c as MonoBehaviour;
                if (b != null && !b.awoken && !b.destroyed && b.go.activeInHierarchy) Awake(b);
            }
            foreach (var c in all)
            {
                var b = c as MonoBehaviour;
                if (b != null && b.awoken && !b.started && b.Live) { b.started = true; Send(b, "Start", null); }
            }
        }

        internal static void Each(string message, object value = null)
        {
            foreach (var c in comps.ToArray())
            {
                var b = c as MonoBehaviour;
                if (b != null && b.started && b.Live) Send(b, message, value);
            }
        }

        // ---- scenes ----
        static void ClearScene()
        {
            foreach (var g in objects.ToArray()) Kill(g);
            objects.Clear(); comps.Clear(); invokes.Clear(); coroutines.Clear();
        }

        internal static void LoadNow(int index)
        {
            KeyValuePair<string, Action> s;
            if (!scenes.TryGetValue(index, out s)) { Debug.LogError("Scene " + index + " is not registered"); return; }
            pendingLevel = -1; async = null;
            ClearScene();
            Application.loadedLevel = index; Application.loadedLevelName = s.Key;
            var prev = mode; mode = Scene;
            try { s.Value(); } finally { mode = prev; }
            foreach (var g in objects.ToArray())
                foreach (var c in g.comps.ToArray())
                {
                    var b = c as MonoBehaviour;
                    if (b != null && !b.awoken && !b.destroyed && g.activeInHierarchy) Awake(b);
                }
        }

        internal static Object LoadAsset(string path)
        {
            Object a;
            if (assets.TryGetValue(path, out a)) return a;
            Func<GameObject> build;
            var prev = mode; mode = Asset;
            // A path with no registered prefab yields a new empty GameObject here, whereas Unity's
            // asset loading gives null for a missing asset.
            try { a = prefabs.TryGetValue(path, out build) ? build() : new GameObject(path.Substring(path.LastIndexOf('/') + 1)); }
            finally { mode = prev; }
            return assets[path] = a;
        }

        // ---- destroy ----
        internal static void Destroy(Object o)
        {
            if (Object.Dead(o)) return;
            if (o is Transform || (o is GameObject && ((GameObject)o).asset) || (o is Component && ((Component)o).go.asset))
            { Debug.LogError("Cannot destroy " + o.name); return; }
            if (!o.destroyPending) { o.destroyPending = true; pendingDestroy.Add(o); }
        }

        static void ApplyDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                var o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (o.destroyed) continue;
                var g = o as GameObject;
                if (g != null)
                {
                    if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
                    Kill(g);
                }
                else
                {
                    var c = (Component)o;
                    c.go.comps.Remove(c);
                    c.destroyed = true;
                }
            }
            objects.RemoveAll(g => g.destroyed);
            comps.RemoveAll(c => c.destroyed);
        }

        /// <summary>
        /// Destroyed objects and those cleared by a scene load get no OnDisable or OnDestroy here,
        /// unlike Unity, which sends both before removing a behaviour.
        /// </summary>
        static void Kill(GameObject g)
        {
            foreach (var c in g.comps) c.destroyed = true;
            g.destroyed = true;
            foreach (var t in g.transform.children) Kill(t.go);
        }

        // ---- invoke and coroutines ----
        internal static void AddInvoke(MonoBehaviour b, string name, float time)
        {
            var due = Time.time + time;
            int i = invokes.Count;
            while (i > 0 && invokes[i - 1].Value.Value > due) i--;
            invokes.Insert(i, new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(b, new KeyValuePair<string, float>(name, due)));
        }

        static void RunInvokes()
        {
            var due = invokes.FindAll(x => Time.Reached(x.Value.Value));
            invokes.RemoveAll(x => Time.Reached(x.Value.Value));
            foreach (var x in due)
                if (!x.Key.destroyed && !Send(x.Key, x.Value.Key, null))
                    Debug.LogError("Trying to Invoke method: " + x.Key.GetType().Name + "." + x.Value.Key + " couldn't be called.");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (!b.go.activeInHierarchy || b.destroyed) { Debug.LogError("Coroutine couldn't be started because " + b.name + " is inactive"); return null; }
            var co = new Coroutine { owner = b, routine = routine };
            if (Advance(co)) coroutines.Add(co);
            return co;
        }

        static bool Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(co.owner, "coroutine", e); more = false; }
            if (!more) return false;
            co.wait = co.routine.Current;
            co.frame = Time.frameCount;
            var w = co.wait as WaitForSeconds;
            if (w != null) co.until = Time.time + w.seconds;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { coroutines.Remove(co); continue; }
                var w = co.wait;
                // A yielded Coroutine or any other object except WaitForSeconds and AsyncOperation
                // only waits one frame here, whereas Unity waits for a yielded Coroutine to
                // finish.
                bool ready = w is WaitForSeconds ? Time.Reached(co.until)
                    : w is AsyncOperation ? ((AsyncOperation)w).isDone
                    : co.frame < Time.frameCount;
                if (ready && !Advance(co)) coroutines.Remove(co);
            }
        }

        // ---- one frame ----
        internal static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            if (async != null)
            {
                // Progress rises by a fixed 0.25 each frame here, whereas a real Unity load takes
                // as long as the scene needs.
                async.progress = Math.Min(1f, async.progress + 0.25f);
                if (async.progress >= 1f) { async.isDone = true; pendingLevel = asyncLevel; async = null; }
            }
            if (pendingLevel >= 0) LoadNow(pendingLevel);
            Prepare();
            AndroidJavaObject.Answer();
            // FixedUpdate runs exactly once per frame in this stub, with physics stepped by
            // Time.deltaTime, whereas Unity runs it zero or more times per frame on its own fixed
            // timestep.
            Each("FixedUpdate");
            Physics.Step();
            Prepare();
            Each("Update");
            RunInvokes();
            RunCoroutines();
            foreach (var c in comps.ToArray()) if (c is Animation) ((Animation)c).Step(Time.deltaTime);
            GUI.Begin();
            // OnGUI is sent once per frame here, whereas Unity calls it several times per frame,
            // once for each GUI event such as layout, repaint and input.
            Each("OnGUI");
            GUI.End();
            ApplyDestroys();
            Input.EndFrame();
        }
    }
}
