/*
 * Holds the fixed label texts for GENEA data as internal string constants, grouped under the
 * section comments: device identity, configuration, trial, extract, subject, calibration, memory
 * status, data page, point data and file source. Several sections have a heading key, such as
 * "Configuration Info" or "Subject Info", followed by the field keys that belong to it. The file
 * source group ends with sensor description texts, mostly as one type and info pair for each
 * sensor. Because every member is const, a changed text changes every use of that constant in the
 * assembly at once.
 */
namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Static and internal, so the class has no instances and its keys are reachable only from this
    /// assembly.
    /// </summary>
    internal static class GeneaParam
    {
        // GENEA device identity
        public const string DEVICE_IDENTITY = "Device Identity";
        public const string DEVICE_UNIQUE_SERIAL_CODE = "Device Unique Serial Code";

        public const string DEVICE_TYPE = "Device Type";
        public const string DEVICE_MODEL = "Device Model";
        public const string DEVICE_FIRMWARE_VERSION = "Device Firmware Version";
        public const string CALIBRATION_DATE = "Calibration Date";
        /// <summary>
        /// The constant name is misspelled but the key text is correct; keep the key text as it is.
        /// </summary>
        public const string BATTERY_SIZE_AND_TYPE = "Battery Size and Type";

        /// <summary>
        /// A second heading inside the identity group. Its keys join the sensor name to the
        /// quantity, such as "Accelerometer Range", unlike the generic Range, Resolution and Units
        /// keys in the file source group.
        /// </summary>
        public const string DEVICE_CAPABILITIES = "Device Capabilities";
        public const string ACCELEROMETER_RANGE = "Accelerometer Range";
        public const string ACCELEROMETER_RESOLUTION = "Accelerometer Resolution";
        public const string ACCELEROMETER_UNITS = "Accelerometer Units";
        public const string LIGHT_METER_RANGE = "Light Meter Range";
        public const string LIGHT_METER_RESOLUTION = "Light Meter Resolution";
        public const string LIGHT_METER_UNITS = "Light Meter Units";
        public const string TEMPERATURE_SENSOR_RANGE = "Temperature Sensor Range";
        public const string TEMPERATURE_SENSOR_RESOLUTION = "Temperature Sensor Resolution";
        public const string TEMPERATURE_SENSOR_UNITS = "Temperature Sensor Units";

        // GENEA config info
        public const string CONFIGURATION_INFO = "Configuration Info";
        public const string MEASUREMENT_FREQUENCY = "Measurement Frequency";
        public const string MEASUREMENT_PERIOD = "Measurement Period";
        public const string START_MODE = "Start Mode";
        public const string START_TIME = "Start Time";
        /// <summary>
        /// Start time and time zone are separate keys, so a time zone text is a field of its own.
        /// </summary>
        public const string TIME_ZONE = "Time Zone";

        // GENEA trial info
        public const string TRIAL_INFO = "Trial Info";
        public const string TRIAL_NOTES = "Trial Notes";
        public const string STUDY_CENTRE = "Study Centre";
        public const string STUDY_CODE = "Study Code";
        public const string INVESTIGATOR_ID = "Investigator ID";
        public const string EXERCISE_TYPE = "Exercise Type";
        public const string CONFIG_OPERATOR_ID = "Config Operator ID";
        public const string CONFIG_TIME = "Config Time";
        public const string CONFIG_NOTES = "Config Notes";

        // GENEA extract info
        public const string EXTRACT_OPERATOR_ID = "Extract Operator ID";
        public const string EXTRACT_TIME = "Extract Time";
        public const string EXTRACT_NOTES = "Extract Notes";

        // GENEA subject info
        public const string SUBJECT_INFO = "Subject Info";
        public const string DEVICE_LOCATION_CODE = "Device Location Code";
        public const string SUBJECT_CODE = "Subject Code";
        public const string DATE_OF_BIRTH = "Date of Birth";
        public const string SEX = "Sex";
        public const string HEIGHT = "Height";
        public const string WEIGHT = "Weight";
        public const string HANDEDNESS_CODE = "Handedness Code";
        public const string SUBJECT_NOTES = "Subject Notes";

        // GENEA calibration info
        public const string CALIBRATION_DATA = "Calibration Data";
        /// <summary>
        /// These axis keys are all lowercase, unlike most keys here. Case is part of each text, so
        /// copy it exactly when adding a similar key.
        /// </summary>
        public const string X_GAIN = "x gain";
        public const string X_OFFSET = "x offset";
        public const string Y_GAIN = "y gain";
        public const string Y_OFFSET = "y offset";
        public const string Z_GAIN = "z gain";
        public const string Z_OFFSET = "z offset";
        public const string VOLTS = "Volts";
        public const string LUX = "Lux";
        public const string CLOCK_OFFSET = "Clock Offset";

        // GENEA memory status info
        public const string ELECTRONIC_ID = "Electronic ID";
        /// <summary>
        /// In this group the heading key comes after Electronic ID rather than first.
        /// </summary>
        public const string MEMORY_STATUS = "Memory Status";
        public const string NUMBER_OF_PAGES = "Number of Pages";
        public const string RECORDED_DATA = "Recorded Data";
        public const string UNASSIGNED = "Unassigned";

        // GENEA data page info
        public const string SEQUENCE_NUMBER = "Sequence Number";
        public const string PAGE_TIME = "Page Time";

        // GENEA point data fields
        public const string TEMPERATURE = "Temperature";
        /// <summary>
        /// Only the first word is capitalised here, while the battery key in the identity group
        /// capitalises each main word.
        /// </summary>
        public const string BATTERY_VOLTAGE = "Battery voltage";
        public const string DEVICE_STATUS = "Device Status";

        // GENEA file source info
        public const string APPLICATION_INFO = "Application name & version";
        /// <summary>
        /// The file source keys use sentence case, with only the first word capitalised.
        /// </summary>
        public const string LAST_MEASUREMENT = "Last measurement";
        public const string SENSOR_TYPE = "Sensor type";
        /// <summary>
        /// These three keys carry no sensor name, so one key set serves every sensor description
        /// listed below.
        /// </summary>
        public const string RANGE = "Range";
        public const string RESOLUTION = "Resolution";
        public const string UNITS = "Units";
        public const string SENSOR_INFO = "Additional information";

        /// <summary>
        /// Each sensor has a type text and an info text, paired by the suffix of the constant name.
        /// </summary>
        public const string SENSOR_TYPE_X_AXIS = "MEMS accelerometer x-axis";
        /// <summary>
        /// The empty info strings are written as blank fields for these sensors.
        /// </summary>
        public const string SENSOR_INFO_X_AXIS = "";

        public const string SENSOR_TYPE_Y_AXIS = "MEMS accelerometer y-axis";
        public const string SENSOR_INFO_Y_AXIS = "";

        public const string SENSOR_TYPE_Z_AXIS = "MEMS accelerometer z-axis";
        public const string SENSOR_INFO_Z_AXIS = "";

        /// <summary>
        /// Wavelength range is part of the sensor type text and is written out as given.
        /// </summary>
        public const string SENSOR_TYPE_LIGHT_METER = "Lux Photodiode 400nm - 1100nm";
        public const string SENSOR_INFO_LIGHT_METER = "";

        /// <summary>
        /// The button is the only sensor here that also has its own range text.
        /// </summary>
        public const string SENSOR_TYPE_BUTTON = "User button event marker";
        /// <summary>
        /// The button is a two-state marker, recorded as 1 when pressed.
        /// </summary>
        public const string SENSOR_RANGE_BUTTON = "1 or 0";
        /// <summary>
        /// States the meaning of the value 1 from the range text above, so the button info is the
        /// only info text that is not blank.
        /// </summary>
        public const string SENSOR_INFO_BUTTON = "1=pressed";

        /// <summary>
        /// Temperature is the last sensor described. Like the axes and the light meter, its info
        /// text is blank.
        /// </summary>
        public const string SENSOR_TYPE_TEMPERATURE = "Linear active thermistor";
        public const string SENSOR_INFO_TEMPERATURE = "";

    }
}
