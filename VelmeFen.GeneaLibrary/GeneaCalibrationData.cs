/*
 * Holds per-axis accelerometer gain and offset, light meter volts and lux, a clock offset and an
 * electronic ID, settable only inside the library. A new instance starts at zero and empty, while
 * Default builds a separate instance filled with the default gains and light values.
 */
namespace VelmeFen.GeneaLibrary
{
    public class GeneaCalibrationData
    {
        public const short DEFAULT_ACCELGAIN = 25600;
        public const short DEFAULT_ACCELOFFSET = 0;
        public const short DEFAULT_LIGHTMETERVOLTS = 300;
        public const short DEFAULT_LIGHTMETERLUX = 800;

        #region Properties

        public short XAccelGain { get; internal set; }
        public short XAccelOffset { get; internal set; }
        public short YAccelGain { get; internal set; }
        public short YAccelOffset { get; internal set; }
        public short ZAccelGain { get; internal set; }
        public short ZAccelOffset { get; internal set; }
        public short LightMeterVolts { get; internal set; }
        public short LightMeterLux { get; internal set; }
        public short ClockOffset { get; internal set; }
        public string ElectronicID { get; internal set; }

        #endregion

        #region Construction

        /// <summary>
        /// Every numeric field starts at zero, so an instance built here has zero gain on all three
        /// axes until it is filled in.
        /// </summary>
        internal GeneaCalibrationData()
        {
            XAccelGain = 0;
            XAccelOffset = 0;
            YAccelGain = 0;
            YAccelOffset = 0;
            ZAccelGain = 0;
            ZAccelOffset = 0;
            LightMeterVolts = 0;
            LightMeterLux = 0;
            ClockOffset = 0;
            ElectronicID = "";
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Each read builds a new object, so a caller may change the result without touching other
        /// copies. ClockOffset and ElectronicID keep the constructor's 0 and empty string.
        /// </summary>
        static internal GeneaCalibrationData Default
        {
            get
            {
                GeneaCalibrationData result = new GeneaCalibrationData();
                result.XAccelGain = DEFAULT_ACCELGAIN;
                result.XAccelOffset = DEFAULT_ACCELOFFSET;
                result.YAccelGain = DEFAULT_ACCELGAIN;
                result.YAccelOffset = DEFAULT_ACCELOFFSET;
                result.ZAccelGain = DEFAULT_ACCELGAIN;
                result.ZAccelOffset = DEFAULT_ACCELOFFSET;
                result.LightMeterVolts = DEFAULT_LIGHTMETERVOLTS;
                result.LightMeterLux = DEFAULT_LIGHTMETERLUX;
                return result;
            }
        }

        #endregion
    }
}
