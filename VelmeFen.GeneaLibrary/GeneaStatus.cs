/*
 * Holds one status reading from a device, with setters that only this assembly can use.
 */
namespace VelmeFen.GeneaLibrary
{
    #region VelmeFen IO management

    public class GeneaStatus
    {
        public GeneaDataPoint SensorData { get; internal set; }
        public float Temperature { get; internal set; }

        public float BatteryVoltage { get; internal set; }

        public GeneaDeviceStatus DeviceStatus { get; internal set; }

        public GeneaDateTime DeviceTime { get; internal set; }

        /// <summary>
        /// Temperature is never assigned here, so it starts at 0, as BatteryVoltage does.
        /// </summary>
        public GeneaStatus()
        {
            SensorData = new GeneaDataPoint();
            DeviceStatus = GeneaDeviceStatus.NotConfigured;
            BatteryVoltage = 0;
            DeviceTime = new GeneaDateTime();
        }
    }
    #endregion VelmeFen IO management
}
