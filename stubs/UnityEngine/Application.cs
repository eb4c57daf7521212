// Stand-in of the Unity 4 engine for this project: Application (scene loading, paths, quit and URLs recorded),
// AsyncOperation, Screen, SystemInfo and Handheld.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return Host.Reachability; } }

        public static void LoadLevel(int index) { PlayerLoop.pendingLevel = index; PlayerLoop.async = null; }
        public static void LoadLevel(string name) { LoadLevel(Index(name)); }
        public static AsyncOperation LoadLevelAsync(int index)
        {
            PlayerLoop.asyncLevel = index;
            return PlayerLoop.async = new AsyncOperation();
        }
        public static void Quit() { Host.Quit = true; Host.Record("quit"); }
        public static void OpenURL(string url) { Host.Record("url " + url); }

        static int Index(string name)
        {
            foreach (var kv in PlayerLoop.scenes) if (kv.Value.Key == name) return kv.Key;
            Debug.LogError("Level " + name + " is not registered");
            return -1;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public static class SystemInfo
    {
        // A stable id per PlayerPrefs file: the hash of its full path.
        public static string deviceUniqueIdentifier
        {
            get
            {
                var p = PlayerPrefs.Path == null ? Environment.MachineName : System.IO.Path.GetFullPath(PlayerPrefs.Path);
                return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(p))).ToLowerInvariant();
            }
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { Host.Record("vibrate"); }
    }
}
