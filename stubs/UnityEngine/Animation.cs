// Stand-in of the Unity 4 engine for this project: Animation with clips the host registers (name, length,
// a method sent to the object when the clip ends); states by name; playAutomatically on activation.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();
        public bool playAutomatically;
        bool wasLive;

        // Stand-in only: registers a clip.
        public void AddClip(string name, float length, string endMessage = null)
        {
            var s = this[name];
            s.registered = true; s.length = length; s.endMessage = endMessage;
        }

        /// <summary>
        /// In this stub, a name with no state creates and keeps a new, unregistered state; Unity
        /// returns null for a clip it does not have.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                var s = states.Find(x => x.name == name);
                if (s == null) states.Add(s = new AnimationState { name = name });
                return s;
            }
        }

        public void Play(string animation)
        {
            var s = states.Find(x => x.name == animation && x.registered);
            // In this stub an unknown clip is ignored silently; Unity's Play returns false
            // instead.
            if (s == null) return;
            foreach (var o in states) if (o != s) { o.playing = false; o.time = 0; }
            if (!s.playing) { s.playing = true; s.time = 0; }
        }

        internal void Step(float dt)
        {
            bool live = Live;
            var first = states.Find(x => x.registered);
            if (live && !wasLive && playAutomatically && first != null) Play(first.name);
            wasLive = live;
            if (!live) return;
            foreach (var s in states.ToArray())
            {
                if (!s.playing) continue;
                s.time += dt * s.speed;
                if (s.time < s.length) continue;
                s.playing = false; s.time = 0;
                if (s.endMessage != null) go.SendMessage(s.endMessage, null, SendMessageOptions.DontRequireReceiver);
            }
        }

        internal override void AfterClone()
        {
            states = states.ConvertAll(s => (AnimationState)s.MemberwiseCopy());
            wasLive = false;
        }
    }

    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
        internal float time, length;
        internal bool playing, registered;
        internal string name, endMessage;
        internal object MemberwiseCopy() { return MemberwiseClone(); }
    }
}
