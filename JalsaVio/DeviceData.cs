/*
 * Gathers the six parts of one device's record and derives chart-scale accelerations from them.
 * The live axes come from the status readings and the recorded axes from the stored arrays. Both
 * are scaled by the accelerometer range that DeviceInfo takes from the device type. Z-axis
 * temperature compensation likewise pairs the live reading with the live temperature.
 */
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// Everything the program holds of one device: identity and settings, status, trial and
    /// subject information, calibration and recorded data.
    /// </summary>
    public class DeviceData
    {
        /// <summary>
        /// Every part is created here and the setters are private, so callers can read the parts'
        /// members without null checks.
        /// </summary>
        public DeviceData()
        {
            ObjDeviceInfo = new DeviceInfo();
            ObjDeviceStatusInfo = new DeviceStatusInfo();
            ObjTrialInfo = new TrialInfo();
            ObjSubjectInfo = new SubjectInfo();
            ObjCalibInfo = new CalibrationInformation();
            ObjRecordedData = new RecordedData();
        }

        public DeviceInfo ObjDeviceInfo { get; private set; }
        public DeviceStatusInfo ObjDeviceStatusInfo { get; private set; }
        public TrialInfo ObjTrialInfo { get; private set; }
        public SubjectInfo ObjSubjectInfo { get; private set; }
        public CalibrationInformation ObjCalibInfo { get; private set; }
        public RecordedData ObjRecordedData { get; private set; }

        public float DeviceAccXAxisNormalised
        {
            // The range is 32 for a GENEAction and 16 otherwise, so 8 g gives 0.5 + 8/16 = 1.0 on
            // a 16 g device and 0.75 on a GENEAction, with 0 g at 0.5.
            get { return GeneaCalibrator.NormaliseAxis(ObjDeviceStatusInfo.AccXaxis, ObjDeviceInfo.AccelerometerRange); }
        }

        public float DeviceAccYAxisNormalised
        {
            get { return GeneaCalibrator.NormaliseAxis(ObjDeviceStatusInfo.AccYaxis, ObjDeviceInfo.AccelerometerRange); }
        }

        public float DeviceAccZAxisNormalised
        {
            get { return GeneaCalibrator.NormaliseAxis(ObjDeviceStatusInfo.AccZaxis, ObjDeviceInfo.AccelerometerRange); }
        }

        public double RecordedAccXAxisNormalised(int index)
        {
            // The index must lie within the recorded arrays, and the range comes from the current
            // DeviceInfo, which must therefore describe the device the data came from.
            return GeneaCalibrator.NormaliseAxis(ObjRecordedData.ArrXaxis[index], ObjDeviceInfo.AccelerometerRange);
        }

        public double RecordedAccYAxisNormalised(int index)
        {
            return GeneaCalibrator.NormaliseAxis(ObjRecordedData.ArrYaxis[index], ObjDeviceInfo.AccelerometerRange);
        }

        public double RecordedAccZAxisNormalised(int index)
        {
            return GeneaCalibrator.NormaliseAxis(ObjRecordedData.ArrZaxis[index], ObjDeviceInfo.AccelerometerRange);
        }

        /// <summary>
        /// The Z reading corrected for the difference of the device's temperature from 30 degrees.
        /// </summary>
        public float DeviceAccZAxisTempCompensated(float tempComp)
        {
            return GeneaCalibrator.TemperatureCompensateAxis(ObjDeviceStatusInfo.AccZaxis, ObjDeviceStatusInfo.Temperature, tempComp);
        }
    }
}
