// Stand-in for UnityEngine.Random (int Range excludes max, float Range includes it).
namespace UnityEngine
{
    public partial class Random
    {
        static System.Random s_Rng = new System.Random();
        /// <summary>
        /// A seed gives System.Random's sequence, not the sequence Unity gives for that seed.
        /// </summary>
        public static void InitState(int seed) { s_Rng = new System.Random(seed); }
        public static float value => s_Rng.Next(0, 0x1000001) / (float)0x1000000;
        public static int Range(int min, int max) => min == max ? min : min < max ? s_Rng.Next(min, max) : s_Rng.Next(max + 1, min + 1);
        public static float Range(float min, float max) => min + (max - min) * value;
        public static Vector2 insideUnitCircle { get { float a = value * Mathf.PI * 2f, r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }
    }
}
