/*
 * Gathers everything describing one device into a GeneaDeviceSetup, whose constructor creates each
 * part object so that none of its properties starts out null. The identity and capability classes
 * have internal constructors and internal setters, so only code in this assembly can create or
 * fill them, and other callers can only read them. Until filled, they hold empty strings, false
 * flags, a zero memory size and the Unknown device type.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    #region DeviceInfo classes
    /// <summary>
    /// Each property has a private setter, so it keeps the object made in the constructor for the
    /// life of the setup.
    /// </summary>
    public class GeneaDeviceSetup
    {
        public GeneaDeviceIdentity DeviceIdentity { get; private set; }

        public GeneaDeviceCaps DeviceCaps { get; private set; }

        public GeneaConfigInfo ConfigInfo { get; private set; }

        public GeneaTrialInfo TrialInfo { get; private set; }

        public GeneaSubjectInfo SubjectInfo { get; private set; }

        public GeneaCalibrationData CalibrationData { get; private set; }

        public GeneaMemoryStatus MemoryStatus { get; private set; }

        public GeneaDeviceSetup()
        {
            DeviceIdentity = new GeneaDeviceIdentity();
            DeviceCaps = new GeneaDeviceCaps();
            ConfigInfo = new GeneaConfigInfo();
            TrialInfo = new GeneaTrialInfo();
            SubjectInfo = new GeneaSubjectInfo();
            CalibrationData = new GeneaCalibrationData();
            MemoryStatus = new GeneaMemoryStatus();
        }
    }

    public class GeneaDeviceIdentity
    {
        /// <summary>
        /// GeneaDeviceManager._StartDeviceFileStream builds stream file names from DeviceType, this
        /// code and the current time, so an identity that was never filled gives a name starting
        /// "Unknown--".
        /// </summary>
        public string DeviceUniqueSerialCode { get; internal set; }
        public GeneaDeviceType DeviceType { get; internal set; }
        public string DeviceModel { get; internal set; }
        public string FirmwareVersion { get; internal set; }
        public GeneaDateTime CalibrationDate { get; internal set; }
        /// <summary>
        /// A 16-bit unsigned value, so it can only hold 0 to 65535.
        /// </summary>
        public UInt16 MemorySize { get; internal set; }
        public string BatterySizeAndType { get; internal set; }

        /// <summary>
        /// Internal, so outside this assembly an identity is only reached through
        /// GeneaDeviceSetup.DeviceIdentity.
        /// </summary>
        internal GeneaDeviceIdentity()
        {
            DeviceUniqueSerialCode = "";
            DeviceType = GeneaDeviceType.Unknown;
            DeviceModel = "";
            FirmwareVersion = "";
            CalibrationDate = new GeneaDateTime();
            MemorySize = 0;
            BatterySizeAndType = "";
        }
    }

    public class GeneaDeviceCaps
    {
        public string AccelRange { get; internal set; }
        public string AccelResolution { get; internal set; }
        public string AccelUnits { get; internal set; }
        public bool IsLightSensorPresent { get; internal set; }
        public string LightmeterRange { get; internal set; }
        public string LightmeterResolution { get; internal set; }
        public string LightmeterUnits { get; internal set; }
        public bool IsTempSensorPresent { get; internal set; }
        public string TemperatureRange { get; internal set; }
        public string TemperatureResolution { get; internal set; }
        public string TemperatureUnits { get; internal set; }
        public bool IsButtonPresent { get; internal set; }

        /// <summary>
        /// The defaults describe a device with no light sensor, no temperature sensor and no button
        /// until the assembly sets these values.
        /// </summary>
        internal GeneaDeviceCaps()
        {
            AccelRange = "";
            AccelResolution = "";
            AccelUnits = "";
            IsLightSensorPresent = false;
            LightmeterRange = "";
            LightmeterResolution = "";
            LightmeterUnits = "";
            IsTempSensorPresent = false;
            TemperatureRange = "";
            TemperatureResolution = "";
            TemperatureUnits = "";
            IsButtonPresent = false;
        }
    }
    #endregion DeviceInfo classes
}
