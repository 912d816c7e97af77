// Stand-in for the Unity engine's Random (Unity 4.x/5.0 API): one seeded generator for the whole game.
namespace UnityEngine
{
    public static class Random
    {
        static int _seed = System.Environment.TickCount;
        static System.Random _rng = new System.Random(_seed);

        /// Setting the seed restarts the sequence (tests use it for repeatable runs).
        public static int seed
        {
            get { return _seed; }
            set { _seed = value; _rng = new System.Random(value); }
        }

        /// A float in [0, 1], both ends included.
        public static float value
        {
            get { return _rng.Next(0, 0x1000001) / (float)0x1000000; }
        }

        /// A float in [min, max], both ends included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        /// An int in [min, max): max is excluded; min is returned when max equals min.
        public static int Range(int min, int max)
        {
            if (max > min) return _rng.Next(min, max);
            if (max < min) return max + 1 + _rng.Next(0, min - max);
            return min;
        }
    }
}
