// Stand-in of the Unity 4 engine for this project: Debug logging, silent unless the environment sets UNITY_DEBUG=1
// (then written to stderr).
namespace UnityEngine
{
    public static class Debug
    {
        static readonly bool on = System.Environment.GetEnvironmentVariable("UNITY_DEBUG") == "1";
        public static void Log(object message) { if (on) System.Console.Error.WriteLine(message); }
        public static void LogError(object message) { Log(message); }
    }
}
