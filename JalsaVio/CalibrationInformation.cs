namespace JalsaVio
{
    /// <summary>
    /// A device's calibration: accelerometer gains and offsets, light meter volts and lux.
    /// </summary>
    public class CalibrationInformation
    {
        public short Xgain { get; set; }
        public short Xoffset { get; set; }
        public short Ygain { get; set; }
        public short Yoffset { get; set; }
        public short Zgain { get; set; }
        public short Zoffset { get; set; }
        public short Volts { get; set; }
        public short Lux { get; set; }
        public short ClockOffset { get; set; }
        public string DeviceElectronicID { get; set; }
    }
}
