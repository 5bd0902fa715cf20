using System;
using System.Collections.Generic;

using VelmeFen.DotNetLibrary;

namespace VelmeFen.DeviceIOLibrary
{
    ///<summary>
    /// Interface defining device IO discovery manager interface.
    ///</summary>

    public interface IDeviceIOManager : IDisposable
    {
        /// <summary>
        /// Write-only; setting it to null throws in DeviceIOManagerBase.
        /// </summary>
        IErrorLog ErrorLog
        {
            set;
        }
        /// <summary>
        /// New devices copy this value when they are added.
        /// </summary>
        bool IsLogRawDataEnabled
        {
            get;
            set;
        }

        void StartMonitor();
        /// <summary>
        /// timeout is the longest time in ms to wait for monitor threads to finish.
        /// </summary>
        void StopMonitor(uint timeout = 0u);

        bool IsMonitoring
        {
            get;
        }

        /// <summary>
        /// Implementations may return a copy; MultiDeviceIOManager does.
        /// </summary>
        List<IDeviceIO> Devices
        {
            get;
        }

        ///<summary>
        ///Raised when an error has been logged
        ///</summary>
        event EventHandler<ErrorLogEventArgs> ErrorEvent;

        ///<summary>
        ///Raised when a device is added
        ///</summary>
        event EventHandler<DeviceAddedEventArgs> DeviceAdded;

        ///<summary>
        ///Raised when a device is removed
        ///</summary>
        event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

        ///<summary>
        ///Raised when a device discovery operation is about to start
        ///</summary>
        event EventHandler DiscoverDevicesStart;

        ///<summary>
        ///Raised when a device discovery operation has completed
        ///</summary>
        event EventHandler<DiscoverDevicesCompleteEventArgs> DiscoverDevicesComplete;
    }
}
