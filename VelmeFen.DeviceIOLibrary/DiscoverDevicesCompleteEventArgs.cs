namespace VelmeFen.DeviceIOLibrary
{
    /**
    * Event raised when a device discovery operation has been completed  (see IDeviceIODiscoveryManager.DiscoverDevicesComplete)
    */
    public class DiscoverDevicesCompleteEventArgs
    {
        /// <summary>
        /// Total seen in this discovery pass, both existing and new.
        /// </summary>
        public int NumDevices { get; private set; }  //Number of devices found in discovery

        public int NumNewDevices { get; private set; }  //Number of new devices added

        /// <summary>
        /// Devices that were known before but not found in this pass.
        /// </summary>
        public int NumUndiscoveredDevices { get; private set; } //Number of devices removed


        /**
        * Constructor
        * @param Number of devices found in discovery
        * @param Number of devices added
        * @param Number of devices removed
        */
        public DiscoverDevicesCompleteEventArgs(int numDevices, int numNewDevices, int numUndiscoveredDevices)
        {
            NumDevices = numDevices;
            NumNewDevices = numNewDevices;
            NumUndiscoveredDevices = numUndiscoveredDevices;
        }
    }
}
