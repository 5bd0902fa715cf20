using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// This class is responsible for unpacking the data returned from Genea devices, into instances
    /// of GeneaDataPage, GeneaStatus and other structured data. 
    /// </summary>
    internal static class GeneaDataPacker
    {
        // length in bytes to speed any sanity checks
        private const int DATETIME_PACKEDLENGTH = 9;
        private const int DATE_PACKEDLENGTH = 4;       

        /// <summary>
        /// Parse the device identity data from the device that was returned by the getid command.
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="setupData">The GeneaDevice setup data object to contain the unpacked device identity info</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        /// <returns></returns>
        public static bool UnpackGetID(byte[] packedData, GeneaDeviceSetup setupData, IErrorLog errorLog)
        {
            // The last field read is byte 451, the button flag, so 452 bytes is the minimum.
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETID)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetID - Not enough packed data from getid command");
            }

            UnpackLogger logger = new UnpackLogger(errorLog);
            logger.TryParam(() => setupData.DeviceIdentity.DeviceUniqueSerialCode = UnpackString(packedData, 0, 6), "Device Unique Serial Code");
            logger.TryParam(() => setupData.DeviceIdentity.CalibrationDate = UnpackDateTime(packedData, 6), "Calibration Date");
            string dev_type = "";
            logger.TryParam(() => dev_type = UnpackString(packedData, 227, 20), "Device Type");
            // This depends on dev_type from the line above; if that read failed, it is parsed as
            // an empty string.
            logger.TryParam(() => setupData.DeviceIdentity.DeviceType  = GeneaParser.ParseDeviceType(dev_type), "Device Type");
            logger.TryParam(() => setupData.DeviceIdentity.DeviceModel = UnpackString(packedData, 247, 20), "Device Model");
            logger.TryParam(() => setupData.DeviceIdentity.FirmwareVersion = UnpackString(packedData, 267, 20), "Device Identity");
            // The memory size is a raw single byte, read without the logger, so an out-of-range
            // index here would throw instead of being logged.
            setupData.DeviceIdentity.MemorySize = packedData[287];
            logger.TryParam(() => setupData.DeviceIdentity.BatterySizeAndType = UnpackString(packedData, 288, 20), "Battery Size and Type");

            logger.TryParam(() => setupData.DeviceCaps.AccelRange = UnpackString(packedData, 187, 20), "Accelerometer Range");
            logger.TryParam(() => setupData.DeviceCaps.AccelResolution = UnpackString(packedData, 207, 20), "Accelerometer Resolution");
            logger.TryParam(() => setupData.DeviceCaps.AccelUnits = UnpackString(packedData, 308, 20), "Accelerometer Units");
            logger.TryParam(() => setupData.DeviceCaps.LightmeterRange = UnpackString(packedData, 330, 20), "Light Meter Range");
            logger.TryParam(() => setupData.DeviceCaps.LightmeterResolution = UnpackString(packedData, 350, 20), "Light Meter Resolution");
            logger.TryParam(() => setupData.DeviceCaps.LightmeterUnits = UnpackString(packedData, 370, 20), "Light Meter Units");
            logger.TryParam(() => setupData.DeviceCaps.TemperatureRange = UnpackString(packedData, 391, 20), "Temperature Sensor Range");
            logger.TryParam(() => setupData.DeviceCaps.TemperatureResolution = UnpackString(packedData, 411, 20), "Temperature Sensor Resolution");
            logger.TryParam(() => setupData.DeviceCaps.TemperatureUnits = UnpackString(packedData, 431, 20), "Temperature Sensor Units");
            // Only the exact value 1 counts as present; any other byte gives false.
            setupData.DeviceCaps.IsTempSensorPresent = packedData[390] == 1;
            setupData.DeviceCaps.IsLightSensorPresent = packedData[329] == 1;
            setupData.DeviceCaps.IsButtonPresent = packedData[451] == 1;
            return logger.ErrorCount == 0;
        }

        /// <summary>
        /// Parse the device configuration data from the device that was returned by the getconfig command.
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="setupData">The GeneaDevice setup data object to contain the unpacked device configuration info</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        /// <returns></returns>
        public static bool UnpackGetConfig(byte[] packedData, GeneaDeviceSetup setupData, IErrorLog errorLog)
        {
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETCONFIG)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetConfig - Not enough packed data from getconfig command");
            }

            UnpackLogger logger = new UnpackLogger(errorLog);
            logger.TryParam(() => setupData.ConfigInfo.MeasurementFrequency = GeneaFrequency.FreqIDToFrequency(packedData[0]), "Measurement Frequency");
            logger.TryParam(() => setupData.ConfigInfo.MeasurementPeriod = UnpackUInt16(packedData, 1), "Measurement Period");
            logger.TryParam(() => setupData.ConfigInfo.StartMode = (GeneaStartMode)packedData[3], "Start Mode");
            logger.TryParam(() => setupData.ConfigInfo.StartTime = UnpackDateTime(packedData, 4), "Start Time");
            logger.TryParam(() => setupData.ConfigInfo.TimeZone = UnpackTimeZone(packedData, 13), "Time Zone");
            logger.TryParam(() => setupData.ConfigInfo.ConfigOperatorID = UnpackString(packedData, 16, 20), "Config Operator ID");
            logger.TryParam(() => setupData.ConfigInfo.ConfigTime = UnpackDateTime(packedData, 36), "Config Time");

            return logger.ErrorCount == 0;
        }

        /// <summary>
        /// Parse the data in a GeneaConfigInfo structure into a byte buffer ready to send using the 
        /// Genea setconfig command.
        /// </summary>
        /// <param name="configInfo">A GeneaConfigInfo object containing all the required setconfig data</param>
        /// <param name="packedData">A byte array that will be filled with the device configuration data</param>
        /// <param name="index">The data index in packedData to start setting config info data</param>
        /// <param name="errorLog">Error log for logging packed data issues</param>
        public static void PackSetConfig(GeneaConfigInfo configInfo, byte[] packedData, int index, IErrorLog errorLog)
        {
            // The 45-byte layout is 1 byte of frequency, 2 of period, 1 of mode, 9 of start time,
            // 3 of zone, 20 of operator and 9 of config time. It matches what UnpackGetConfig
            // reads.
            if ((packedData.Length - index) < GeneaCommands.GENEACMD_NUMBYTES_SETCONFIG)
            {
                throw new ArgumentException("GeneaDataPacker.PackSetConfig - Data buffer is too small for setconfig command data");
            }
            packedData[index] = GeneaFrequency.FrequencyToFreqID(configInfo.MeasurementFrequency);
            GeneaDataPacker.PackInt(configInfo.MeasurementPeriod, packedData, index + 1, 2);
            packedData[index + 3] = (byte)configInfo.StartMode;
            PackDateTime(configInfo.StartTime, packedData, index + 4);
            PackTimeZone(configInfo.TimeZone, packedData, index + 13);
            PackString(configInfo.ConfigOperatorID, packedData, index + 16, 20);
            PackDateTime(configInfo.ConfigTime, packedData, index + 36);
        }

        /// <summary>
        /// Parse the trial info data from the device that was returned by the gettrial command.
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="setupData">The GeneaDevice setup data object to contain the unpacked device trial data</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        /// <returns></returns>
        public static bool UnpackGetTrialInfo(byte[] packedData, GeneaDeviceSetup setupData, IErrorLog errorLog)
        {
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETTRIALINFO)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetTrialInfo - Not enough packed data from gettrialinfo command");
            }

            UnpackLogger logger = new UnpackLogger(errorLog);
            logger.TryParam(() => setupData.TrialInfo.StudyCentre = UnpackString(packedData, 0, 20), "Study Centre");
            logger.TryParam(() => setupData.TrialInfo.StudyCode = UnpackString(packedData, 20, 20), "Study Code");
            logger.TryParam(() => setupData.TrialInfo.InvestigatorID = UnpackString(packedData, 40, 20), "Investigator ID");
            logger.TryParam(() => setupData.TrialInfo.ExerciseType = UnpackString(packedData, 60, 20), "Exercise Type");
            logger.TryParam(() => setupData.TrialInfo.TrialNotes = UnpackString(packedData, 80, 100), "Trial Notes");
            
            return logger.ErrorCount == 0;
        }

        /// <summary>
        /// Parse the data in a GeneaTrialInfo structure into a byte buffer ready to send using the 
        /// Genea settrial command.
        /// </summary>
        /// <param name="trialInfo">A GeneaTrialInfo object containing all the required settrial data</param>
        /// <param name="packedData">A byte array that will be filled with the device trial info data</param>
        /// <param name="index">The data index in packedData to start setting trial info data</param>
        /// <param name="errorLog">Error log for logging packed data issues</param>
        public static void PackSetTrialInfo(GeneaTrialInfo trialInfo, byte[] packedData, int index, IErrorLog errorLog)
        {
            if ((packedData.Length - index) < GeneaCommands.GENEACMD_NUMBYTES_SETTRIALINFO)
            {
                throw new ArgumentException("GeneaDataPacker.PackSetTrialInfo - Data buffer is too small for settrialinfo command data");
            }
            PackString(trialInfo.StudyCentre, packedData, index, 20);
            PackString(trialInfo.StudyCode, packedData, index + 20, 20);
            PackString(trialInfo.InvestigatorID, packedData, index + 40, 20);
            PackString(trialInfo.ExerciseType, packedData, index + 60, 20);
            PackString(trialInfo.TrialNotes, packedData, index + 80, 100);
        }

        /// <summary>
        /// Parse the memory status data from the device that was returned by the getmemory command.
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="setupData">The GeneaDevice setup data object to contain the unpacked device memory status info</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param> 
        /// <returns></returns>
        public static bool UnpackGetMemory(byte[] packedData, GeneaDeviceSetup setupData, IErrorLog errorLog)
        {
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETMEMORY)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetMemory - Not enough packed data from getmemory command");
            }

            UnpackLogger logger = new UnpackLogger(errorLog);           
            // The page count is a 3-byte big-endian value, at most 16,777,215, so the cast to int
            // cannot overflow.
            logger.TryParam(() => setupData.MemoryStatus.NumOfDataPages = (int)UnpackUInt(packedData, 0, 3), "Number of Pages");           

            return logger.ErrorCount == 0;
        }

        /// <summary>
        /// Parse the data in a GeneaDateTime structure into a byte buffer ready to send using the 
        /// Genea settime command.
        /// </summary>
        /// <param name="time">A GeneaDateTime object containing all the required settime data</param>
        /// <param name="packedData">A byte array that will be filled with the device time data</param>
        /// <param name="index">The data index in packedData to start setting GeneaDateTime data</param>
        /// <param name="errorLog">Error log for logging packed data issues</param>
        public static void PackSetTime(GeneaDateTime time, byte[] packedData, int index, IErrorLog errorLog)
        {
            if ((packedData.Length - index) < DATETIME_PACKEDLENGTH)
            {
                throw new ArgumentException("GeneaDataPacker.PackSetTime - Data buffer is too small for settime command data");
            }
            GeneaDataPacker.PackDateTime(time, packedData, index);            
        }

        /// <summary>
        /// Parse the subject info data from the device that was returned by the getsubinfo command.
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="setupData">The GeneaDevice setup data object to contain the unpacked device subject info</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        /// <returns></returns>
        public static bool UnpackGetSubInfo(byte[] packedData, GeneaDeviceSetup setupData, IErrorLog errorLog)
        {
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETSUBINFO)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetSubInfo - Not enough packed data from getsubinfo command");
            }

            UnpackLogger logger = new UnpackLogger(errorLog);
            logger.TryParam(() => setupData.SubjectInfo.BodyLocation = packedData[0].CastEnum<GeneaBodyLocation>(), "Device Location Code");
            logger.TryParam(() => setupData.SubjectInfo.SubjectCode = UnpackString(packedData, 1, 20), "Subject Code");
            logger.TryParam(() => setupData.SubjectInfo.DateOfBirth = UnpackDate(packedData, 21), "Date of Birth");
            // An unknown sex code falls back to Male, while the other enums are cast without a
            // default.
            logger.TryParam(() => setupData.SubjectInfo.Sex = packedData[25].CastEnum<GeneaSex>(GeneaSex.Male), "Sex");
            // Height and weight are stored in tenths, so a raw 1755 becomes 175.5.
            logger.TryParam(() => setupData.SubjectInfo.Height = UnpackUInt16(packedData, 26) * 0.1f, "Height");
            logger.TryParam(() => setupData.SubjectInfo.Weight = UnpackUInt16(packedData, 28) * 0.1f, "Weight");
            logger.TryParam(() => setupData.SubjectInfo.Handedness = packedData[30].CastEnum<GeneaHandedness>(), "Handedness Code");
            logger.TryParam(() => setupData.SubjectInfo.SubjectNotes = UnpackString(packedData, 31, 100), "Subject Notes");
            
            return logger.ErrorCount == 0;
        }

        /// <summary>
        /// Parse the data in a GeneaSubjectInfo structure into a byte buffer ready to send using the 
        /// Genea setsubinfo command.
        /// </summary>
        /// <param name="subjectInfo">A GeneaSubjectInfo object containing all the required setsubinfo data</param>
        /// <param name="packedData">A byte array that will be filled with the device subject info data</param>
        /// <param name="index">The data index in packedData to start setting subject info data</param>
        /// <param name="errorLog">Error log for logging packed data issues</param>
        public static void PackSetSubInfo(GeneaSubjectInfo subjectInfo, byte[] packedData, int index, IErrorLog errorLog)
        {
            if ((packedData.Length - index) < GeneaCommands.GENEACMD_NUMBYTES_SETSUBINFO)
            {
                throw new ArgumentException("GeneaDataPacker.PackSetSubInfo - Data buffer is too small for setsubinfo command data");
            }
            packedData[index] = (byte)subjectInfo.BodyLocation;
            PackString(subjectInfo.SubjectCode, packedData, index + 1, 20);
            PackDate(subjectInfo.DateOfBirth, packedData, index + 21);
            packedData[index + 25] = (byte)subjectInfo.Sex;
            // This is the reverse of the tenths scaling. Convert.ToUInt16 rounds to the nearest
            // integer and throws OverflowException outside 0 to 65535, for example a height of
            // 6553.6 or more, or a negative one.
            PackInt((ushort)Convert.ToUInt16(subjectInfo.Height/ 0.1f), packedData, index + 26, 2);
            PackInt((ushort)Convert.ToUInt16(subjectInfo.Weight / 0.1f), packedData, index + 28, 2);
            packedData[index + 30] = (byte)subjectInfo.Handedness;
            PackString(subjectInfo.SubjectNotes, packedData, index + 31, 100);
        }

        /// <summary>
        /// Parse the calibration info data from the device that was returned by the getcalibinfo command. 
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="setupData">The GeneaDevice setup data object to contain the unpacked device calibration data</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        /// <returns></returns>
        public static bool UnpackGetCalibInfo(byte[] packedData, GeneaDeviceSetup setupData, IErrorLog errorLog)
        {
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETCALIBINFO)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetCalibInfo - Not enough packed data from getscalibinfo command");
            }      
         
            UnpackLogger logger = new UnpackLogger(errorLog);
            logger.TryParam(() => setupData.CalibrationData.XAccelGain = UnpackInt16(packedData, 0), "x gain");
            logger.TryParam(() => setupData.CalibrationData.XAccelOffset = UnpackInt16(packedData, 2), "x offset");

            logger.TryParam(() => setupData.CalibrationData.YAccelGain = UnpackInt16(packedData, 4), "y gain");
            logger.TryParam(() => setupData.CalibrationData.YAccelOffset = UnpackInt16(packedData, 6), "y offset");

            logger.TryParam(() => setupData.CalibrationData.ZAccelGain = UnpackInt16(packedData, 8), "z gain");
            logger.TryParam(() => setupData.CalibrationData.ZAccelOffset = UnpackInt16(packedData, 10), "z offset");

            logger.TryParam(() => setupData.CalibrationData.LightMeterVolts = UnpackInt16(packedData, 12), "Volts");
            logger.TryParam(() => setupData.CalibrationData.LightMeterLux = UnpackInt16(packedData, 14), "Lux");
            logger.TryParam(() => setupData.CalibrationData.ClockOffset = UnpackInt16(packedData, 16), "Clock Offset");
            logger.TryParam(() => setupData.CalibrationData.ElectronicID = UnpackString(packedData, 18, 10), "Electronic ID");
                                                       
            return logger.ErrorCount == 0;
        }

        /// <summary>
        /// Parse the Genea Data Header structure from the byte data stream
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="dataIndex">The packed byte stream data index byte to begin header unpacking from</param>
        /// <param name="header">The instance of the GeneaHeader data structure for data unpacking</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        /// <returns></returns>
        public static bool UnpackGeneaDataHeader(byte[] packedData, int dataIndex, GeneaDataHeader header, IErrorLog errorLog)
        {
            // The check is against the whole array and not against dataIndex + 22. For a nonzero
            // dataIndex, a short buffer can fail later on an index read instead of here.
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_DATAHEADER)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGeneaDataHeader - Not enough packed point header data");
            }
            UnpackLogger logger = new UnpackLogger(errorLog);
            logger.TryParam(() => header.SerialCode = UnpackString(packedData, dataIndex, 6), "Device Unique Serial Code");
            // The sequence number is a 3-byte big-endian unsigned value.
            logger.TryParam(() => header.SequenceNumber = UnpackUInt(packedData, dataIndex + 6, 3), "Sequence Number");
            logger.TryParam(() => header.PageTime = UnpackDateTime(packedData, dataIndex + 9), "Page Time");
            logger.TryParam(() => header.Temperature = GeneaCalibrator.CalibrateTemperature(UnpackTemperature(packedData, dataIndex)), "Temperature");
            logger.TryParam(() => header.BatteryVoltage = GeneaCalibrator.CalibrateVoltage(UnpackVoltage(packedData, dataIndex)), "Battery voltage");
            // Only the low nibble of byte 20 is the status; the high nibble carries the voltage
            // bits.
            logger.TryParam(() => header.DeviceStatus = ((byte)(packedData[dataIndex + 20] & 0x0f)).CastEnum<GeneaDeviceStatus>(), "Device Status");
            logger.TryParam(() => header.MeasurementFrequency = GeneaFrequency.FreqIDToFrequency(packedData[dataIndex + 21]), "Measurement Frequency");           
            return logger.ErrorCount == 0;
        }

        /// <summary>
        /// Parse the data pages returned by the device when the getdata command has been issued.
        /// </summary>
        /// <param name="packedData">The data from the device in byte array format</param>
        /// <param name="dataPages">The list of data pages that will be filled in by this method as the data is parsed</param>
        /// <param name="numOfPages">The number of pages to be read from the device</param>
        /// <param name="device">The Genea device instance used for calibration coefficients as part of decoding values</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        public static bool UnpackGetData(byte[] packedData, List<GeneaDataPage> dataPages, int numOfPages, IGeneaDevice device, IErrorLog errorLog)
        {
            // Each page is 1824 bytes: a 2-byte ack, a 22-byte header and 1800 bytes of points
            // (300 six-byte points). If numOfPages is 0 the loop adds nothing and the method
            // returns true.
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETDATA * numOfPages)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetData - Not enough packed data from getdata command");
            }
            UnpackLogger logger = new UnpackLogger(errorLog);
            bool headersUnpacked = true;
            for (int page = 0; page < numOfPages; page++)
            {
                // The offset is page * 1824, so page 2 starts at byte 3648.
                int dataStreamIndex = page * GeneaCommands.GENEARESP_NUMBYTES_GETDATA;  // advance the beginning of each point according to the number of the data page
                // first 2 bytes are ack/nack from each page header
                var pageStatus = packedData.Slice(dataStreamIndex, 2);
                // A page that is neither ack nor nack is reported as invalid. Either case throws,
                // so the pages already added to dataPages stay in the list.
                if (!GeneaCommands.IsAck(pageStatus))
                {
                    if (GeneaCommands.IsNAck(pageStatus))
                    {
                        throw new GeneaDeviceException("Nack response in getdata page " + (page + 1).ToString());
                    }
                    throw new GeneaDeviceException("Invalid response in getdata page " + (page + 1).ToString());
                }

                dataStreamIndex += 2; // advance past ack/nack

                GeneaDataHeader pageHeader = new GeneaDataHeader();
                // Points begin after the 22-byte header, counted from just past the ack.
                var pageData = packedData.Slice(dataStreamIndex + GeneaCommands.GENEARESP_NUMBYTES_DATAHEADER, GeneaCommands.GENEARESP_NUMBYTES_DATAPAGE);
                // The header's errors go to errorLog; a failed header makes the result false.
                if (!UnpackGeneaDataHeader(packedData, dataStreamIndex, pageHeader, errorLog))
                    headersUnpacked = false;
                var dataPage = new GeneaDataPage(pageHeader, pageData);
                dataPage.UpdatePointData(device);
                dataPages.Add(dataPage);
            }
            return logger.ErrorCount == 0 && headersUnpacked;
        }

        /// <summary>
        /// Parse the device status data from the device that was returned by the getstatus command.
        /// </summary>
        /// <param name="packedData">The packed data object instance to be fully parsed</param>
        /// <param name="statusData">The GeneaDevice status data object to contain the unpacked device status data</param>
        /// <param name="device">The Genea device instance used for calibration coefficients as part of decoding values</param>
        /// <param name="errorLog">Error log for logging unpacking errors</param>
        /// <returns></returns>
        public static bool UnpackGetStatus(byte[] packedData, GeneaStatus statusData, IGeneaDevice device, IErrorLog errorLog)
        {
            if (packedData.Length < GeneaCommands.GENEARESP_NUMBYTES_GETSTATUS)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGetStatus - Not enough packed data from getstatus command");
            }
            UnpackLogger logger = new UnpackLogger(errorLog);
            short rawXAccel = UnpackXAccel(packedData, 0);
            short rawYAccel = UnpackYAccel(packedData, 0);
            short rawZAccel = UnpackZAccel(packedData, 0);
            ushort rawLightMeter = UnpackLightMeter(packedData, 0);
            // Getstatus packs temperature differently from a page header: the low 2 bits of byte 5
            // are the high bits and byte 6 the low 8 bits, giving 10 bits. Byte 5 is also read
            // here because UnpackLightMeter reads byte 5 of the same point.
            ushort rawTemperature = (ushort)(((packedData[5] & 0x03) << 8) | packedData[6]);
            logger.TryParam(() => statusData.Temperature = GeneaCalibrator.CalibrateTemperature(rawTemperature), "Temperature");
            // Volts are byte 7 shifted up by 2, joined with the top 2 bits of byte 8, giving 10
            // bits. Bit 5 of byte 8 is the button and its low nibble is the status.
            ushort rawVolts = (ushort)((packedData[7] << 2) | ((packedData[8] & 0xc0) >> 6));
            logger.TryParam(() => statusData.BatteryVoltage = GeneaCalibrator.CalibrateVoltage(rawVolts), "Battery voltage");
            bool btnStatus = (packedData[8] & 0x20) == 0x20;
            logger.TryParam(() => statusData.DeviceStatus = ((byte)(packedData[8] & 0x0f)).CastEnum<GeneaDeviceStatus>(), "Device Status");           
            logger.TryParam(() => statusData.DeviceTime = UnpackDateTime(packedData, 9), "Page Time");
            // The calibration here and the compensation below run outside the logger, so bad
            // calibration data throws instead of being counted.
            statusData.SensorData.XAccel = GeneaCalibrator.CalibrateAxis(rawXAccel, device.CalibrationData.XAccelOffset, device.CalibrationData.XAccelGain, device.AccelerometerRange);
            statusData.SensorData.YAccel = GeneaCalibrator.CalibrateAxis(rawYAccel, device.CalibrationData.YAccelOffset, device.CalibrationData.YAccelGain, device.AccelerometerRange);
            statusData.SensorData.ZAccel = GeneaCalibrator.CalibrateAxis(rawZAccel, device.CalibrationData.ZAccelOffset, device.CalibrationData.ZAccelGain, device.AccelerometerRange);
            // Z is compensated only after calibration and after the temperature is set above. If
            // temperature parsing failed, the compensation uses whatever value was left in
            // statusData.Temperature.
            statusData.SensorData.ZAccel = GeneaCalibrator.TemperatureCompensateAxis(statusData.SensorData.ZAccel, statusData.Temperature, device.ZAxisTemperatureCompensation);            
            statusData.SensorData.LightMeter = GeneaCalibrator.CalibrateLightMeter(rawLightMeter, device.CalibrationData.LightMeterLux, device.CalibrationData.LightMeterVolts);
            statusData.SensorData.ButtonStatus = btnStatus;
            return logger.ErrorCount == 0;
        }

        #region  Specific Data Block Unpacking Routines

        internal static ushort UnpackTemperature(byte[] data, int headerIdxStart)
        {
            // Temperature is a 10-bit value: all 8 bits of header byte 18 become the high bits and
            // the top 2 bits of byte 19 the low bits. For example 0x80, 0xC0 gives (0x80 << 2) | 3
            // = 515.
            return (ushort)((data[headerIdxStart + 18] << 2) | ((data[headerIdxStart + 19] & 0xc0) >> 6));            
        }

        internal static ushort UnpackVoltage(byte[] data, int headerIdxStart)
        {
            // Voltage is a 10-bit value that shares byte 19 with temperature: its low 6 bits
            // become the high bits and the top nibble of byte 20 the low bits. The low nibble of
            // byte 20 holds the device status, so a change to either layout has to keep both in
            // step.
            return (ushort)(((data[headerIdxStart + 19] & 0x3f) << 4) | ((data[headerIdxStart + 20] & 0xf0) >> 4));            
        }

        /// <summary>
        /// Unpack a datapoint(x, y, z, lightmeter, button status) from the byte array into a GeneaDataPoint object
        /// </summary>
        /// <param name="data">The data to be unpacked from</param>
        /// <param name="dataPointIndex">The index of the data point in the data to unpack</param>
        /// <param name="device">An instance of the IGeneaDevice that provides calibration data</param>
        /// <param name="temperature">The temperature used for axis temperature compensation</param>
        /// <returns>A GeneaDataPoint object</returns>
        public static GeneaDataPoint UnpackGeneaDataPoint(byte[] data, int dataPointIndex, IGeneaDevice device, float temperature)
        {
            if (device == null)
            {
                throw new InvalidOperationException("GeneaDataPacker.UnpackGeneaDataPoint - Unable to unpack data point, linked device has not been provided");
            }
            int dataStreamIndex;
            // The point index is counted in 6-byte points, not bytes, so point 2 starts at byte
            // 12.
            dataStreamIndex = dataPointIndex * 6;
            if ((data.Length - dataStreamIndex) < 6)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackGeneaDataPoint - Not enough packed point data from index " + dataStreamIndex.ToString());
            }
            short rawXAccel = UnpackXAccel(data, dataStreamIndex);
            short rawYAccel = UnpackYAccel(data, dataStreamIndex);
            short rawZAccel = UnpackZAccel(data, dataStreamIndex);
            ushort rawLightMeter = UnpackLightMeter(data, dataStreamIndex);
            bool btnStatus = UnpackButtonStatus(data, dataStreamIndex);
            GeneaDataPoint pointData = new GeneaDataPoint()
                                        {
                                            XAccel = GeneaCalibrator.CalibrateAxis(rawXAccel, device.CalibrationData.XAccelOffset, device.CalibrationData.XAccelGain, device.AccelerometerRange),
                                            YAccel = GeneaCalibrator.CalibrateAxis(rawYAccel, device.CalibrationData.YAccelOffset, device.CalibrationData.YAccelGain, device.AccelerometerRange),
                                            ZAccel = GeneaCalibrator.CalibrateAxis(rawZAccel, device.CalibrationData.ZAccelOffset, device.CalibrationData.ZAccelGain, device.AccelerometerRange)
                                        };
            // Only the Z axis is temperature-compensated; X and Y take calibration alone.
            // PackGeneaDataPoint undoes these steps in reverse order: it removes compensation
            // first and then removes calibration.
            pointData.ZAccel = GeneaCalibrator.TemperatureCompensateAxis(pointData.ZAccel, temperature, device.ZAxisTemperatureCompensation);
            pointData.LightMeter = GeneaCalibrator.CalibrateLightMeter(rawLightMeter, device.CalibrationData.LightMeterLux, device.CalibrationData.LightMeterVolts);
            pointData.ButtonStatus = btnStatus;
            return pointData;
        }

        /// <summary>
        /// Unpack the first datapoint(x, y, z, lightmeter, button status) from the byte array into a GeneaDataPoint object
        /// </summary>
        /// <param name="data">The data to be unpacked from</param>
        /// <param name="device">An instance of the IGeneaDevice that provides calibration data</param>
        /// <param name="temperature">The temperature used for axis temperature compensation</param>
        /// <returns>A GeneaDataPoint object</returns>
        public static GeneaDataPoint UnpackGeneaDataPoint(byte[] data, IGeneaDevice device, float temperature)
        {
            return UnpackGeneaDataPoint(data, 0, device, temperature);
        }
        
        /// <summary>
        /// Unpack a set of datapoints(x, y, z, lightmeter, button status) from the byte array into an array of GeneaDataPoint objects
        /// </summary>
        /// <param name="data">The data to be unpacked from</param>
        /// <param name="device">An instance of the IGeneaDevice that provides calibration data</param>
        /// <param name="temperature">The temperature used for axis temperature compensation</param>
        /// <returns>An array of GeneaDataPoint objects</returns>
        public static GeneaDataPoint[] UnpackGeneaDataPoints(byte[] data, IGeneaDevice device, float temperature)
        {
            int numberOfPoints;
            // Bytes left over after the last full 6-byte point are ignored.
            numberOfPoints = data.Length / 6;
            List<GeneaDataPoint> pointArray = new List<GeneaDataPoint>();
            for (int dataPointIndex = 0; dataPointIndex < numberOfPoints; dataPointIndex++)
            {
                pointArray.Add(UnpackGeneaDataPoint(data, dataPointIndex, device, temperature));
            }
            return pointArray.ToArray();
        }

        public static void PackGeneaDataPoint(GeneaDataPoint dataPoint, byte[] data, int dataIndex, IGeneaDevice device, float temperature)
        {
            if (device == null)
            {
                throw new InvalidOperationException("GeneaDataPacker.PackGeneaDataPoint - Unable to pack data point, linked device has not been provided");
            }
            if (data.Length - dataIndex < 6)
            {
                throw new ArgumentException("GeneaDataPacker.PackGeneaDataPoint - Not enough packed point data from index " + dataIndex.ToString());
            }
           
            short rawXAccel = GeneaCalibrator.UnCalibrateAxis(dataPoint.XAccel, device.CalibrationData.XAccelOffset, device.CalibrationData.XAccelGain, device.AccelerometerRange);
            short rawYAccel = GeneaCalibrator.UnCalibrateAxis(dataPoint.YAccel, device.CalibrationData.YAccelOffset, device.CalibrationData.YAccelGain, device.AccelerometerRange);
            // Compensation is removed before calibration is removed, mirroring the unpack order,
            // so that a packed point unpacks back to close to the same value.
            short rawZAccel = GeneaCalibrator.UnCalibrateAxis(GeneaCalibrator.UnTemperatureCompensateAxis(dataPoint.ZAccel, temperature, device.ZAxisTemperatureCompensation), device.CalibrationData.ZAccelOffset, device.CalibrationData.ZAccelGain, device.AccelerometerRange);
            ushort rawLightMeter = GeneaCalibrator.UnCalibrateLightMeter(dataPoint.LightMeter, device.CalibrationData.LightMeterLux, device.CalibrationData.LightMeterVolts);
            bool btnStatus = dataPoint.ButtonStatus;
            
            // The five packers share bytes 1, 4 and 5, and each one writes only its own bits
            // through SetBits. They are safe to call in any order, but bits the packers do not
            // cover keep whatever was already in the buffer.
            PackXAccel(rawXAccel, data, dataIndex);
            PackYAccel(rawYAccel, data, dataIndex);
            PackZAccel(rawZAccel, data, dataIndex);
            PackLightMeter(rawLightMeter, data, dataIndex);
            PackButtonStatus(btnStatus, data, dataIndex);
        }
                
        /// <summary>
        /// Pack an array of datapoints(x, y, z, lightmeter, button status) to an array in preparation for sending to a Velmefen device
        /// </summary>
        /// <param name="pointData">The array of GeneaDataPoint objects to pack</param>
        /// <param name="device">An instance of the IGeneaDevice that provides calibration data</param>
        /// <returns>An array of bytes packed according to Genea point data format </returns>
        public static byte[] PackGeneaDataPoints(GeneaDataPoint[] pointData, IGeneaDevice device, float temperature)
        {
            // Each point takes 6 bytes in a fresh zeroed buffer, so the bits no packer writes stay
            // 0.
            byte[] data = new byte[pointData.Length * 6];
            for (int dataPointIndex = 0; dataPointIndex < pointData.Length; dataPointIndex++)
            {
                PackGeneaDataPoint(pointData[dataPointIndex], data, dataPointIndex * 6, device, temperature);
            }
            return data;
        }

        internal static short UnpackXAccel(byte[] data, int idxStart)
        {

            // X is the top 12 bits of bytes 0 and 1. The cast to short puts bit 7 of byte 0 into
            // the sign bit, and the arithmetic shift right by 4 keeps that sign, so 0xFF, 0xF0
            // gives -1.
            short xValue = (short)((data[idxStart] << 8) | (data[idxStart + 1]));                                           
            return (short)(xValue >> 4);                                      
        }

        internal static short UnpackYAccel(byte[] data, int idxStart)
        {
            short yValue = (short)(((data[idxStart + 1] & 0x0f) << 8) | (data[idxStart + 2]));            
            // Y is the low nibble of byte 1 plus byte 2. Shifting left by 4 moves bit 11 into the
            // short's sign bit, and shifting back sign-extends it, so 0x0F, 0xFF gives -1 and
            // 0x07, 0xFF gives 2047.
            return (short)((short)(yValue << 4) >> 4);                      
        }

        internal static short UnpackZAccel(byte[] data, int idxStart)
        {                      
            // Z is all of byte 3 followed by the top nibble of byte 4. It is sign-extended from 12
            // bits in the same way as Y.
            short zValue = (short)((data[idxStart + 3] << 4) | (((data[idxStart + 4] >> 4) & 0xf)));
            return (short)((short)(zValue << 4) >> 4);                      
        }

        internal  static ushort UnpackLightMeter(byte[] data, int idxStart)
        {
            // Light is an unsigned 10-bit value: the low nibble of byte 4 gives the high 4 bits
            // and the top 6 bits of byte 5 the low 6 bits, so the range is 0 to 1023.
            return (ushort)(((data[idxStart + 4] & 0x0f) << 6) | (((data[idxStart + 5] >> 2) & 0x3f)));
        }

        internal static bool UnpackButtonStatus(byte[] data, int idxStart)
        {
            // Only bit 1 of byte 5 is read. Bits 0 and 1 of the other bits in that byte carry no
            // point data here.
            return (((data[idxStart + 5] & 0x02) >> 1)) == 1 ? true : false;
        }

        internal static void PackXAccel(short xAccel, byte[] data, int idxStart)
        {
            // Only the low 12 bits of the value survive. Byte 0 takes bits 4 to 11, and the top
            // nibble of byte 1 takes bits 0 to 3, so -1 becomes 0xFF, 0xF_.
            data[idxStart + 0] = (byte)((xAccel >> 4) & 0xff);
            byte b1 = (byte)((xAccel & 0xf) << 4);
            data[idxStart + 1] = SetBits(data[idxStart + 1], b1, 0xF0);
        }

        internal static void PackYAccel(short yAccel, byte[] data, int idxStart)
        {
            // The high nibble of Y goes into the low nibble of byte 1, leaving X's half of that
            // byte untouched.
            byte b1 = (byte)((yAccel >> 8) & 0xf);
            data[idxStart + 1] = SetBits(data[idxStart + 1], b1, 0x0F);
            data[idxStart + 2] = (byte)(yAccel & 0xff);
        }

        internal static void PackZAccel(short zAccel, byte[] data, int idxStart)
        {
            data[idxStart + 3] = (byte)((zAccel >> 4) & 0xff);
            byte b1 = (byte)((zAccel & 0xf) << 4);
            data[idxStart + 4] = SetBits(data[idxStart + 4], b1, 0xf0);
        }

        internal static void PackLightMeter(ushort lightMeter, byte[] data, int idxStart)
        {
            // b1 is the 4 high bits of the 10-bit light value and goes into the low nibble of byte
            // 4. b2 is the 6 low bits, shifted up to sit above the button bit in byte 5.
            byte b1 = (byte)((lightMeter >> 6) & 0xf);
            byte b2 = (byte)((lightMeter & 0x3f) << 2);
            data[idxStart + 4] = SetBits(data[idxStart + 4], b1, 0x0F);            
            data[idxStart + 5] = SetBits(data[idxStart + 5], b2, 0xFC);
        }

        internal static void PackButtonStatus(bool btnStatus, byte[] data, int idxStart)
        {            
            if (btnStatus)
            {
                data[idxStart + 5] |= (byte)0x02;
            }
            else
            {
                // Clearing with 0xFD drops only bit 1 and keeps the light bits that share byte 5.
                data[idxStart + 5] &= (byte)0xfd;
            }
        }

        internal static byte SetBits(byte data, byte setBits, byte bitMask)
        {
            // This takes the bits outside the mask from data and the bits inside the mask from
            // setBits. For example, with data 0xAB, setBits 0x50 and mask 0xF0 the result is 0x5B.
            byte notBitmask = (byte)(data & ~bitMask);
            byte bits = (byte)(setBits & bitMask);
            return (byte)(notBitmask | bits);            
        }

        #endregion

        #region Low level Parsing Routines        

        #region Data Unpack Helpers
       
        /// <summary>
        /// Unpack an unsigned 16 bit integer from a byte array
        /// </summary>
        /// <param name="packedData">The data to unpack from</param>
        /// <param name="index">The data index to start reading from</param>
        /// <returns>The unsigned 16 bit integer</returns>
        internal static UInt16 UnpackUInt16(byte[] packedData, int index)
        {
            if ((packedData.Length - index) < 2)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackUInt16 - Not enough packed UInt16 data from index " + index.ToString());
            }
            // Both 16-bit readers are big-endian: the first byte is the high byte.
            return (UInt16)((packedData[index] << 8) | packedData[index+1]);
        }
              
        /// <summary>
        /// Unpack a signed 16 bit integer from a byte array
        /// </summary>
        /// <param name="packedData">The data to unpack from</param>
        /// <param name="index">The data index to start reading from</param>
        /// <returns>The signed 16 bit integer</returns>
        internal static Int16 UnpackInt16(byte[] packedData, int index)
        {
            if ((packedData.Length - index) < 2)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackInt16 - Not enough packed Int16 data from index " + index.ToString());
            }
            // The cast to Int16 treats bit 15 as the sign, so 0xFF, 0xFE gives -2.
            return (Int16)((packedData[index] << 8) | packedData[index+1]);
        }

        /// <summary>
        /// Unpack a UInt from the data array as specified by the offset and the size in bytes
        /// </summary>
        /// <param name="packedData">The data to unpack from</param>
        /// <param name="index">The data index to start reading from</param>
        /// <param name="count">The number of bytes to convert into a UInt </param>
        /// <returns>The unpacked value</returns>
        internal static UInt32 UnpackUInt(byte[] packedData, int index, int count)
        {
            if ((packedData.Length - index) < count)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackUInt - Not enough packed UInt data from index " + index.ToString());
            }
            UInt32 value = 0;
            for (int idx = 0; idx < count; idx++)
            {
                value <<= 8;
                // Up to 4 bytes fit. Bytes beyond 4 would push the earliest ones out of the 32-bit
                // value.
                value |= (byte)packedData[index + idx];
            }
            return  value;
        }
        
        /// <summary>
        /// Pack an int value into a byte data stream as specified by the offset and the size in bytes
        /// </summary>
        ///<param name="intVal">The value to pack into the stream</param>
        /// <param name="packedData">The data to pack into</param>       
        /// <param name="index">The data index to start writing to</param>
        /// <param name="count">The number of bytes to use for the int value</param>
        internal static void PackInt(int intVal, byte[] packedData, int index, int count)
        {
            if ((packedData.Length - index) < count)
            {
                throw new ArgumentException("GeneaDataPacker.PackInt - Not enough packed data space from index " + index.ToString());
            }
           
            // The value is written big-endian from the last byte backwards, keeping only the low
            // count bytes. For example 300 in 2 bytes becomes 0x01, 0x2C.
            for (int idx = count - 1; idx >= 0; idx--)
            {
                packedData[index + idx] = (byte)(intVal & 0xff);
                intVal >>= 8;
            }
        }

        /// <summary>
        /// Unpack an ASCII string from packed data returned from the genea device
        /// </summary>
        /// <param name="packedData">The packed data to unpack the string from</param>
        /// <param name="index">The index of the start of the string</param>
        /// <param name="count">The length of the string</param>
        /// <returns>The unpacked string object</returns>
        internal static string UnpackString(byte[] packedData, int index, int count)
        {
           // ASCII decoding turns bytes above 0x7F into '?'. Leading and trailing spaces, tabs and
           // NULs are stripped, so a field of all padding becomes an empty string.
           return ASCIIEncoding.ASCII.GetString(packedData, index, count).Trim(new char[] { ' ', '\t', '\0' });            
        }

        /// <summary>
        /// Pack an ASCII string into packed data to be sent to the genea device.
        /// ASCI encoding is used in this method
        /// </summary>
        /// <param name="str">The string to pack</param>
        /// <param name="packedData">The packed data to put the string into</param>
        /// <param name="index">The index within the packed data to place the string</param>
        /// <param name="count">The length of the string. The string will be padded with spaces (32)
        /// if the number of characters is less than count.
        /// </param>
        internal static void PackString(string str, byte[] packedData, int index, int count, byte padByte = 32)
        {
            if ((packedData.Length - index) < count)
            {
                throw new ArgumentException("GeneaDataPacker.PackString - Not enough packed data space from index " + index.ToString());
            }            
            // A string longer than count is cut off at count bytes, and a shorter one is padded
            // with padByte. A null str makes GetBytes throw.
            byte[] strBytes = ASCIIEncoding.ASCII.GetBytes(str);            
            for( int idx=0; idx < count; idx++)
            {
                packedData[index + idx] = (idx < strBytes.Length) ? strBytes[idx] : padByte;                
            }          
        }

        /// <summary>
        /// Unpack a GeneaDateTime structure from packed data returned by the Genea device
        /// </summary>
        /// <param name="packedData">The data to unpack from</param>
        /// <param name="index">The offset index in packedData to unpack from. </param>
        /// <returns>A GeneaDateTime object</returns>
        internal static GeneaDateTime UnpackDateTime(byte[] packedData, int index = 0)
        {           
            if ((packedData.Length - index) < DATETIME_PACKEDLENGTH)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackDateTime - Not enough packed date/time data from index " + index.ToString());
            }
            byte[] year = {packedData[index +0], packedData[index+1]};
            byte[] month = { packedData[index + 2] };
            byte[] day = { packedData[index + 3] };
            byte[] hour = { packedData[index + 4] };
            byte[] minute = { packedData[index + 5] };
            byte[] second = { packedData[index + 6] };
            byte[] ms = {packedData[index+7], packedData[index+8]};
            // The year is 4 BCD digits over 2 bytes. The last 2 bytes are 4 BCD digits in tenths
            // of a millisecond, so they are divided by 10. For example 0x12, 0x34 gives 1234,
            // which becomes 123 ms.
            return new GeneaDateTime(BcdToDecimal(year), BcdToDecimal(month), BcdToDecimal(day), BcdToDecimal(hour), BcdToDecimal(minute), BcdToDecimal(second), (UInt16)((double)BcdToDecimal(ms)/10f));            
        }

        /// <summary>
        /// Pack a GeneaDateTime structure into packed data to be sent to the Genea device
        /// </summary>
        /// <param name="dt">The GeneaDateTime object to pack</param>
        /// <param name="packedData">The data to pack into</param>
        /// <param name="index">The offset index in packedData to pack to. </param>
        internal static void PackDateTime(GeneaDateTime dt, byte[] packedData, int index=0)
        {
            if ( (packedData.Length - index) < DATETIME_PACKEDLENGTH )
            {
                throw new ArgumentException("GeneaDataPacker.PackDateTime - Data buffer is too small for packed date/time data from index " + index.ToString());
            }
            // all of the fields in GeneaDateTime has been validated by its property setters so
            // we don't need to worry about any overflow here
            DecimalToBcd<UInt16>(dt.Year, packedData, index, 2);
            packedData[index + 2] = dt.Month.ToBCDByte();
            packedData[index + 3] = dt.Day.ToBCDByte();
            packedData[index + 4] = dt.Hour.ToBCDByte();
            packedData[index + 5] = dt.Minute.ToBCDByte();
            packedData[index + 6] = dt.Second.ToBCDByte();
            // Milliseconds are written in tenths, the reverse of UnpackDateTime, so 123 ms is
            // stored as 1230, which is 0x12, 0x30.
            DecimalToBcd<UInt16>((UInt16)(dt.Millisecond*10), packedData, index + 7, 2);
        }

        /// <summary>
        /// Unpack a GeneaDateTime structure from packed date data returned by the Genea device
        /// </summary>
        /// <param name="packedData">The data to unpack from</param>
        /// <param name="index">The offset index in packedData to unpack from. </param>
        /// <returns>A GeneaDateTime object</returns>
        internal static GeneaDateTime UnpackDate(byte[] packedData, int index = 0)
        {
            if ((packedData.Length - index) < DATE_PACKEDLENGTH)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackDate - Not enough packed date data from index " + index.ToString());
            }
            byte[] year = { packedData[index + 0], packedData[index + 1] };
            byte[] month = { packedData[index + 2] };
            byte[] day = { packedData[index + 3] };            
            // Each part is decoded over its own array, so count 2 stops at the array's end. The
            // time fields are set to zero.
            return new GeneaDateTime(BcdToDecimal(year, 0, 2), BcdToDecimal(month, 0, 2), BcdToDecimal(day, 0, 2), 0, 0, 0, 0);            
        }

        /// <summary>
        /// Pack the date of a GeneaDateTime structure into packed data to be sent to the Genea device
        /// </summary>
        /// <param name="dt">The GeneaDateTime object to pack</param>
        /// <param name="packedData">The data to pack into</param>
        /// <param name="index">The offset index in packedData to pack to. </param>
        internal static void PackDate(GeneaDateTime dt, byte[] packedData, int index = 0)
        {            
            if ((packedData.Length - index) < DATE_PACKEDLENGTH)
            {
                throw new ArgumentException("GeneaDataPacker.PackDate - Data buffer is too small for packed date data from index " + index.ToString());
            }
            // all of the fields in GeneaDateTime has been validated by its property setters so
            // we don't need to worry about any overflow here
            DecimalToBcd<UInt16>(dt.Year, packedData, index, 2);
            packedData[index + 2] = dt.Month.ToBCDByte();
            packedData[index + 3] = dt.Day.ToBCDByte();           
        }

        /// <summary>
        /// Unpack a GeneaTimeZone structure from the BCD data packed in the arg
        /// </summary>
        /// <param name="deltaBCD">The 3 bytes that define the time zone delta in hours and minutes</param>
        /// <param name="index">the index offset in the array</param>
        /// <returns>A GeneaTimeZone object</returns>
        internal static GeneaTimeZone UnpackTimeZone(byte[] deltaBCD, int index = 0)
        {
            if (deltaBCD.Length - index < 3)
            {
                throw new ArgumentException("GeneaDataPacker.UnpackTimeZone - At least 3 bytes of data are required from index " + index.ToString(), "deltaBCD");
            }
            // Byte 0 is the sign flag: any nonzero value makes the offset negative. Byte 1 is
            // hours and byte 2 is minutes, both in BCD. For example 1, 0x05, 0x30 gives -330
            // minutes.
            int minutesOffset = deltaBCD[index + 1].ToIntFromBCD() * 60 + deltaBCD[index + 2].ToIntFromBCD();
            if (deltaBCD[index] != 0)
            {
                minutesOffset = -minutesOffset;
            }
            return new GeneaTimeZone(minutesOffset);
        }

        /// <summary>
        /// Converts a GeneaTimeZone instance into a suitable array ready to send to the device.
        /// </summary>
        /// <param name="tz">The GeneaTimeZone object to pack into the array</param>
        /// <param name="deltaBCD">The bye array to contain the resulting packed time zone data</param>
        internal static void PackTimeZone(GeneaTimeZone tz, byte[] deltaBCD, int index = 0)
        {
            if (deltaBCD.Length - index < 3)
            {
                throw new ArgumentException("GeneaDatPacker.PackTimeZone - At least 3 bytes of data are required from index " + index.ToString(), "deltaBCD");
            }
            // The absolute hours and minutes are written because the sign is carried only in byte
            // 0.
            deltaBCD[index] = (byte)(tz.IsBeforeGMT ? 1 : 0);
            deltaBCD[index + 1] = Math.Abs(tz.GMTHours).ToBCDByte();
            deltaBCD[index + 2] = Math.Abs(tz.GMTMinutes).ToBCDByte();
        }

        #endregion

        #region String and Numeric Conversion Helper Functions

       
        /// <summary>
        /// Convert the provided BCD array (big endian order) into a decimal
        /// value. 
        /// </summary>
        /// <param name="bcdData">The array containing the value in bytes</param>
        /// <param name="index">The first index to convert, set this to 0 if no offset required</param>
        /// <param name="count">The size in bytes of the value to convert. Always use two bytes to avoid overflow</param>
        /// <returns>The value as an unsigned int</returns>
        internal static ushort BcdToDecimal(byte[] bcdData, int index=0, int count=2)
        {      
            if (count>2 )
            {
                throw new ArgumentException("GeneaDataPacker.BcdToDecimal - Too many bytes specified for BCD conversion");
            }
            ushort value = 0;
            // The loop stops at the array's end, so a short array gives fewer digits instead of
            // throwing. With 2 bytes the most it can give is 9999, which fits in a ushort.
            int max = Math.Min(bcdData.Length, index + count);
            for (int i = index; i < max; i++)
            {
                int h = bcdData[i] >> 4;
                int l = bcdData[i] & 0x0f;
                // Each byte adds two decimal digits, so 0x20, 0x24 gives 2024. Nibbles above 9 are
                // not rejected and give values that are not BCD.
                value = (ushort)(value * 100 + h * 10 + l);
            }
            return value;
        }

        /// <summary>
        /// Convert the provided decimal value into the BCD array (big endian order) using the
        /// specified index and count
        /// </summary>
        /// <param name="value">The value to convert to BCD format, all formats except float, double and decimal are accepted</param>
        /// <param name="bcdData">The array to update with the converted data</param>
        /// <param name="index">The first index in bcdData to update with the converted data</param>
        /// <param name="count">The size in bytes that the converted data should result in.</param>
        internal static void DecimalToBcd<T>(T value, byte[] bcdData, int index=0, int count=2)
        {
            if (count > 4)
            {
                throw new ArgumentException("GeneaDataPacker.DecimalToBcd - Too many bytes specified for BCD conversion");
            }
            // Bytes are written from the last one backwards, two digits per byte, and any writes
            // past the array's end are dropped. Digits beyond count bytes are lost, so 12345 in 2
            // bytes becomes 0x23, 0x45.
            int idx = Math.Min(index + count, bcdData.Length) - 1;
            // Convert.ToUInt32 throws for negative values or values too large for a uint.
            uint iVal = Convert.ToUInt32(value);
            for (int i=idx; i>=index; i--)
            {
                bcdData[i] = iVal.ToBCDByte();
                iVal /= 100;
            }
        }
        #endregion

        #endregion
    }
}
