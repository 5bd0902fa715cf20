using System;
using System.Threading;

namespace VelmeFen.DotNetLibrary
{
    public static class ThreadUtils
    {
        /// <summary>
        /// Wait until monitor returns false or there is a timeout.
        /// </summary>
        /// <param name="monitor">takes no arguments and returns a bool</param>
        /// <param name="timeout">Time in milliseconds</param>
        /// <returns>False if timed out</returns>
        public static bool WaitForTimeout(Func<bool> monitor, uint timeout) {
            // Wait until monitor returns false or there is a timeout.
            int ms = 0;
            // The monitor is checked before the timeout, and only sleep time is counted, not
            // monitor time. With timeout 25, the sleeps start at 0, 10 and 20, and false comes
            // back at 30 ms.
            while (monitor.Invoke()) {
                if (ms >= timeout) return false;   // TIMEOUT
                Thread.Sleep(10);
                ms += 10;
            }
            return true;
        }

        /// <summary>
        /// Wait until monitor returns false or there is a timeout.
        /// </summary>
        /// <param name="monitor">takes no arguments and returns a bool</param>
        /// <param name="timeout">Time in milliseconds</param>
        /// <returns>False if timed out</returns>
        public static bool WaitForTimeout(Func<bool> monitor, int timeout) {
            // A negative timeout becomes 0: false if the monitor is still true on its first call.
            return WaitForTimeout(monitor, (uint)(timeout > 0 ? timeout : 0));
        }
    }
}
