// Stand-in for Unity's Random: seeded pseudo-random numbers.
namespace UnityEngine
{
    public static class Random
    {
        static int seedValue = System.Environment.TickCount;
        static System.Random rng = new System.Random(seedValue);
        public static int seed { get => seedValue; set => InitState(value); }
        public static void InitState(int s) { seedValue = s; rng = new System.Random(s); }
        /// <summary>
        /// Never 1 here; Unity's value can return 1.
        /// </summary>
        public static float value => (float)rng.NextDouble();
        public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static Vector3 insideUnitSphere
        {
            get { while (true) { var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); if (v.sqrMagnitude <= 1) return v; } }
        }
    }
}
