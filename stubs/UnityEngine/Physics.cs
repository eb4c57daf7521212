// Stand-in of the Unity 4 engine for this project: plain physics (gravity and velocity on rigidbodies, box
// colliders overlapping on x/y: trigger enter, collision enter with a push-out and bounce on top of a static one).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
    }

    public class PhysicMaterial : Object
    {
        public float bounciness { get; set; }
    }

    public class Collider : Component
    {
        PhysicMaterial _material;
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get { return _material ?? (_material = new PhysicMaterial()); } set { _material = value; } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal override void AfterClone() { if (_material != null) _material = new PhysicMaterial { bounciness = _material.bounciness }; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds(transform.position, Vector3.Scale(new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)), size));
            }
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min { get { return center - size * 0.5f; } }
        public Vector3 max { get { return center + size * 0.5f; } }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        static HashSet<long> touching = new HashSet<long>();
        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); touching.Clear(); }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var cols = new List<Collider>();
            foreach (var c in PlayerLoop.comps.ToArray())
            {
                var r = c as Rigidbody;
                if (r != null && !r.destroyed && !r.isKinematic && r.go.activeInHierarchy)
                {
                    if (r.useGravity) r.velocity += gravity * dt;
                    r.transform.position += r.velocity * dt;
                }
                var col = c as Collider;
                if (col != null && !col.destroyed && col.enabled && col.go.activeInHierarchy) cols.Add(col);
            }
            var bs = cols.ConvertAll(c => c.bounds);
            var rbs = cols.ConvertAll(c => c.go.rigidbody);
            var now = new HashSet<long>();
            var events = new List<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    Rigidbody ra = rbs[i], rb = rbs[j];
                    if (a.go == b.go || !Overlap(bs[i], bs[j])) continue;
                    long key = a.id < b.id ? (long)a.id << 32 | (uint)b.id : (long)b.id << 32 | (uint)a.id;
                    now.Add(key);
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        bool ma = ra != null && !ra.isKinematic, mb = rb != null && !rb.isKinematic;
                        if (ma && !mb) PushOut(a, ra, b);
                        if (mb && !ma) PushOut(b, rb, a);
                    }
                    // Only enter events are raised in this stub, whereas Unity also sends
                    // OnTriggerStay, OnTriggerExit, OnCollisionStay and OnCollisionExit.
                    if (!touching.Contains(key)) events.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            touching = now;
            foreach (var e in events)
            {
                Collider a = e.Key, b = e.Value;
                // These messages go out even when neither collider has a rigidbody, whereas Unity
                // raises trigger and collision events only when at least one of the pair has a
                // rigidbody.
                if (a.isTrigger || b.isTrigger)
                {
                    a.go.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    b.go.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    a.go.SendMessage("OnCollisionEnter", new Collision { gameObject = b.go }, SendMessageOptions.DontRequireReceiver);
                    b.go.SendMessage("OnCollisionEnter", new Collision { gameObject = a.go }, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        /// <summary>
        /// Only x and y are compared in this stub, so colliders far apart on z still touch, unlike
        /// Unity, whose 3D physics tests all three axes.
        /// </summary>
        static bool Overlap(Bounds a, Bounds b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y;
        }

        // The moving body lands on top of the static collider and bounces back up by the average
        // of the two materials' bounciness (Unity's default bounce combine).
        static void PushOut(Collider moving, Rigidbody body, Collider ground)
        {
            Bounds m = moving.bounds, g = ground.bounds;
            if (m.center.y < g.center.y) return;
            body.transform.position += new Vector3(0, g.max.y - m.min.y, 0);
            var v = body.velocity;
            if (v.y < 0) body.velocity = new Vector3(v.x, -v.y * (moving.material.bounciness + ground.material.bounciness) / 2, v.z);
        }
    }
}
