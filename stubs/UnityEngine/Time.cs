// Stand-in for the engine's Time (not the real engine): simulated time that Engine.Frame moves on.
namespace UnityEngine
{
    public static class Time
    {
        // Kept as doubles so that many small steps add up exactly enough.
        internal static double now;
        internal static double unscaledNow;

        public static float time
        {
            get { return (float)now; }
        }

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        // Scales time, deltaTime, FixedUpdate and WaitForSeconds.
        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; } = 0.02f;
    }
}
