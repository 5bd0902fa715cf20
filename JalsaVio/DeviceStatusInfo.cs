/*
 * Holds one device's live readings and status text, together with the choices for extracting its
 * data to a file. DeviceData reads the three axes and the temperature from here for its normalised
 * and compensated values.
 */
namespace JalsaVio
{
    /// <summary>
    /// A device's current status and sensor readings, and the settings of an extraction from it.
    /// </summary>
    public class DeviceStatusInfo
    {
        /// <summary>
        /// Public backing field of NoPagesAvailable, so writing either one changes both.
        /// </summary>
        public uint m_NoPagesAvailable;

        public DeviceStatusInfo()
        {
            // Created here so that readers of DeviceTime always find an object.
            DeviceTime = new PageTime();
        }

        public uint NoPagesAvailable
        {
            get { return m_NoPagesAvailable; }
            set { m_NoPagesAvailable = value; }
        }

        public float AccXaxis { get; set; }
        public float AccYaxis { get; set; }
        public float AccZaxis { get; set; }
        public float LightMeter { get; set; }
        public string ButtonStatus { get; set; }
        public float Temperature { get; set; }
        public float BatteryVoltage { get; set; }
        public string DeviceStatus { get; set; }
        public PageTime DeviceTime { get; set; }
        public string BinFilePath { get; set; }
        public bool SaveAsCSV { get; set; }
        public string ExtractNotes { get; set; }
        public string ExtractOperatorID { get; set; }
    }
}
