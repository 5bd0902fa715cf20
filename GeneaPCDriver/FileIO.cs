using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;

namespace GeneaPCDriver {
    /// <summary>
    /// Opens the device interface path that the device enumeration gives, for WinUSB.
    /// </summary>
    internal static class FileIO
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern SafeFileHandle CreateFile(string lpFileName,
         uint dwDesiredAccess,
         int dwShareMode,
         IntPtr lpSecurityAttributes,
         int dwCreationDisposition,
         int dwFlagsAndAttributes,
         int hTemplateFile);
    }
}
