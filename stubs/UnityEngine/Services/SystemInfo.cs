// Stand-in for UnityEngine.SystemInfo: plain facts of the machine this runs on (no graphics device).
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
namespace UnityEngine
{
    public partial class SystemInfo
    {
        public static int processorCount => Environment.ProcessorCount;
        public static string processorType
        {
            get
            {
                try { var l = File.ReadLines("/proc/cpuinfo").FirstOrDefault(s => s.StartsWith("model name")); if (l != null) return l.Substring(l.IndexOf(':') + 1).Trim(); } catch { }
                return RuntimeInformation.ProcessArchitecture.ToString();
            }
        }
        /// <summary>
        /// Gives the megabytes the .NET GC may use, which a container or heap limit can set below
        /// the physical RAM Unity reports.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static string graphicsDeviceName => "Null Device";
        public static int graphicsMemorySize => 0;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string deviceModel => Environment.MachineName;
        public static string deviceName => Environment.MachineName;
        public static string deviceUniqueIdentifier
        {
            get
            {
                try { if (File.Exists("/etc/machine-id")) return File.ReadAllText("/etc/machine-id").Trim(); } catch { }
                return Environment.MachineName;
            }
        }
    }
}
