using System;
using System.Runtime.InteropServices;

namespace JalsaVio.Utility
{
    /// <summary>
    /// Keeps the PC from sleeping while devices stream. Where Windows' power calls are missing it
    /// does nothing.
    /// </summary>
    public static class WinUtils
    {
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint flags);

        /// <summary>
        /// keepSystemAwake stops the system sleeping, keepDisplayOn the display turning off;
        /// both false lets them again.
        /// </summary>
        public static void SetSystemKeepAwake(bool keepSystemAwake, bool keepDisplayOn)
        {
            try
            {
                SetThreadExecutionState(ES_CONTINUOUS | (keepSystemAwake ? ES_SYSTEM_REQUIRED : 0) | (keepDisplayOn ? ES_DISPLAY_REQUIRED : 0));
            }
            catch (Exception)
            {
            }
        }
    }
}
