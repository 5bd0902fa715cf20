using System;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// A device's identity, capabilities and recording settings, as text the way the pages and
    /// files show them.
    /// </summary>
    public class DeviceInfo
    {
        public DeviceInfo()
        {
            CalibrationDate = new PageTime();
            StartTime = new PageTime();
            ConfigTime = new PageTime();
        }

        public string DeviceUniqueSerialCode { get; set; }
        public string DeviceType { get; set; }
        public string DeviceModel { get; set; }
        public string FirmwareVersion { get; set; }
        public PageTime CalibrationDate { get; set; }
        public int MemorySize { get; set; }
        public string BatterySizeAndType { get; set; }

        public string AccRange { get; set; }
        public string AccResolution { get; set; }
        public string AccUnits { get; set; }
        public bool LightSensorPresent { get; set; }
        public string LightmeterRange { get; set; }
        public string LightmeterResolution { get; set; }
        public string LightmeterUnits { get; set; }
        public bool TempSensorPresent { get; set; }
        public string TemperatureRange { get; set; }
        public string TemperatureResolution { get; set; }
        public string TemperatureUnits { get; set; }
        public bool ButtonPresent { get; set; }

        public float MeasurementFreq { get; set; }
        /// <summary>
        /// Hours.
        /// </summary>
        public int MeasurementPeriod { get; set; }
        public string StartMode { get; set; }
        public PageTime StartTime { get; set; }
        /// <summary>
        /// "GMT" or "GMT +hh:mm" / "GMT -hh:mm".
        /// </summary>
        public string TimeZone { get; set; }
        public string ConfigOperatorID { get; set; }
        public PageTime ConfigTime { get; set; }
        public DateTime SetConfigTime { get; set; }

        /// <summary>
        /// The accelerometer's range in g either side of zero for this device type.
        /// </summary>
        public short AccelerometerRange
        {
            get { return GeneaParser.ParseDeviceType(DeviceType ?? "") == GeneaDeviceType.GENEAction ? (short)32 : (short)16; }
        }

        /// <summary>
        /// An acceleration in g on the charts' scale, 0.5 for zero, as GeneaCalibrator.NormaliseAxis
        /// gives it but not clipped.
        /// </summary>
        public double NormaliseAxisValue(float value)
        {
            return 0.5 + value / AccelerometerRange;
        }

        public double DenormaliseAxisValue(float value)
        {
            return (value - 0.5) * AccelerometerRange;
        }
    }
}
