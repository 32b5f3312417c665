// Stand-in for System.Diagnostics.PerformanceCounter, whose "Memory"/"Available MBytes" counter reads 0 on
// Mono: compiled into the program, it serves that one counter from this machine's /proc/meminfo
// (MemAvailable, in MB); other counters are not found, as on a machine without them.
using System.IO;

namespace System.Diagnostics
{
    public class PerformanceCounter
    {
        public PerformanceCounter(string categoryName, string counterName)
        {
            if (categoryName != "Memory" || counterName != "Available MBytes")
                throw new InvalidOperationException("Counter " + categoryName + "\\" + counterName + " does not exist.");
        }

        public float NextValue()
        {
            foreach (string line in File.ReadAllLines("/proc/meminfo"))
            {
                if (line.StartsWith("MemAvailable:"))
                    return long.Parse(line.Substring(13).Trim().Split(' ')[0]) / 1024f;
            }
            return 0;
        }
    }
}
