// Stand-in of the Unity 4 engine for this project: audio is recorded, not played ("sound <clip>", or
// "music <clip>" for a looping source).
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null) return;
            isPlaying = true;
            if (!mute) Host.Record((loop ? "music " : "sound ") + clip.name);
        }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { if (clip != null && !mute) Host.Record("sound " + clip.name); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
    }
}
