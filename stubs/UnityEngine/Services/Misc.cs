// Stand-in for small Unity engine services: Caching, QualitySettings, RenderSettings, Microphone (none present), Profiler.
namespace UnityEngine
{
    public partial class Caching { public static bool CleanCache() => true; }
    public partial class QualitySettings { public static int vSyncCount { get; set; } = 1; }
    public partial class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static Rendering.DefaultReflectionMode defaultReflectionMode { get; set; }
    }
    public partial class Microphone
    {
        public static string[] devices => new string[0];
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) => null;
        public static void End(string deviceName) { }
        public static bool IsRecording(string deviceName) => false;
        public static int GetPosition(string deviceName) => 0;
    }
    public partial class Profiler
    {
        public static uint usedHeapSize => Profiling.Profiler.usedHeapSize;
        public static uint GetMonoUsedSize() => Profiling.Profiler.GetMonoUsedSize();
    }
}
namespace UnityEngine.Profiling
{
    public partial class Profiler
    {
        /// <summary>
        /// This reports the .NET garbage collector's managed total, cast to uint, rather than the
        /// heap figure Unity reports.
        /// </summary>
        public static uint usedHeapSize => (uint)System.GC.GetTotalMemory(false);
        public static uint GetMonoUsedSize() => (uint)System.GC.GetTotalMemory(false);
    }
}
