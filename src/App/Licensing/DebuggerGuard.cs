using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace App.Licensing
{
    internal static class DebuggerGuard
    {
        [DllImport("kernel32.dll")]
        private static extern bool IsDebuggerPresent();

        [DllImport("kernel32.dll")]
        private static extern bool CheckRemoteDebuggerPresent(IntPtr processHandle, ref bool isDebuggerPresent);
        public static void EnforceNoDebugger()
        {
            if (IsDebuggerDetected())
                Terminate();
        }
        private static bool IsDebuggerDetected()
        {
            return IsNativeDebuggerPresent() || IsRemoteDebuggerPresent() || IsManagedDebuggerAttached();
        }

        private static bool IsNativeDebuggerPresent()
        {
            return IsDebuggerPresent();
        }

        private static bool IsRemoteDebuggerPresent()
        {
            var isRemote = false;
            CheckRemoteDebuggerPresent(Process.GetCurrentProcess().Handle, ref isRemote);
            return isRemote;
        }

        private static bool IsManagedDebuggerAttached()
        {
            return Debugger.IsAttached;
        }

        private static void Terminate()
        {
            Environment.FailFast(null);
        }
    }
}
