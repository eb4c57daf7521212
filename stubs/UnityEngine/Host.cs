// Stand-in of the Unity 4 engine for this project: Host is the Unity player's side (registering scenes and
// prefabs, stepping frames, delivering input, recording devices and services). Not part of Unity's API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static event Action<string> Recorded;
        public static bool Quit;
        public static bool BillingPaid; // set only by tests: the billing bridge then answers paid

        public static void Reset(string prefsPath)
        {
            PlayerLoop.Reset();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Physics.Reset();
            Random.seed = 0;
            Quit = false;
            BillingPaid = false;
            AndroidJavaObject.answers.Clear();
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            PlayerPrefs.Open(prefsPath);
        }

        public static void RegisterScene(int index, string name, Action build) { PlayerLoop.scenes[index] = new KeyValuePair<string, Action>(name, build); }
        public static void RegisterPrefab(string path, Func<GameObject> build) { PlayerLoop.prefabs[path] = build; }
        public static void LoadScene(int index) { PlayerLoop.LoadNow(index); }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) PlayerLoop.Frame(); }
        public static void Run(float seconds) { Step((int)Math.Ceiling(seconds / 0.02f - 1e-4)); }

        public static void PressKey(KeyCode key) { Input.pending.Add(key); }
        public static void ClickGui(float x, float y) { GUI.pendingClick = new Vector3(x, y, 0); }
        public static void ApplicationPause(bool paused) { PlayerLoop.Each("OnApplicationPause", paused); }
        public static void ApplicationFocus(bool focus) { PlayerLoop.Each("OnApplicationFocus", focus); }

        public static void Record(string what) { var r = Recorded; if (r != null) r(what); }

        public static IEnumerable<GameObject> SceneObjects { get { return PlayerLoop.objects.FindAll(g => !g.destroyed); } }
    }
}
