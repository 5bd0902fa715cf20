/*
 * Reads and writes a device log file made of named header parameters followed by a run of
 * "Recorded Data" pages, all through one GeneaFile instance. For reading, OpenFile opens the file
 * and indexes the data region (page count, first page position, page size); ReadDeviceSetup then
 * rewinds and reads the header, and ReadData, ReadFirstData and ReadNextData walk the pages
 * forward only. For writing, CreateFile is followed by WriteDeviceSetup, which leaves a blank
 * placeholder for the page count, then WriteData for each page, and CloseFile fills the counted
 * pages into that placeholder. When reading, a bad parameter is logged and replaced by a default,
 * so one bad value does not stop the whole read.
 */
using VelmeFen.DeviceIOLibrary;
using System;
using System.Collections.Generic;
using VelmeFen.DotNetLibrary;
using System.Diagnostics;
using System.IO;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Holds one file at a time; IsReading, chosen by OpenFile or CreateFile, decides whether
    /// closing must write the page count.
    /// </summary>
    public class GeneaBinFileIO : IGeneaFileIO, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used by both OpenFile and CreateFile.
        /// </summary>
        public string FilePath { get; private set; }

        private IErrorLog _errorLog;

        /// <summary>
        /// The setter stores the given log as is, whereas the constructor wraps its log in a
        /// LocalErrorLog.
        /// </summary>
        public virtual IErrorLog ErrorLog
        {
            get
            {
                return _errorLog;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("A non-null error log object must be specified");
                }
                _errorLog = value;
            }
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Standard dispose pattern: the managed cleanup runs here and the finalizer is then
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path touches _binFile; the finalizer path passes false and does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                //dispose managed objects
                if (IsOpen)
                {
                    // Routed through the log's TryCatch so that a failure while closing, which for
                    // a written file includes writing the page count, is logged instead of
                    // escaping Dispose.
                    _errorLog.TryCatch(CloseFile, ErrorType.Error, "BinFileDisposeError");
                }
                if (_binFile != null)
                {
                    _binFile.Dispose();
                }
                // Clearing the field makes IsOpen return false and makes a second Dispose skip
                // both steps.
                _binFile = null;
            }
        }

        ~GeneaBinFileIO()
        {
            Dispose(false);
        }
        #endregion

        public bool IsOpen
        {
            get
            {
                // Also false after Dispose, because _binFile is then null.
                return (_binFile == null) ? false : _binFile.IsOpen;
            }
        }

        /// <summary>
        /// True after OpenFile and false after CreateFile; CloseFile backfills the page count only
        /// when this is false.
        /// </summary>
        public bool IsReading { get; private set; }

        /// <summary>
        /// True only after _SetupDataPageIndex has found a "Recorded Data" header following "Memory
        /// Status".
        /// </summary>
        public bool HasData
        {
            get
            {
                return (_startDataPosition != null);
            }

        }

        /// <summary>
        /// When reading, this is the value of the header's "Number of Pages"; when writing, it
        /// counts the pages WriteData has written.
        /// </summary>
        public int NumOfDataPages { get; private set; }

        /// <summary>
        /// Created with the instance so OpenFile or CreateFile can be called straight away; Dispose
        /// sets it to null.
        /// </summary>
        private GeneaFile _binFile = new GeneaFile(':', false);
        /// <summary>
        /// Position of the first page header; ReadFirstData and SeekDataPage for page 0 or 1 jump
        /// here.
        /// </summary>
        private GeneaFilePosition _startDataPosition;
        /// <summary>
        /// File position just after the last page returned by ReadData, paired with _nextPageRead.
        /// </summary>
        private GeneaFilePosition _nextPageReadPosition;
        /// <summary>
        /// The page number a following ReadData may continue from; -1 until ReadData has returned a
        /// page.
        /// </summary>
        private int _nextPageRead = -1;
        /// <summary>
        /// Length of the first page minus the characters of its sequence number value, measured in
        /// file position units.
        /// </summary>
        private long _pageSize;
        /// <summary>
        /// The sequence number of the first data page, read by _SetupDataPageIndex; -1 if none was
        /// found.
        /// </summary>
        private int _startPageSequenceNumber = -1;
        /// <summary>
        /// Where the page count placeholder was written; null means no header was written, so
        /// WriteDataPageCount does nothing.
        /// </summary>
        private GeneaFilePosition _pageCountPosition;

        
        /// <summary>
        /// Both arguments are checked first, so a new object always has a path and an error log;
        /// the file itself is not opened here.
        /// </summary>
        public GeneaBinFileIO(string filePath, IErrorLog errorLog)
        {
            if (filePath.IsNullOrEmpty())
            {
                throw new ArgumentNullException("filePath", "A valid file name/path must be specified for bin file");
            }
            if (errorLog == null)
            {
                throw new ArgumentNullException("errorLog", "A suitable error log object must be specified");
            }
            FilePath = filePath;
            _errorLog = new LocalErrorLog(errorLog);
        }

        /// <summary>
        /// Uses a new ErrorLog wrapped twice in LocalErrorLog, once here and once by the other
        /// constructor.
        /// </summary>
        public GeneaBinFileIO(string filePath) : this(filePath, new LocalErrorLog(new ErrorLog()))
        {
        }

        /// <summary>
        /// _SetupDataPageIndex runs straight after opening; a non-numeric "Number of Pages" value
        /// makes Convert.ToInt32 throw out of OpenFile.
        /// </summary>
        public void OpenFile()
        {
            _binFile.OpenFile(FilePath);
            IsReading = true;
            _SetupDataPageIndex();
        }

        /// <summary>
        /// After this, WriteDeviceSetup must come before WriteData so that the page count
        /// placeholder exists.
        /// </summary>
        public void CreateFile(bool overwrite)
        {
            _binFile.CreateFile(FilePath, overwrite);
            IsReading = false;
        }
        
        /// <summary>
        /// Debug.Assert only checks in debug builds. For a written file the count is backfilled
        /// before closing, while the file is still writable.
        /// </summary>
        public void CloseFile()
        {
            Debug.Assert(IsOpen);
            if (!IsReading)
            {
                WriteDataPageCount();
            }
            _binFile.Close();
        }

        /// <summary>
        /// Reads the parameters in the same order that WriteDeviceSetup writes them. A section
        /// title is read and its value discarded. Each failing parameter is logged and keeps its
        /// default, and the method returns true only if the local log has no errors at the end.
        /// </summary>
        public bool ReadDeviceSetup(GeneaDeviceSetup setupData)
        {
            try
            {
                //start reading from the beginning of the bin file
                _binFile.ResetFilePosition();

                // A new log for this call, so ErrorCount at the end is checked on it rather than
                // on the shared log.
                LocalErrorLog tmpErrorLog = new LocalErrorLog(_errorLog);
                ReadParam("Device Identity", tmpErrorLog);
                setupData.DeviceIdentity.DeviceUniqueSerialCode = ReadParam("Device Unique Serial Code", tmpErrorLog);
                setupData.DeviceIdentity.DeviceType = ReadParam("Device Type", GeneaParser.ParseDeviceType, GeneaDeviceType.Unknown, tmpErrorLog);
                setupData.DeviceIdentity.DeviceModel = ReadParam("Device Model", tmpErrorLog);
                setupData.DeviceIdentity.FirmwareVersion = ReadParam("Device Firmware Version", tmpErrorLog);
                setupData.DeviceIdentity.CalibrationDate = ReadParam("Calibration Date", GeneaDateTime.ParseDateTime, new GeneaDateTime(), tmpErrorLog);

                ReadParam("Device Capabilities", tmpErrorLog);
                setupData.DeviceCaps.AccelRange = ReadParam("Accelerometer Range", tmpErrorLog);
                setupData.DeviceCaps.AccelResolution = ReadParam("Accelerometer Resolution", tmpErrorLog);
                setupData.DeviceCaps.AccelUnits = ReadParam("Accelerometer Units", tmpErrorLog);
                setupData.DeviceCaps.LightmeterRange = ReadParam("Light Meter Range", tmpErrorLog);
                setupData.DeviceCaps.LightmeterResolution = ReadParam("Light Meter Resolution", tmpErrorLog);
                setupData.DeviceCaps.LightmeterUnits = ReadParam("Light Meter Units", tmpErrorLog);
                // The light sensor counts as present when its range text is not blank; the
                // temperature sensor is judged the same way below.
                setupData.DeviceCaps.IsLightSensorPresent = !setupData.DeviceCaps.LightmeterRange.IsEmptyOrWhiteSpace();
                setupData.DeviceCaps.TemperatureRange = ReadParam("Temperature Sensor Range", tmpErrorLog);
                setupData.DeviceCaps.TemperatureResolution = ReadParam("Temperature Sensor Resolution", tmpErrorLog);
                setupData.DeviceCaps.TemperatureUnits = ReadParam("Temperature Sensor Units", tmpErrorLog);
                setupData.DeviceCaps.IsTempSensorPresent = !setupData.DeviceCaps.TemperatureRange.IsEmptyOrWhiteSpace();
                // Not read from the file; always set to true.
                setupData.DeviceCaps.IsButtonPresent = true;

                ReadParam("Configuration Info", tmpErrorLog);
                setupData.ConfigInfo.MeasurementFrequency = ReadParam("Measurement Frequency", GeneaFrequency.ParseFrequency, 0f, tmpErrorLog);
                setupData.ConfigInfo.MeasurementPeriod = ReadParam("Measurement Period", GeneaParser.ParsePeriod, 0, tmpErrorLog);
                setupData.ConfigInfo.StartTime = ReadParam("Start Time", GeneaDateTime.ParseDateTime, new GeneaDateTime(), tmpErrorLog);
                setupData.ConfigInfo.TimeZone = ReadParam("Time Zone", GeneaTimeZone.ParseTimeZone, new GeneaTimeZone(0), tmpErrorLog);

                ReadParam("Trial Info", tmpErrorLog);
                setupData.TrialInfo.StudyCentre = ReadParam("Study Centre", tmpErrorLog);
                setupData.TrialInfo.StudyCode = ReadParam("Study Code", tmpErrorLog);
                setupData.TrialInfo.InvestigatorID = ReadParam("Investigator ID", tmpErrorLog);
                setupData.TrialInfo.ExerciseType = ReadParam("Exercise Type", tmpErrorLog);
                setupData.ConfigInfo.ConfigOperatorID = ReadParam("Config Operator ID", tmpErrorLog);
                setupData.ConfigInfo.ConfigTime = ReadParam("Config Time", GeneaDateTime.ParseDateTime, new GeneaDateTime(), tmpErrorLog);
                setupData.ConfigInfo.ConfigNotes = ReadParam("Config Notes", tmpErrorLog);
                setupData.ConfigInfo.ExtractOperatorID = ReadParam("Extract Operator ID", tmpErrorLog);
                setupData.ConfigInfo.ExtractTime = ReadParam("Extract Time", GeneaDateTime.ParseDateTime, new GeneaDateTime(), tmpErrorLog);
                setupData.ConfigInfo.ExtractNotes = ReadParam("Extract Notes", tmpErrorLog);

                ReadParam("Subject Info", tmpErrorLog);
                setupData.SubjectInfo.BodyLocation = ReadParam("Device Location Code", GeneaParser.ParseBodyLocation, GeneaBodyLocation.None, tmpErrorLog);
                setupData.SubjectInfo.SubjectCode = ReadParam("Subject Code", tmpErrorLog);
                setupData.SubjectInfo.DateOfBirth = ReadParam("Date of Birth", GeneaDateTime.ParseDateTime, new GeneaDateTime(), tmpErrorLog);
                setupData.SubjectInfo.Sex = ReadParam("Sex", GeneaParser.ParseSex, GeneaSex.None, tmpErrorLog);
                // ParseSingleOrNull may give null, which ?? maps to 0, as it does for Weight.
                setupData.SubjectInfo.Height = ReadParam("Height", GeneaParser.ParseSingleOrNull, (float?)0f, tmpErrorLog) ?? 0;
                setupData.SubjectInfo.Weight = ReadParam("Weight", GeneaParser.ParseSingleOrNull, (float?)0f, tmpErrorLog) ?? 0;
                setupData.SubjectInfo.Handedness = ReadParam("Handedness Code", GeneaParser.ParseHandedness, GeneaHandedness.None, tmpErrorLog);
                // Read with a minimum of 100 value characters, the same width the writer passes
                // for this field; TrimEnd then drops trailing spaces.
                setupData.SubjectInfo.SubjectNotes = ReadParam("Subject Notes", 100, tmpErrorLog).TrimEnd();

                ReadParam("Calibration Data", tmpErrorLog);
                setupData.CalibrationData.XAccelGain = ReadParam("x gain", GeneaParser.ParseInt16, (short)0, tmpErrorLog);
                setupData.CalibrationData.XAccelOffset = ReadParam("x offset", GeneaParser.ParseInt16, (short)0, tmpErrorLog);
                setupData.CalibrationData.YAccelGain = ReadParam("y gain", GeneaParser.ParseInt16, (short)0, tmpErrorLog);
                setupData.CalibrationData.YAccelOffset = ReadParam("y offset", GeneaParser.ParseInt16, (short)0, tmpErrorLog);
                setupData.CalibrationData.ZAccelGain = ReadParam("z gain", GeneaParser.ParseInt16, (short)0, tmpErrorLog);
                setupData.CalibrationData.ZAccelOffset = ReadParam("z offset", GeneaParser.ParseInt16, (short)0, tmpErrorLog);

                setupData.CalibrationData.LightMeterVolts = ReadParam("Volts", GeneaParser.ParseInt16, (short)0, tmpErrorLog);
                setupData.CalibrationData.LightMeterLux = ReadParam("Lux", GeneaParser.ParseInt16, (short)0, tmpErrorLog);

                ReadParam("Memory Status", tmpErrorLog);
                setupData.MemoryStatus.NumOfDataPages = ReadParam("Number of Pages", GeneaParser.ParseInt32, 0, tmpErrorLog);

                //read the first data point and override MeasurementFrequency if different as it um... seems to vary
                GeneaDataPage p = ReadFirstData();
                // ReadFirstData moves the file position to the first page and reads it, so this
                // check comes after all header parameters have been read; a null page leaves the
                // header frequency unchanged.
                if (p != null && (p.DataHeader.MeasurementFrequency != setupData.ConfigInfo.MeasurementFrequency))
                {
                    tmpErrorLog.LogError(ErrorType.Warning, "BinFileIncorrectHeaderFrequency", _binFile.FormattedLineNumber + " - Incorrect MeasurementFrequency in bin file header, extracting from measurement data instead", null);
                    setupData.ConfigInfo.MeasurementFrequency = p.DataHeader.MeasurementFrequency;
                }
                return (tmpErrorLog.ErrorCount == 0);
            }
            catch (Exception ex)
            {
                // Catches anything the per-parameter handling does not, such as ReadFirstData
                // throwing when the file is not open.
                _errorLog.LogError(ErrorType.Error, "BinFileInvalidHeaderData", _binFile.FormattedLineNumber + " - Invalid data in bin file header - " + ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Pages can only be read forward: a call must start at page 0 or 1, or at the page number
        /// where the previous call stopped. For example, ReadData(1, 10) reads up to ten pages and
        /// sets _nextPageRead to 11, so ReadData(11, 10) continues from the saved position, while
        /// ReadData(5, 10) fails the seek. Fewer than numOfPages pages are returned if the file
        /// ends early.
        /// </summary>
        public GeneaDataPage[] ReadData(int pageNum, int numOfPages)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("File must be open to read data");
            }
            if (!SeekDataPage(pageNum))
            {
                throw new GeneaFileException("Unable to jump to data page " + pageNum + " due to data file corruption");
            }

            // Exclusive end: pageNum 11 with numOfPages 10 reads page numbers 11 to 20.
            int nextPageNumToRead = pageNum + numOfPages;
            List<GeneaDataPage> dataPages = new List<GeneaDataPage>();
            for (int i=pageNum; i < nextPageNumToRead; i++)
            {
                GeneaDataPage p = ReadNextData();

                if (p == null)
                {
                    break;
                }
                dataPages.Add(p);
                // Updated after each page, so an early end still leaves a valid resume point for
                // the next call.
                _nextPageRead = i + 1;
                _nextPageReadPosition = _binFile.FilePosition;
            }

            return dataPages.ToArray();
        }

        /// <summary>
        /// Returns null when the file has no data pages; otherwise it rewinds to the first page
        /// header and reads it.
        /// </summary>
        public GeneaDataPage ReadFirstData()
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("File must be open to read data");
            }
            if (!HasData)
            {
                return null;
            }
            _binFile.FilePosition = _startDataPosition;
            return ReadNextData();
        }

        /// <summary>
        /// Skips forward to the next "Recorded Data" header, so it works from any position before
        /// that header; null means there are no more pages. Header parameter errors are logged to
        /// the shared log with defaults, and bad point data is logged while the page is still
        /// returned.
        /// </summary>
        public GeneaDataPage ReadNextData()
        {
            GeneaDataPage p = new GeneaDataPage();
            GeneaFileItem header = _binFile.SkipToParameter("Recorded Data");
            if (header == null)
            {
                return null;
            }

            p.DataHeader.SerialCode = ReadParam("Device Unique Serial Code", _errorLog);
            p.DataHeader.SequenceNumber = ReadParam("Sequence Number", Convert.ToUInt32, (uint)0, _errorLog);
            p.DataHeader.PageTime = ReadParam("Page Time", GeneaDateTime.ParseDateTime, new GeneaDateTime(), _errorLog);
            // Read and discarded, so the parameters that follow are read in their written order.
            ReadParam("Unassigned", _errorLog);
            p.DataHeader.Temperature = ReadParam("Temperature", GeneaParser.ParseSingle, 0f, _errorLog);
            p.DataHeader.BatteryVoltage = ReadParam("Battery voltage", GeneaParser.ParseSingle, 0f, _errorLog);
            p.DataHeader.DeviceStatus = ReadParam("Device Status", GeneaParser.ParseDeviceStatus, GeneaDeviceStatus.Undefined, _errorLog);
            p.DataHeader.MeasurementFrequency = ReadParam("Measurement Frequency", GeneaFrequency.ParseFrequency, 0f, _errorLog);
            try
            {
                p.RawPointData = _binFile.ReadHexData();
            }
            catch (Exception e)
            {
                _errorLog.LogError(ErrorType.Error, "BinFileInvalidPointData", _binFile.FormattedLineNumber + " - Invalid or incomplete point data in bin file", e);
            }
            return p;
        }

        /// <summary>
        /// On failure the error is logged with the current formatted line number and "" is
        /// returned, so the caller keeps going.
        /// </summary>
        public string ReadParam(string geneaParam, int minValueChars, IErrorLog errorLog)
        {
            try
            {
                return _binFile.ReadNextParameter(geneaParam, minValueChars).ParamValue;
            }
            catch (Exception e)
            {
                errorLog.LogError(ErrorType.Error, "BinFileInvalidParameter", _binFile.FormattedLineNumber + " - Error reading parameter from bin file - " + e.Message, e);
                return "";
            }
        }

        /// <summary>
        /// Same as the overload above with no minimum value width.
        /// </summary>
        public string ReadParam(string geneaParam, IErrorLog errorLog)
        {
            return ReadParam(geneaParam, 0, errorLog);
        }

        /// <summary>
        /// Catches errors from both reading and converting, e.g. a non-numeric "Height" is logged
        /// and defaultValue is returned.
        /// </summary>
        public T ReadParam<T>(string geneaParam, Func<string, T> convertMethod, T defaultValue, IErrorLog errorLog)
        {
            try
            {
                return convertMethod(_binFile.ReadNextParameter(geneaParam, 0).ParamValue);
            }
            catch (Exception e)
            {
                errorLog.LogError(ErrorType.Error, "BinFileInvalidParameter", _binFile.FormattedLineNumber + " - Error reading parameter from bin file - " + e.Message, e);
                return defaultValue;
            }

        }

        #region Bin File Writing
        /// <summary>
        /// Writes the header sections in the order ReadDeviceSetup reads them. The last
        /// WriteParameter argument is the minimum value width. The extract operator, time and notes
        /// come from the arguments rather than from setupData.
        /// </summary>
        public void WriteDeviceSetup(GeneaDeviceSetup setupData, string extractOperatorID, GeneaDateTime extractTime, string extractNotes)
        {
            try
            {
                // Reset so that an earlier call's placeholder position and page count are not
                // reused.
                _pageCountPosition = null;
                NumOfDataPages = 0;

                
                _binFile.WriteHeader("Device Identity", false);
                _binFile.WriteParameter("Device Unique Serial Code", setupData.DeviceIdentity.DeviceUniqueSerialCode, 0);
                _binFile.WriteParameter("Device Type", GeneaParser.FormatDeviceType(setupData.DeviceIdentity.DeviceType), 20);
                _binFile.WriteParameter("Device Model", setupData.DeviceIdentity.DeviceModel, 20);
                _binFile.WriteParameter("Device Firmware Version", setupData.DeviceIdentity.FirmwareVersion, 20);
                _binFile.WriteParameter("Calibration Date", setupData.DeviceIdentity.CalibrationDate.ToString(), 0);

                _binFile.WriteHeader("Device Capabilities", true);
                _binFile.WriteParameter("Accelerometer Range", setupData.DeviceCaps.AccelRange, 20);
                _binFile.WriteParameter("Accelerometer Resolution", setupData.DeviceCaps.AccelResolution, 20);
                _binFile.WriteParameter("Accelerometer Units", setupData.DeviceCaps.AccelUnits, 20);
                _binFile.WriteParameter("Light Meter Range", setupData.DeviceCaps.LightmeterRange, 20);
                _binFile.WriteParameter("Light Meter Resolution", setupData.DeviceCaps.LightmeterResolution, 20);
                _binFile.WriteParameter("Light Meter Units", setupData.DeviceCaps.LightmeterUnits, 20);
                _binFile.WriteParameter("Temperature Sensor Range", setupData.DeviceCaps.TemperatureRange, 20);
                _binFile.WriteParameter("Temperature Sensor Resolution", setupData.DeviceCaps.TemperatureResolution, 20);
                _binFile.WriteParameter("Temperature Sensor Units", setupData.DeviceCaps.TemperatureUnits, 20);

                _binFile.WriteHeader("Configuration Info", true);
                _binFile.WriteParameter("Measurement Frequency", GeneaFrequency.FormatFrequency(setupData.ConfigInfo.MeasurementFrequency), 0);
                _binFile.WriteParameter("Measurement Period", GeneaParser.FormatPeriod(setupData.ConfigInfo.MeasurementPeriod), 0);
                _binFile.WriteParameter("Start Time", setupData.ConfigInfo.StartTime.ToString(), 0);
                _binFile.WriteParameter("Time Zone", setupData.ConfigInfo.TimeZone.ToString(), 0);

                _binFile.WriteHeader("Trial Info", true);
                _binFile.WriteParameter("Study Centre", setupData.TrialInfo.StudyCentre, 20);
                _binFile.WriteParameter("Study Code", setupData.TrialInfo.StudyCode, 20);
                _binFile.WriteParameter("Investigator ID", setupData.TrialInfo.InvestigatorID, 20);
                _binFile.WriteParameter("Exercise Type", setupData.TrialInfo.ExerciseType, 20);
                _binFile.WriteParameter("Config Operator ID", setupData.ConfigInfo.ConfigOperatorID, 20);
                _binFile.WriteParameter("Config Time", setupData.ConfigInfo.ConfigTime.ToString(), 0);
                _binFile.WriteParameter("Config Notes", setupData.ConfigInfo.ConfigNotes, 0);
                _binFile.WriteParameter("Extract Operator ID", extractOperatorID, 0);
                _binFile.WriteParameter("Extract Time", extractTime.ToString(), 0);
                _binFile.WriteParameter("Extract Notes", extractNotes, 0);

                _binFile.WriteHeader("Subject Info", true);
                _binFile.WriteParameter("Device Location Code", GeneaParser.FormatBodyLocation(setupData.SubjectInfo.BodyLocation), 0);
                _binFile.WriteParameter("Subject Code", setupData.SubjectInfo.SubjectCode, 20);
                _binFile.WriteParameter("Date of Birth", setupData.SubjectInfo.DateOfBirth.ToDateString(), 0);
                _binFile.WriteParameter("Sex", GeneaParser.FormatSex(setupData.SubjectInfo.Sex), 0);
                _binFile.WriteParameter("Height", GeneaParser.ToStringOrNull(setupData.SubjectInfo.Height, 0), 0);
                _binFile.WriteParameter("Weight", GeneaParser.ToStringOrNull(setupData.SubjectInfo.Weight, 1), 0);
                _binFile.WriteParameter("Handedness Code", GeneaParser.FormatHandedness(setupData.SubjectInfo.Handedness), 0);
                _binFile.WriteParameter("Subject Notes", setupData.SubjectInfo.SubjectNotes, 100);

                _binFile.WriteHeader("Calibration Data", true);
                _binFile.WriteParameter("x gain", setupData.CalibrationData.XAccelGain.ToString(), 0);
                _binFile.WriteParameter("x offset", setupData.CalibrationData.XAccelOffset.ToString(), 0);
                _binFile.WriteParameter("y gain", setupData.CalibrationData.YAccelGain.ToString(), 0);
                _binFile.WriteParameter("y offset", setupData.CalibrationData.YAccelOffset.ToString(), 0);
                _binFile.WriteParameter("z gain", setupData.CalibrationData.ZAccelGain.ToString(), 0);
                _binFile.WriteParameter("z offset", setupData.CalibrationData.ZAccelOffset.ToString(), 0);
                _binFile.WriteParameter("Volts", setupData.CalibrationData.LightMeterVolts.ToString(), 0);
                _binFile.WriteParameter("Lux", setupData.CalibrationData.LightMeterLux.ToString(), 0);

                _binFile.WriteHeader("Memory Status", true);
                // Recorded before the placeholder is written so that WriteDataPageCount can later
                // rewrite this same parameter.
                _pageCountPosition = _binFile.FilePosition;
                // Twelve spaces, the same width as the "{0,-12:D}" count written later, so the
                // rewritten value keeps the length of the placeholder.
                _binFile.WriteParameter("Number of Pages", "            ", 0);
            }
            catch (Exception e)
            {
                // Unlike reading, writing errors are not passed over: any failure is rethrown as a
                // GeneaFileException with the line number.
                throw new GeneaFileException(_binFile.FormattedLineNumber + " - Error writing bin file header - " + e.Message);
            }
        }

        /// <summary>
        /// Saves and restores the file position around the rewrite, so any further writing
        /// continues where it was. For example, 250 pages are written as "250" followed by nine
        /// spaces.
        /// </summary>
        protected virtual void WriteDataPageCount()
        {
            if (_pageCountPosition != null)
            {
                //remember where we are
                GeneaFilePosition tmpPosition = _binFile.FilePosition;

                _binFile.FilePosition = _pageCountPosition;
                string pageCount = string.Format("{0,-12:D}", NumOfDataPages);
                _binFile.WriteParameter("Number of Pages", pageCount, 0);

                //write back to where we were
                _binFile.FilePosition = tmpPosition;
            }
        }

        /// <summary>
        /// Checks the sequence number only from the second page on, and a gap only gives a warning:
        /// after page 41, writing 43 logs a warning but the page is still written and counted.
        /// </summary>
        public void WriteData(GeneaDataPage dataPage)
        {
            //p.DataHeader.SequenceNumber must be +1 to the preceding (this _writePageSQN), except the first written page
            _binFile.WriteHeader("Recorded Data", NumOfDataPages == 0);
            if (NumOfDataPages > 0 && dataPage.DataHeader.SequenceNumber != (_writePageSQN + 1))
            {
                _errorLog.LogError(ErrorType.Warning, "BinFileOutOfOrderSequenceWrite", _binFile.FormattedLineNumber + " - Writing data page with out-of-order sequence number " + dataPage.DataHeader.SequenceNumber, null);
            }
            _binFile.WriteParameter("Device Unique Serial Code", dataPage.DataHeader.SerialCode, 0);
            _binFile.WriteParameter("Sequence Number", dataPage.DataHeader.SequenceNumber.ToString(), 0);
            _binFile.WriteParameter("Page Time", dataPage.DataHeader.PageTime.ToString(), 0);
            _binFile.WriteParameter("Unassigned", "", 0);
            _binFile.WriteParameter("Temperature", GeneaParser.ToString(dataPage.DataHeader.Temperature, 1), 0);
            _binFile.WriteParameter("Battery voltage", GeneaParser.ToString(dataPage.DataHeader.BatteryVoltage, 4), 0);
            _binFile.WriteParameter("Device Status", GeneaParser.FormatDeviceStatus(dataPage.DataHeader.DeviceStatus), 0);
            _binFile.WriteParameter("Measurement Frequency", GeneaParser.ToString(dataPage.DataHeader.MeasurementFrequency, 1), 0);

            _binFile.WriteHexData(dataPage.RawPointData);

            NumOfDataPages++;
            _writePageSQN = dataPage.DataHeader.SequenceNumber;
        }

        /// <summary>
        /// Writes the pages in array order, so the sequence check runs between neighbouring
        /// entries.
        /// </summary>
        public void WriteData(GeneaDataPage[] dataPages)
        {
            foreach (GeneaDataPage p in dataPages)
            {
                WriteData(p);
            }
        }

        /// <summary>
        /// Sequence number of the last page written; compared with the next page's number in
        /// WriteData.
        /// </summary>
        private uint _writePageSQN = 0;
        #endregion

        /// <summary>
        /// Without "Memory Status" nothing is set and HasData stays false. Otherwise it reads the
        /// page count, then finds the first page header and that page's sequence number, and then
        /// the next page header, or the current position if there is only one page, to measure the
        /// first page.
        /// </summary>
        private void _SetupDataPageIndex()
        {
            if (_binFile.SkipToParameter("Memory Status") != null)
            {
                NumOfDataPages = Convert.ToInt32(_binFile.ReadNextParameter("Number of Pages", 0).ParamValue);

                GeneaFileItem headerPosition = _binFile.SkipToParameter("Recorded Data");
                if (headerPosition == null)
                {
                    //no recorded data;
                    return;
                }
                _startDataPosition = headerPosition.FilePosition;

                GeneaFileItem firstParameterInPage = _binFile.SkipToParameter("Sequence Number");
                _startPageSequenceNumber = Convert.ToInt32(firstParameterInPage.ParamValue);

                GeneaFileItem t = _binFile.SkipToParameter("Recorded Data");
                GeneaFilePosition afterFirstPage = (t != null) ? t.FilePosition : _binFile.FilePosition;
                // The sequence number's characters are left out because their count varies from
                // page to page; CalculateTotalPageBytes adds them back. For example, headers at
                // 1000 and 1500 with sequence "1" give 499.
                _pageSize = afterFirstPage.Position - headerPosition.FilePosition.Position - firstParameterInPage.ParamValue.Length;
            }
        }

        /// <summary>
        /// Only two targets are reachable: page 0 or 1 goes to the first page header, and
        /// _nextPageRead goes to the saved position. Anything else is logged and returns false,
        /// which makes ReadData throw.
        /// </summary>
        internal bool SeekDataPage(int pageNum)
        {
            if (pageNum <= 1)
            {
                _binFile.FilePosition = _startDataPosition;
            }
            else if (pageNum == _nextPageRead)
            {
                _binFile.FilePosition = _nextPageReadPosition;
            }
            else
            {
                _errorLog.LogError(ErrorType.Error, "BinFileRandomPageAccessNotSupported", "Bin files do not support random data page access", null);
                //random access is not supported
                return false;
            }
            return true;
        }

        //count the digits of the page sequence numbers, span by span of equal digit count
        //watch out for (pageNum == 0) as log10(0) = -inf
        internal static long CalculateTotalPageNumberDigits(int pageNum, int numOfPages, int startPageSQN)
        {
            // Math.Max keeps the argument of Log10 at least 1, so a starting sum of 0 counts as
            // one digit.
            int firstPageDigits = (1 + (int)Math.Log10(Math.Max(1, startPageSQN + pageNum)));
            // Exclusive end: the numbers counted run from startPageSQN + pageNum up to lastPageSQN
            // - 1.
            int lastPageSQN = startPageSQN + pageNum + numOfPages;
            int lastPageDigits = (1 + (int)Math.Log10(Math.Max(1, lastPageSQN)));

            //this could be made more efficient
            long pageDigitsCumulative = 0;
            int tmpStartPageSQN = startPageSQN + pageNum;
            // Example: startPageSQN 1, pageNum 0, numOfPages 120 counts 1..120; i=1 adds 9×1, i=2
            // adds 90×2, i=3 adds 21×3, for a total of 252.
            for (int i = firstPageDigits; i <= lastPageDigits; i++)
            {
                // 10^i is the first value with i+1 digits, so it ends the span of i-digit numbers.
                int PageSQNForEachDigit = (int)Math.Pow(10, i);
                if (PageSQNForEachDigit > lastPageSQN)
                {
                    // The last span stops at lastPageSQN, e.g. 121 instead of 1000 in the example
                    // above.
                    PageSQNForEachDigit = lastPageSQN;
                }
                int numOfPagesForEachDigit = PageSQNForEachDigit - tmpStartPageSQN;
                pageDigitsCumulative += i * numOfPagesForEachDigit;

                tmpStartPageSQN = PageSQNForEachDigit;

            }
            return pageDigitsCumulative;

        }


        /// <summary>
        /// Uses _pageSize and _startPageSequenceNumber from _SetupDataPageIndex, so it only has
        /// meaning after OpenFile has found data. With a page size of 499 and the 120 pages above,
        /// it gives 120×499 + 252 = 60132.
        /// </summary>
        internal long CalculateTotalPageBytes(int pageNum, int numOfPages)
        {
            long totalPageDigits = CalculateTotalPageNumberDigits(pageNum, numOfPages, _startPageSequenceNumber);
            return numOfPages * _pageSize + totalPageDigits;
        }
    }
}
