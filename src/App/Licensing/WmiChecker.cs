using System;
using System.Linq;
using System.Management;

namespace App.Licensing
{
    internal static class WmiChecker
    {
        public static bool IsBinaryRunning(string binaryName)
        {
            if (string.IsNullOrWhiteSpace(binaryName)) return false;
            try
            {
                return QueryRunningProcesses(binaryName);
            }
            catch (Exception ex)
            {
                Logger.LogWarning("bq.apj.apk", "apk" + binaryName + "apf" + ex.Message);
                return false;
            }
        }

        public static bool IsCurrentBinaryRunning()
        {
            return IsBinaryRunning(AppState.BinaryName);
        }
        private static bool QueryRunningProcesses(string binaryName)
        {
            using (var searcher = new ManagementObjectSearcher("apl"))
            {
                using (var results = searcher.Get())
                {
                    return results.Cast<ManagementObject>().Any(process =>
                            string.Equals(process["apm"]?.ToString(), binaryName, StringComparison.OrdinalIgnoreCase)
                    );
                }
            }
        }
    }
}
