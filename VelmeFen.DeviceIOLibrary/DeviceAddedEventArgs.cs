using System;

namespace VelmeFen.DeviceIOLibrary
{
    ///<summary>
    ///Event args for the DeviceAdded event raised by the DeviceIOManager
    ///</summary>
    public class DeviceAddedEventArgs : EventArgs
    {
        /// <summary>
        /// May be null; DeviceIOManagerBase.OnDeviceAdded checks for that.
        /// </summary>
        public readonly IDeviceIO Device;
        public DeviceAddedEventArgs(IDeviceIO device)
        {
            Device = device;
        }
    }
}
