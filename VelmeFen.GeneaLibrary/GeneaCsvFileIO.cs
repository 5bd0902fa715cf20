using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VelmeFen.DotNetLibrary;
using VelmeFen.DeviceIOLibrary;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Implements low-level IO operations on a Genea CSV file. An instance of 
    /// this class will be created automatically when a <see cref="GeneaDevice"/>
    /// instance is created.
    /// </summary>
    public sealed class GeneaCsvFileIO : IGeneaFileIO
    {
        /// <summary>
        /// The file helper is built for comma-separated fields; the second argument's meaning is
        /// not shown here.
        /// </summary>
        private GeneaFile _csvFile = new GeneaFile(',', true);
        private IErrorLog _errorLog;
        private string _applicationInfo = "";
        private string _serialCode = "";
        private float _dataFrequency;
        /// <summary>
        /// Stays null until a data area is found at line 101 on open, and HasData depends on that.
        /// </summary>
        private GeneaFilePosition _startDataPosition;
        private string _lastMeasurement = "";
        /// <summary>
        /// On read, this is the sequence number given to the next page; on write, it is the number
        /// of the last page written.
        /// </summary>
        private uint _pageSQN = 0;
        /// <summary>
        /// Page number that a follow-on ReadData call can resume from without rescanning; -1 means
        /// no resume point is recorded yet.
        /// </summary>
        private int _nextPageRead = -1;
        private GeneaFilePosition _nextPageReadPosition;
        private uint _nextPageSQN;
        private GeneaEpochConverter _epochConverter = null;

        public static string DefaultApplicationInfo = "GeneaLibrary";

        /// <summary>
        /// Constructs a GeneaCsvFileIO instance for accessing a Genea CSV file.
        /// </summary>
        /// <param name="filePath">The path (including directory) to the CSV file to be accessed.</param>
        /// <param name="errorLog">An instance of an <see cref="IErrorLog"/> where error information 
        /// will be logged. A <see cref="LocalErrorLog"/> instance will be created on this basis 
        /// and used for the initial part of the file access. If an error occurs the error log 
        /// information from the <see cref="LocalErrorLog"/> will be posted to the external error
        /// log. In this way, error logging for file reading/writing can be kept confined into a
        /// small part of the errors written to the external log.</param>
        /// <param name="appInfo">(optional) Application name and version string to be written to
        /// the file. This can be used by the higher-level code to keep track of where the data 
        /// came from, for data traceability. If not supplied, a default will be applied, or the
        /// default passed through from the <see cref="GeneaDevice"/>.</param>
        public GeneaCsvFileIO(string filePath, IErrorLog errorLog, string appInfo = "")
        {
            if (filePath.IsNullOrEmpty())
                throw new ArgumentNullException("filePath","A valid file name/path must be specified for csv file");
            if (errorLog == null)
                throw new ArgumentNullException("errorLog","A suitable error log object must be specified");

            FilePath = filePath;
            // The caller's log is wrapped, so errors during file access are gathered locally
            // before reaching the external log.
            _errorLog = new LocalErrorLog(errorLog);
            // An empty or null appInfo falls back to the shared default, so the header never has a
            // blank application entry.
            _applicationInfo = string.IsNullOrEmpty(appInfo) ? DefaultApplicationInfo : appInfo;
        }

        /// <summary>
        /// Constructs a GeneaCsvFileIO instance for accessing a Genea CSV file.
        /// </summary>
        /// <param name="filePath">The path (including directory) to the CSV file to be accessed.</param>
        /// <param name="appInfo">(optional) Application name and version string to be written to
        /// the file. This can be used by the higher-level code to keep track of where the data 
        /// came from, for data traceability. If not supplied, a default will be applied, or the
        /// default passed through from the <see cref="GeneaDevice"/> or <see cref="GeneaCsvFile"/>.</param>
        public GeneaCsvFileIO(string filePath, string appInfo = "")
            : this(filePath, new LocalErrorLog(new ErrorLog()), appInfo)
        {
        }

        /// <summary>
        /// Releases the resources encapsulated by the GeneaCsvFileIO instance.
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed because Dispose(true) has already released the wrapped
            // file.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only managed state is released, so nothing is done when called from the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Clean up
            if (disposing)
            {
                if (_csvFile != null)
                    _csvFile.Dispose();
                // Nulling the file means later calls such as IsOpen throw instead of using a
                // disposed file.
                _csvFile = null;
            }
        }

        /// <summary>
        /// Called by the finalizer - do not call directly!
        /// </summary>
        ~GeneaCsvFileIO()
        {
            Dispose(false);
        }

        /// <summary>
        /// Once enabled, every later WriteData writes epoch summaries in place of raw samples;
        /// nothing shown turns this off again.
        /// </summary>
        public void EnableEpochConversion(float epochPeriod, float zAxisTemperatureCompensation)
        {
			// Periods below one second are rejected, so 0.5 throws but 1.0 is accepted.
			if (epochPeriod < 1)
				throw new ArgumentOutOfRangeException("epochPeriod", "Invalid epoch period specified - must be >= 1.0");

            _epochConverter = new GeneaEpochConverter();
            _epochConverter.EpochPeriod = epochPeriod;
            _epochConverter.ZAxisTemperatureCompensation = zAxisTemperatureCompensation;
        }

        /// <summary>
        /// Gets the path (including directory name) of the file on which the 
        /// file operates.
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// Gets or sets the application name and version to be included in 
        /// the header of the CSV file. This can be used by the higher-level 
        /// code to keep track of where the data came from, for data traceability. 
        /// </summary>
        public string ApplicationInfo 
        { 
            get
            {
                return _applicationInfo;
            }
            set
            {
                _applicationInfo = value;
            }    
        }

        /// <summary>
        /// Gets or sets the "Last measurement" value held in the CSV file header.
        /// </summary>
        public string LastMeasurement
        {
            get
            {
                return _lastMeasurement;
            }
            set
            {
                _lastMeasurement = value;
            }
        }

        /// <summary>
        /// Gets whether the file is currently open.
        /// </summary>
        public bool IsOpen 
        { 
            get
            {
                // Throws after Dispose, because the wrapped file has been set to null.
                return _csvFile.IsOpen;
            }
        }

        /// <summary>
        /// Gets whether the file is open for reading (=<c>true</c>) or
        /// writing (=<c>false</c>).
        /// </summary>
        public bool IsReading { get; private set; }

        /// <summary>
        /// Gets or sets the error log to be used for logging errors
        /// encountered through file IO operations.
        /// </summary>
        public IErrorLog ErrorLog 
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

        /// <summary>
        /// Gets whether the file being accessed as a <see cref="GeneaCsvFileIO"/>
        /// instance contains any data.
        /// </summary>
        public bool HasData
        {
            get
            {
                // True only if a data area was found when the file was opened; a newly created
                // file reports false.
                return (_startDataPosition != null);
            }
        }

        /// <summary>
        /// Gets the number of <see cref="GeneaDataPage">data pages</see> written
        /// to the file being accessed as a <see cref="GeneaCsvFileIO"/> instance.
        /// </summary>
        public int NumOfDataPages { get; private set; }

        /// <summary>
        /// Opens the file for file IO operations.
        /// </summary>
        /// <exception cref="IOException">Generic IO error - file may be missing or already open</exception>
        public void OpenFile()
        {
            // Opening also scans the whole data area to count pages, so large files take a while
            // to open.
            _csvFile.OpenFile(FilePath);
            IsReading = true;
            _SetupDataPageIndex();
        }

        /// <summary>
        /// Creates a new file. Note that if <c>overwrite</c> is not set and the
        /// file already exists, it will not allow overwrite.
        /// </summary>
        /// <param name="overwrite">Whether to set overwrite ability.</param>
        /// <exception cref="IOException">Generic IO error - file may not already exist, or may already be open</exception>
        public void CreateFile(bool overwrite)
        {
            _csvFile.CreateFile(FilePath, overwrite);
            IsReading = false;
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        public void CloseFile()
        {
            _csvFile.Close();
        }

        /// <summary>
        /// Reads a set of <see cref="DeviceSetup">device setup</see> parameters
        /// from the CSV file.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="IOException">Error reading data</exception>
        public bool ReadDeviceSetup(GeneaDeviceSetup setupData)
        {
            try
            {
                // Parameters are read in strict sequence from the top, so the order of the calls
                // below must match the order the writer uses.
                _csvFile.ResetFilePosition();
                // A separate log collects this call's errors, so the return value shows whether
                // this particular read was clean.
                var whileValidateLog = new LocalErrorLog(_errorLog);

                // Read device and firmware info

                setupData.DeviceIdentity.DeviceType = this.ReadParam("Device Type", GeneaParser.ParseDeviceType, GeneaDeviceType.Unknown, whileValidateLog);
                setupData.DeviceIdentity.DeviceModel = ReadParam("Device Model", whileValidateLog);
                // The serial code is kept because every data page header read later is stamped
                // with it.
                _serialCode = ReadParam("Device Unique Serial Code", whileValidateLog);
                setupData.DeviceIdentity.DeviceUniqueSerialCode = _serialCode;
                setupData.DeviceIdentity.FirmwareVersion = ReadParam("Device Firmware Version", whileValidateLog);
                setupData.DeviceIdentity.CalibrationDate = this.ReadParam("Calibration Date", GeneaDateTime.ParseDateTime, new GeneaDateTime(), whileValidateLog);
                // Reading replaces any application info set in the constructor with the value
                // stored in the file.
                _applicationInfo = ReadParam("Application name & version", whileValidateLog);

                // Start reading config info

                _dataFrequency = this.ReadParam("Measurement Frequency", GeneaFrequency.ParseFrequency, 0f, whileValidateLog);
                setupData.ConfigInfo.MeasurementFrequency = _dataFrequency;
                setupData.ConfigInfo.StartTime = this.ReadParam("Start Time", GeneaDateTime.ParseDateTime, new GeneaDateTime(), whileValidateLog);
                _lastMeasurement = ReadParam("Last measurement", whileValidateLog);
                setupData.SubjectInfo.BodyLocation = this.ReadParam("Device Location Code", GeneaParser.ParseBodyLocation, GeneaBodyLocation.None, whileValidateLog);
                setupData.ConfigInfo.TimeZone = this.ReadParam("Time Zone", GeneaTimeZone.ParseTimeZone, new GeneaTimeZone(0), whileValidateLog);

                // Read subject data

                setupData.SubjectInfo.SubjectCode = ReadParam("Subject Code", whileValidateLog);
                setupData.SubjectInfo.DateOfBirth = this.ReadParam("Date of Birth", GeneaDateTime.ParseDateTime, new GeneaDateTime(), whileValidateLog);
                setupData.SubjectInfo.Sex = this.ReadParam("Sex", GeneaParser.ParseSex, GeneaSex.None, whileValidateLog);
                // A blank height is read as null and stored as 0.
                setupData.SubjectInfo.Height = this.ReadParam("Height", GeneaParser.ParseSingleOrNull, (float?)0f, whileValidateLog) ?? 0;
                setupData.SubjectInfo.Weight = this.ReadParam("Weight", GeneaParser.ParseSingleOrNull, (float?)0f, whileValidateLog) ?? 0;
                setupData.SubjectInfo.Handedness = this.ReadParam("Handedness Code", GeneaParser.ParseHandedness, GeneaHandedness.Right, whileValidateLog);
                string subjectNotes = ReadParam("Subject Notes", whileValidateLog);
                // Trailing whitespace is removed from the notes before they are stored.
                setupData.SubjectInfo.SubjectNotes = subjectNotes.TrimEnd();

                // Trial & config operator info

                setupData.TrialInfo.StudyCentre = ReadParam("Study Centre", whileValidateLog);
                setupData.TrialInfo.StudyCode = ReadParam("Study Code", whileValidateLog);
                setupData.TrialInfo.InvestigatorID = ReadParam("Investigator ID", whileValidateLog);
                setupData.TrialInfo.ExerciseType = ReadParam("Exercise Type", whileValidateLog);
                setupData.ConfigInfo.ConfigOperatorID = ReadParam("Config Operator ID", whileValidateLog);
                setupData.ConfigInfo.ConfigTime = this.ReadParam("Config Time", GeneaDateTime.ParseDateTime, new GeneaDateTime(), whileValidateLog);
                setupData.ConfigInfo.ConfigNotes = ReadParam("Config Notes", whileValidateLog);

                // Extraction info

                setupData.ConfigInfo.ExtractOperatorID = ReadParam("Extract Operator ID", whileValidateLog);
                setupData.ConfigInfo.ExtractTime = this.ReadParam("Extract Time", GeneaDateTime.ParseDateTime, new GeneaDateTime(), whileValidateLog);
                setupData.ConfigInfo.ExtractNotes = ReadParam("Extract Notes", whileValidateLog);

                // Sensor information

                var sensorType = ReadParam("Sensor type", whileValidateLog);

                setupData.DeviceCaps.AccelRange = ReadParam("Range", whileValidateLog);
                setupData.DeviceCaps.AccelResolution = ReadParam("Resolution", whileValidateLog);
                setupData.DeviceCaps.AccelUnits = ReadParam("Units", whileValidateLog);
                ReadParam("Additional information", whileValidateLog);

                sensorType = ReadParam("Sensor type", whileValidateLog);
                ReadParam("Range", whileValidateLog);
                ReadParam("Resolution", whileValidateLog);
                ReadParam("Units", whileValidateLog);
                ReadParam("Additional information", whileValidateLog);

                sensorType = ReadParam("Sensor type", whileValidateLog);
                ReadParam("Range", whileValidateLog);
                ReadParam("Resolution", whileValidateLog);
                ReadParam("Units", whileValidateLog);
                ReadParam("Additional information", whileValidateLog);

                sensorType = ReadParam("Sensor type", whileValidateLog);
                setupData.DeviceCaps.LightmeterRange = ReadParam("Range", whileValidateLog);
                setupData.DeviceCaps.LightmeterResolution = ReadParam("Resolution", whileValidateLog);
                setupData.DeviceCaps.LightmeterUnits = ReadParam("Units", whileValidateLog);
                ReadParam("Additional information", whileValidateLog);

                sensorType = ReadParam("Sensor type", whileValidateLog);
                // Button presence depends on an exact match with the sensor type text the writer
                // uses.
                setupData.DeviceCaps.IsButtonPresent = (sensorType == "User button event marker");
                ReadParam("Range", whileValidateLog);
                ReadParam("Resolution", whileValidateLog);
                ReadParam("Units", whileValidateLog);
                ReadParam("Additional information", whileValidateLog);

                sensorType = ReadParam("Sensor type", whileValidateLog);
                setupData.DeviceCaps.TemperatureRange = ReadParam("Range", whileValidateLog);
                setupData.DeviceCaps.TemperatureResolution = ReadParam("Resolution", whileValidateLog);
                setupData.DeviceCaps.TemperatureUnits = ReadParam("Units", whileValidateLog);
                ReadParam("Additional information", whileValidateLog);

                // We are not reading calibration data from this fpormat
                setupData.CalibrationData.XAccelGain = 25600;
                setupData.CalibrationData.XAccelOffset = 0;
                setupData.CalibrationData.YAccelGain = 25600;
                setupData.CalibrationData.YAccelOffset = 0;
                setupData.CalibrationData.ZAccelGain = 25600;
                setupData.CalibrationData.ZAccelOffset = 0;
                setupData.CalibrationData.LightMeterVolts = 300;
                setupData.CalibrationData.LightMeterLux = 800;

                // The page count comes from the scan done on open, not from the header.
                setupData.MemoryStatus.NumOfDataPages = NumOfDataPages;

                return (whileValidateLog.ErrorCount == 0);
            }
            catch (Exception ex)
            {
                // The file position is added to the message so that a broken header can be
                // located.
                _errorLog.LogError(ErrorType.FileIO,"CsvFileInvalidHeaderData",_csvFile.FormattedLineNumber + " - Invalid data in csv file header - " + ex.Message,ex);
                return false;
            }
        }

        /// <summary>
        /// Reads a number of <see cref="GeneaDataPage">data pages</see> from the data file.
        /// </summary>
        /// <param name="pageNum">The data page number (ordinal) to start reading from. 
        /// The first page is numbered 0.</param>
        /// <param name="numOfPages">The number of data pages to read.</param>
        /// <returns>An array containing the data pages requested. The number of data pages
        /// in the returned array may be smaller than the number requested if the end of
        /// the data file is reached before the requested number could be read.</returns>
        public GeneaDataPage[] ReadData(int pageNum, int numOfPages)
        {
            if (!IsOpen)
                throw new InvalidOperationException("File must be open to read data");

            // Only page 0, page 1 or the page after the previous ReadData call can be reached;
            // anything else throws.
            if (!SeekDataPage(pageNum))
                throw new GeneaFileException("Unable to jump to data page " + pageNum + " due to data file corruption");

            int endPage = pageNum + numOfPages;
            var pages = new List<GeneaDataPage>();
            for (int num = pageNum; num < pageNum + numOfPages; num++)
            {
                var nextPage = ReadNextData();

                if (nextPage == null) break;

                // Stops at the first page numbered endPage or above, since that page belongs to
                // the next requested block.
                if (nextPage.DataHeader.SequenceNumber >= endPage)
                {
                    // Data read is for the next block so stop here
                    break;
                }

                pages.Add(nextPage);

                // Mark this next point so future jumps can be soft
                _nextPageRead = num + 1;
                _nextPageSQN = _pageSQN;
                _nextPageReadPosition = _csvFile.FilePosition;
            }

            return pages.ToArray();
        }
        
        /// <summary>
        /// Reads the first block of data from the data area.
        /// </summary>
        /// <returns>
        /// A data block from the data area of the data file being accessed
        /// as a <see cref="GeneaCsvFileIO"/> instance if successful; or 
        /// NULL if unsuccessful (eg when attempting to read past the end
        /// of the data area).
        /// </returns>
        /// <remarks>
        /// Throws <b>IOException</b> when data reading with failed, for 
        /// example due to an unformatted or corrupt file
        /// </remarks>
        public GeneaDataPage ReadFirstData()
        {
            if (!IsOpen)
                throw new InvalidOperationException("File must be open to read data");

            if (!HasData)
                return null;

            // Resets the sequence counter, so numbering restarts at 0 from the top of the data
            // area.
            _csvFile.FilePosition = _startDataPosition;
            _pageSQN = 0;
            return ReadNextData();
        }

        /// <summary>
        /// Reads the next block of data from the data area.
        /// </summary>
        /// <returns>
        /// A data block from the data area of the data file being accessed
        /// as a <see cref="GeneaCsvFileIO"/> instance if successful; or NULL if 
        /// unsuccessful (eg when attempting to read past the end of the data area).
        /// </returns>
        public GeneaDataPage ReadNextData()
        {
            if (!HasData)
                return null;

            try
            {
                GeneaDateTime time;
                GeneaDataPoint point;
                float temperature;
                // The first row fixes the page time and temperature; later rows in the page give
                // only their point.
                if (!_ReadNextDataPoint(out time, out point, out temperature))
                    return null;

                var dh = new GeneaDataHeader();
                dh.SerialCode = _serialCode;
                // Post-increment, so the page gets the current number and the counter moves on for
                // the next page.
                dh.SequenceNumber = _pageSQN++;
                dh.PageTime = time;
                dh.MeasurementFrequency = _dataFrequency;
                dh.Temperature = temperature;

                // Now read remaining data for this page (300 samples)
                var points = new List<GeneaDataPoint>();
                points.Add(point);

                // A page spans 300 samples of time; at 100 Hz that is 300 / 100 = 3 seconds after
                // the first row.
                long secondTicks = (dh.PageTime + (double)(300.0f / _dataFrequency)).Ticks;
                while (time.Ticks < secondTicks)
                {
                    var pos = _csvFile.FilePosition;
                    if (!_ReadNextDataPoint(out time, out point, out temperature))
                        break;

                    // A row at or past the page end belongs to the next page, so the position is
                    // rewound and that row is read again next time.
                    if (time.Ticks >= secondTicks)
                    {
                        _csvFile.FilePosition = pos;
                        break;
                    }

                    points.Add(point);
                }

                return new GeneaDataPage(dh, points.ToArray());
            }
            catch (Exception ex)
            {
                // Any parse failure ends reading by returning null, which also ends the page count
                // scan on open.
                _errorLog.LogError(ErrorType.FileIO, "CsvFileInvalidPointData",
                    _csvFile.FormattedLineNumber + " - Invalid or incomplete point data in CSV file",ex);
                return null;
            }
        }

        /// <summary>
        /// Reads a set of data items from the next line of a CSV file and converts them to a GeneaDataPoint.
        /// </summary>
        private bool _ReadNextDataPoint(out GeneaDateTime time, out GeneaDataPoint point, out float temperature)
        {
            var point_data = _csvFile.ReadLineData();
            // An empty row marks the end of data.
            if (point_data.Length == 0)
            {
                time = null;
                point = null; 
                temperature = 0;
                return false;
            }

            // Rows need at least seven fields: time, x, y and z, light, button and temperature.
            if (point_data.Length < 7)
                throw new GeneaFileException("Insufficient point data items");

            // Add the new point
            time = GeneaDateTime.ParseDateTime(point_data[0]);
            point = new GeneaDataPoint();
            point.XAccel = GeneaParser.ParseSingle(point_data[1]);
            point.YAccel = GeneaParser.ParseSingle(point_data[2]);
            point.ZAccel = GeneaParser.ParseSingle(point_data[3]);
            point.LightMeter = GeneaParser.ParseSingle(point_data[4]);
            // Any non-zero button value is read as pressed.
            point.ButtonStatus = (int.Parse(point_data[5]) != 0);
            temperature = GeneaParser.ParseSingle(point_data[6]);
            return true;
        }

        /// <summary>
        /// Reads a param from the file; returns an empty string if not found and logs an error
        /// </summary>
        public string ReadParam(string geneaParam, int minValueChars, IErrorLog errorLog)
        {
            try
            {
                // On failure an empty string is returned and the error goes to the given log, not
                // to the instance log.
                return _csvFile.ReadNextParameter(geneaParam, minValueChars).ParamValue;
            }
            catch(Exception ex)
            {
                errorLog.LogError(ErrorType.FileIO, "CsvFileInvalidParameter", 
                    _csvFile.FormattedLineNumber + " - Error reading parameter from CSV file - " + ex.Message,ex);
                return "";
            }
        }
        /// <summary>
        /// Reads a param from the file; returns an empty string if not found and logs an error
        /// </summary>
        public string ReadParam(string geneaParam, IErrorLog errorLog)
        {
            return ReadParam(geneaParam, 0, errorLog);
        }
        /// <summary>
        /// Reads a param from the file; returns default value if not found and logs an error
        /// </summary>
        public T ReadParam<T>(string geneaParam, Func<string,T> convertMethod, T defaultValue, IErrorLog errorLog)
        {
            try
            {
                // Any failure, either in finding the parameter or in converting it, returns the
                // default value.
                return convertMethod(_csvFile.ReadNextParameter(geneaParam, 0).ParamValue);
            }
            catch (Exception ex)
            {
                errorLog.LogError(ErrorType.FileIO, "CsvFileInvalidParameter", 
                    _csvFile.FormattedLineNumber + " - Error reading parameter from CSV file - " + ex.Message,ex);
                return defaultValue;
            }
        }

        /// <summary>
        /// Writes a set of device setup data to the CSV file header fields
        /// </summary>
        /// <param name="setupData">A Genea DeviceSetup instance containing the data to be written</param>
        /// <param name="extractOperatorID">The operator ID of the person initiating the extraction operation</param>
        /// <param name="extractTime">The timestamp for the data extraction time</param>
        /// <param name="extractNotes">The extraction notes</param>
        public void WriteDeviceSetup(GeneaDeviceSetup setupData,string extractOperatorID, GeneaDateTime extractTime, string extractNotes)
        {
            try
            {
                // The page count restarts because a header write starts a new data stream.
                NumOfDataPages = 0;

                // Write device and firmware info  
                _csvFile.WriteParameter("Device Type", GeneaParser.FormatDeviceType(setupData.DeviceIdentity.DeviceType), 0);
                _csvFile.WriteParameter("Device Model", setupData.DeviceIdentity.DeviceModel, 0);
                _csvFile.WriteParameter("Device Unique Serial Code", setupData.DeviceIdentity.DeviceUniqueSerialCode, 0);
                _csvFile.WriteParameter("Device Firmware Version", setupData.DeviceIdentity.FirmwareVersion, 0);
                _csvFile.WriteParameter("Calibration Date", setupData.DeviceIdentity.CalibrationDate.ToString(), 0);
                _csvFile.WriteParameter("Application name & version", _applicationInfo, 0);

                // Write measurement frequency
                _csvFile.WriteToLine(11);
                _csvFile.WriteParameter("Measurement Frequency", GeneaFrequency.FormatFrequency(setupData.ConfigInfo.MeasurementFrequency), 0);
                // The frequency is kept for the writer's state; written points use the frequency
                // in each page header.
                _dataFrequency = setupData.ConfigInfo.MeasurementFrequency;
                _csvFile.WriteParameter("Start Time", setupData.ConfigInfo.StartTime.ToString(), 0);
                _csvFile.WriteParameter("Last measurement", _lastMeasurement, 0); 
                _csvFile.WriteParameter("Device Location Code", GeneaParser.FormatBodyLocation(setupData.SubjectInfo.BodyLocation), 0);
                _csvFile.WriteParameter("Time Zone", setupData.ConfigInfo.TimeZone.ToString(), 0);

                // Write subject and body info
                _csvFile.WriteToLine(21);
                _csvFile.WriteParameter("Subject Code", setupData.SubjectInfo.SubjectCode, 0);
                _csvFile.WriteParameter("Date of Birth", setupData.SubjectInfo.DateOfBirth.ToDateString(), 0);
                _csvFile.WriteParameter("Sex", GeneaParser.FormatSex(setupData.SubjectInfo.Sex), 0);
                _csvFile.WriteParameter("Height", GeneaParser.ToStringOrNull(setupData.SubjectInfo.Height, 0), 0);
                _csvFile.WriteParameter("Weight", GeneaParser.ToStringOrNull(setupData.SubjectInfo.Weight, 1), 0);
                _csvFile.WriteParameter("Handedness Code", GeneaParser.FormatHandedness(setupData.SubjectInfo.Handedness), 0);
                _csvFile.WriteParameter("Subject Notes", setupData.SubjectInfo.SubjectNotes, 0);

                // Write trial ID
                _csvFile.WriteToLine(31);
                _csvFile.WriteParameter("Study Centre", setupData.TrialInfo.StudyCentre, 0);
                _csvFile.WriteParameter("Study Code", setupData.TrialInfo.StudyCode, 0);
                _csvFile.WriteParameter("Investigator ID", setupData.TrialInfo.InvestigatorID, 0);
                _csvFile.WriteParameter("Exercise Type", setupData.TrialInfo.ExerciseType, 0);
                _csvFile.WriteParameter("Config Operator ID", setupData.ConfigInfo.ConfigOperatorID, 0);
                _csvFile.WriteParameter("Config Time", setupData.ConfigInfo.ConfigTime.ToString(), 0);
                _csvFile.WriteParameter("Config Notes", setupData.ConfigInfo.ConfigNotes, 0);

                // Download operator & timing info
                _csvFile.WriteParameter("Extract Operator ID", extractOperatorID, 0);
                _csvFile.WriteParameter("Extract Time", extractTime.ToString(), 0);
                _csvFile.WriteParameter("Extract Notes", extractNotes, 0);

                // Write sensor info
                _csvFile.WriteToLine(51);
                _csvFile.WriteParameter("Sensor type", "MEMS accelerometer x-axis", 0);
                _csvFile.WriteParameter("Range", setupData.DeviceCaps.AccelRange, 0);
                _csvFile.WriteParameter("Resolution", setupData.DeviceCaps.AccelResolution, 0);
                _csvFile.WriteParameter("Units", setupData.DeviceCaps.AccelUnits, 0);
                _csvFile.WriteParameter("Additional information", "", 0);

                _csvFile.WriteParameter("Sensor type", "MEMS accelerometer y-axis", 0);
                _csvFile.WriteParameter("Range", setupData.DeviceCaps.AccelRange, 0);
                _csvFile.WriteParameter("Resolution", setupData.DeviceCaps.AccelResolution, 0);
                _csvFile.WriteParameter("Units", setupData.DeviceCaps.AccelUnits, 0);
                _csvFile.WriteParameter("Additional information", "", 0);

                _csvFile.WriteParameter("Sensor type", "MEMS accelerometer z-axis", 0);
                _csvFile.WriteParameter("Range", setupData.DeviceCaps.AccelRange, 0);
                _csvFile.WriteParameter("Resolution", setupData.DeviceCaps.AccelResolution, 0);
                _csvFile.WriteParameter("Units", setupData.DeviceCaps.AccelUnits, 0);
                _csvFile.WriteParameter("Additional information", "", 0);

                _csvFile.WriteParameter("Sensor type", "Lux Photodiode 400nm - 1100nm", 0);
                _csvFile.WriteParameter("Range", setupData.DeviceCaps.LightmeterRange, 0);
                _csvFile.WriteParameter("Resolution", setupData.DeviceCaps.LightmeterResolution, 0);
                _csvFile.WriteParameter("Units", setupData.DeviceCaps.LightmeterUnits, 0);
                _csvFile.WriteParameter("Additional information", "", 0);

                _csvFile.WriteParameter("Sensor type", "User button event marker", 0);
                _csvFile.WriteParameter("Range", "1 or 0", 0);
                _csvFile.WriteParameter("Resolution", "", 0);
                _csvFile.WriteParameter("Units", "", 0);
                _csvFile.WriteParameter("Additional information", "1=pressed", 0);

                _csvFile.WriteParameter("Sensor type", "Linear active thermistor", 0);
                _csvFile.WriteParameter("Range", setupData.DeviceCaps.TemperatureRange, 0);
                _csvFile.WriteParameter("Resolution", setupData.DeviceCaps.TemperatureResolution, 0);
                _csvFile.WriteParameter("Units", setupData.DeviceCaps.TemperatureUnits, 0);
                _csvFile.WriteParameter("Additional information", "", 0);

                // Start writing data
                _csvFile.WriteToLine(101);
            }
            catch (Exception ex)
            {
                // The original exception is not passed on as an inner exception; only its message
                // is kept.
                throw new GeneaFileException(_csvFile.FormattedLineNumber + " - Error writing CSV file header - " + ex.Message);
            }
        }

        /// <summary>
        /// Writes <see cref="GeneaDataPage">data pages</see> to the data area of the 
        /// data file being accessed as a <see cref="GeneaCsvFileIO"/> instance.
        /// </summary>
        /// <param name="dataPage">The data page to be written.</param>
        public void WriteData(GeneaDataPage dataPage)
        {
            // The first page is not checked; after that each page must number one more than the
            // last, or a warning is logged, though the page is still written.
            if (NumOfDataPages > 0 && dataPage.DataHeader.SequenceNumber != _pageSQN + 1)
                _errorLog.LogError(ErrorType.Warning, "CsvFileOutOfOrderSequenceWrite",_csvFile.FormattedLineNumber + 
                    " - Writing data page with out-of-order sequence number " + dataPage.DataHeader.SequenceNumber, null);
            
            if (_epochConverter == null)
            {
                // Write data points
                _WriteDataPoints(dataPage);
            }
            else
            {
                // Process via epoch converter
                _WriteEpochPoints(dataPage);
            }
            NumOfDataPages++;
            // Stores the written page's own number, so a gap is reported only once and not on
            // every page after it.
            _pageSQN = dataPage.DataHeader.SequenceNumber;
        }

        private void _WriteDataPoints(GeneaDataPage dataPage)
        {
            // Write data points
            GeneaDateTime ptTime = dataPage.DataHeader.PageTime;
            // At 50 Hz the interval is 0.02 s, so each row's time is the page time plus 0.02 s
            // times its index.
            double ptInterval = 1.0 / dataPage.DataHeader.MeasurementFrequency;
            foreach (var point in dataPage.DataPoints)
            {
                _csvFile.WriteData(
                    ptTime.ToString(),
                    GeneaParser.ToString(point.XAccel, 4),
                    GeneaParser.ToString(point.YAccel, 4),
                    GeneaParser.ToString(point.ZAccel, 4),
                    Math.Floor(point.LightMeter).ToString("F0"),
                    point.ButtonStatus ? "1" : "0",
                    GeneaParser.ToString(dataPage.DataHeader.Temperature, 1));
                ptTime = ptTime + ptInterval;
            }
        }

        private void _WriteEpochPoints(GeneaDataPage dataPage)
        {
            // The converter may hold data across pages, so a page can produce zero or several
            // epoch rows.
            _epochConverter.PushDataPage(dataPage);
            var point = _epochConverter.PopEpochPoint();
            while (point != null)
            {
                _csvFile.WriteData(
                    point.PointTime.ToString(),
                    GeneaParser.ToString(point.XAccel, 4),
                    GeneaParser.ToString(point.YAccel, 4),
                    GeneaParser.ToString(point.ZAccel, 4),
                    Math.Floor(point.LightMeter).ToString("F0"),
                    point.ButtonCount.ToString(),
                    GeneaParser.ToString(dataPage.DataHeader.Temperature, 1),
                    GeneaParser.ToString(point.SVM, 2),
                    GeneaParser.ToString(point.XStdDev, 4),
                    GeneaParser.ToString(point.YStdDev, 4),
                    GeneaParser.ToString(point.ZStdDev, 4),
                    Math.Floor(point.LightMeterMax).ToString("F0"));

                point = _epochConverter.PopEpochPoint();
            }
        }

        /// <summary>
        /// Writes an array of data pages to the CSV file.
        /// </summary>
        /// <param name="dataPages">An array containing the data pages to be written.</param>
        public void WriteData(GeneaDataPage[] dataPages)
        {
            // For CSV we write sequentially - with no jumps in the data file
            foreach (var dataPage in dataPages)
                WriteData(dataPage);
        }

        private void _SetupDataPageIndex()
        {
            // Quick scan to determine data area size (i.e. number of data pages)
            NumOfDataPages = 0;

            // A null result means the file ends before line 101, so the file has no data and
            // HasData stays false.
            var pos = _csvFile.SkipToLine(101);

            if (pos == null)
                return;

            _startDataPosition = pos.FilePosition;

            // Read header data
            GeneaDeviceSetup setup = new GeneaDeviceSetup();
            // The header is read again here to load the serial code and frequency that page
            // reading depends on.
            ReadDeviceSetup(setup);

            var page = ReadFirstData();
            if (page == null) return;

            // Counts pages by reading them all, which leaves the file positioned at the end of the
            // data.
            do
            {
                NumOfDataPages++;
                page = ReadNextData();
            }
            while (page != null);
        }

        /// <summary>
        /// Jump to the specified data page number. 
        /// </summary>
        /// <param name="pageNum">Data page number to jump to</param>
        /// <remarks>
        /// Performance:
        /// <list type="list">
        /// <item>Jump back to start is fast</item>
        /// <item>Jump to next is fast</item>
        /// <item>Anything else is not supported and fails</item>
        /// </list>
        /// </remarks>
        internal bool SeekDataPage(int pageNum)
        {
            // Jump directly to data page
            // - there is no random page access, only the start or the next page

            if (pageNum <= 1)
            {
                // targeted for start anyway... fast track!
                _csvFile.FilePosition = _startDataPosition;
                // Page 1 resets to the start as page 0 does, so the caller's later checks decide
                // which pages are returned.
                _pageSQN = 0;
            }
            else if (pageNum == _nextPageRead)
            {
                // Fast track
                _csvFile.FilePosition = _nextPageReadPosition;
                // Restores the sequence counter that was saved together with the resume position.
                _pageSQN = _nextPageSQN;
            }
            else
            {
                // Any other page would need a full rescan, which is not supported.
                _errorLog.LogError(ErrorType.FileIO, "CsvFileRandomPageAccessNotSupported",
                    "CSV files do not support random data page access", null);
                return false;
            }

            return true;
        }
    }
}
