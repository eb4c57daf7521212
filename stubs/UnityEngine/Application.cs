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
        public static NetworkReachability internetReachability { get { return Host.Reachability; } }

        public static void LoadLevel(int index) { PlayerLoop.pendingLevel = index; PlayerLoop.async = null; }
        public static AsyncOperation LoadLevelAsync(int index)
        {
            PlayerLoop.asyncLevel = index;
            return PlayerLoop.async = new AsyncOperation();
        }
        /// <summary>
        /// In this stub, quitting only records the call and sets a flag; Unity closes the running
        /// player.
        /// </summary>
        public static void Quit() { Host.Quit = true; Host.Record("quit"); }
        public static void OpenURL(string url) { Host.Record("url " + url); }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 960 by 640 in this stub; Unity reports the real screen size.
        /// </summary>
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
                return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(System.IO.Path.GetFullPath(PlayerPrefs.path)))).ToLowerInvariant();
            }
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { Host.Record("vibrate"); }
    }
}
