// Stand-in for UnityEngine.Time (Unity engine clock; advanced by the runner, one Tick a frame).
namespace UnityEngine
{
    public partial class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        internal static void Tick(float dt)
        {
            // Unlike Unity, deltaTime is not capped at maximumDeltaTime, and fixedTime copies time
            // instead of advancing in fixedDeltaTime steps.
            unscaledDeltaTime = dt; deltaTime = dt * timeScale;
            unscaledTime += dt; realtimeSinceStartup += dt; time += deltaTime; timeSinceLevelLoad += deltaTime; fixedTime = time;
            frameCount++;
        }
        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = timeSinceLevelLoad = fixedTime = 0f;
            frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f;
        }
    }
}
