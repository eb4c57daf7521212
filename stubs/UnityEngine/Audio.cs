// Stand-in of the Unity 4 engine for this project: audio is recorded, not played ("sound <clip>", or
// "music <clip>" for a looping source).
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        public void Play() { if (clip != null) Host.Record((loop ? "music " : "sound ") + clip.name); }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { if (clip != null) Host.Record("sound " + clip.name); }
    }
}
