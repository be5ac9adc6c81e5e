// Stand-in for the engine's Random (not the real engine): seeded (0 unless InitState says otherwise), so a run repeats.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random(0);

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        // From 0 to 1, both included.
        public static float value
        {
            get { return random.Next(16777217) / 16777216f; }
        }

        // max excluded; max not above min gives min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        // max included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
