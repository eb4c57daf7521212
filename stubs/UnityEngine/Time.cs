// Stand-in of the Unity 4 engine for this project: Time, advanced by the fixed 0.02 s frames of the player loop.
namespace UnityEngine
{
    public static class Time
    {
        static double t;
        public static float time { get { return (float)t; } }
        internal static int frameCount;
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float deltaTime { get { return 0.02f; } }
        internal static void Advance() { frameCount++; t += deltaTime; }
        // Timers compare with this slack so that float sums of 0.02 land on the intended frame.
        internal static bool Reached(float due) { return due <= time + 1e-4f; }
        internal static void Reset() { t = 0; frameCount = 0; }
    }
}
