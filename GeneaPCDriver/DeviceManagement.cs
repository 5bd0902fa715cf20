using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GeneaPCDriver
{
    /// <summary>
    /// Windows message and event codes of device arrival and removal.
    /// </summary>
    public static class DeviceConnectionManagerConstants
    {
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
    }

    /// <summary>
    /// Finds the loggers plugged in by their device interface, and registers a window for
    /// notice of their arrival and removal (WM_DEVICECHANGE).
    /// </summary>
    public static class DeviceManagement
    {
        /// <summary>
        /// The device interface GUID that the loggers' WinUSB driver installation registers for
        /// them. The value here is the one the logger stand-in (stubs/logger) answers to; a real
        /// installation's GUID replaces it.
        /// </summary>
        public static readonly Guid GeneaInterfaceGuid = new Guid("6b2b4e3a-8c1f-4d5e-9a77-2f3e5c1d0b91");

        private const int DIGCF_PRESENT = 0x02;
        private const int DIGCF_DEVICEINTERFACE = 0x10;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        /// <summary>
        /// dbcc_name follows the size, device type, reserved field and class GUID.
        /// </summary>
        private const int DBCC_NAME_OFFSET = 28;

        [StructLayout(LayoutKind.Sequential)]
        private struct SP_DEVICE_INTERFACE_DATA
        {
            internal int cbSize;
            internal Guid InterfaceClassGuid;
            internal int Flags;
            internal IntPtr Reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_DEVICEINTERFACE
        {
            internal int dbcc_size;
            internal int dbcc_devicetype;
            internal int dbcc_reserved;
            internal Guid dbcc_classguid;
            internal short dbcc_name;
        }

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, int flags);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, IntPtr deviceInfoData, ref Guid interfaceClassGuid, int memberIndex, ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData);

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData, IntPtr deviceInterfaceDetailData, int deviceInterfaceDetailDataSize, ref int requiredSize, IntPtr deviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr notificationFilter, int flags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterDeviceNotification(IntPtr handle);

        /// <summary>
        /// The device paths of the loggers plugged in, for GENEAG3WinUSBPCDriver.InitialiseDevice.
        /// </summary>
        public static List<string> FindDevicePaths()
        {
            var paths = new List<string>();
            Guid guid = GeneaInterfaceGuid;
            IntPtr deviceInfoSet = SetupDiGetClassDevs(ref guid, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            if (deviceInfoSet == IntPtr.Zero || deviceInfoSet == new IntPtr(-1))
            {
                return paths;
            }
            try
            {
                var interfaceData = new SP_DEVICE_INTERFACE_DATA();
                interfaceData.cbSize = Marshal.SizeOf(interfaceData);
                for (int index = 0; SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref guid, index, ref interfaceData); index++)
                {
                    // The first call gives the size of the detail data: a size field, then the path.
                    int size = 0;
                    SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, IntPtr.Zero, 0, ref size, IntPtr.Zero);
                    IntPtr detail = Marshal.AllocHGlobal(size);
                    try
                    {
                        Marshal.WriteInt32(detail, IntPtr.Size == 4 ? 4 + Marshal.SystemDefaultCharSize : 8);
                        if (SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, detail, size, ref size, IntPtr.Zero))
                        {
                            paths.Add(Marshal.PtrToStringAuto(new IntPtr(detail.ToInt64() + 4)));
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(detail);
                    }
                }
            }
            finally
            {
                SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return paths;
        }

        /// <summary>
        /// Registers the window for WM_DEVICECHANGE of the loggers' interface; returns the handle
        /// to unregister with, or zero.
        /// </summary>
        public static IntPtr RegisterForDeviceNotifications(IntPtr windowHandle)
        {
            var filter = new DEV_BROADCAST_DEVICEINTERFACE();
            filter.dbcc_size = Marshal.SizeOf(filter);
            filter.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
            filter.dbcc_classguid = GeneaInterfaceGuid;
            IntPtr buffer = Marshal.AllocHGlobal(filter.dbcc_size);
            try
            {
                Marshal.StructureToPtr(filter, buffer, false);
                return RegisterDeviceNotification(windowHandle, buffer, DEVICE_NOTIFY_WINDOW_HANDLE);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static bool StopDeviceNotifications(IntPtr notificationHandle)
        {
            return UnregisterDeviceNotification(notificationHandle);
        }

        /// <summary>
        /// The device path carried by a WM_DEVICECHANGE message's lParam, or null when it is not a
        /// device interface.
        /// </summary>
        public static string GetDevicePath(IntPtr lParam)
        {
            if (lParam == IntPtr.Zero || Marshal.ReadInt32(lParam, 4) != DBT_DEVTYP_DEVICEINTERFACE)
            {
                return null;
            }
            return Marshal.PtrToStringAuto(new IntPtr(lParam.ToInt64() + DBCC_NAME_OFFSET));
        }
    }
}
