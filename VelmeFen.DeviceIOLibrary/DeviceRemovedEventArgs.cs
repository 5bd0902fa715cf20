using System;

namespace VelmeFen.DeviceIOLibrary
{
    ///<summary>
    /// Event args for the DeviceRemoved event raised by the DeviceIOManagerBase
    ///</summary>
    public class DeviceRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the ID and name only, because the device object may already be gone.
        /// </summary>
        public readonly Guid DeviceID;
        public readonly string DeviceName;

        public DeviceRemovedEventArgs(Guid deviceID, string deviceName)
        {
            DeviceID = deviceID;
            DeviceName = deviceName;
        }
    }
}
