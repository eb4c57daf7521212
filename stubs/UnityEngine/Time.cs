// Stand-in of the Unity 4 engine for this project: Time, advanced by the fixed 0.02 s frames of the player loop.
namespace UnityEngine
{
    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static double t;
        public static float time { get { return (float)t; } }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        internal static void Advance() { frameCount++; t += deltaTime; }
        // Timers compare with this slack so that float sums of 0.02 land on the intended frame.
        internal static bool Reached(float due) { return due <= time + 1e-4f; }
        internal static void Reset() { t = 0; frameCount = 0; fixedDeltaTime = 0.02f; timeScale = 1f; }
    }
}
