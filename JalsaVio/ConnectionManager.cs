/*
 * Keeps one open driver for each USB logger found, keyed by the serial number read from it, and
 * runs every read and write the program makes on loggers. Opening a logger reads all its blocks
 * through ReadDevice and stores the result in DataManager's deviceIDTable; arrival and removal
 * messages open and close loggers as they come. The lock on m_Loggers guards the dictionary, the
 * path list and the claiming of Busy, and each PluggedInLogger is locked around its driver calls.
 * Configuration, preview and extraction claim Busy with StartOperation and clear it in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GeneaPCDriver;
using VelmeFen.DotNetLibrary;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// The USB loggers: opens one driver for each logger plugged in, keeps what it read of each
    /// in DataManager under the logger's serial number, and runs the configuration, extraction
    /// and status reads on them. A logger's driver is used by one thread at a time; while it is
    /// configured or extracted, its status reads answer OPERATION_IN_PROGRESS.
    /// </summary>
    public class ConnectionManager
    {
        /// <summary>
        /// This single instance, reached through ConnectionManagerInstance, means every caller
        /// shares the same loggers and events.
        /// </summary>
        private static readonly ConnectionManager m_Instance = new ConnectionManager();

        private const int PAGES_PER_READ = 25;
        /// <summary>
        /// The size is 22 header bytes plus 300 points of 6 bytes each; WritePage turns bytes 22 up
        /// to this length into hex.
        /// </summary>
        private const int PAGE_BYTES = 1822;
        /// <summary>
        /// Erase is retried every 500 ms while the logger answers DEVICE_BUSY, until this much time
        /// has passed.
        /// </summary>
        private const int ERASE_TIMEOUT_MS = 30000;
        /// <summary>
        /// The preview reads about this many pages, spread evenly over the recording; see the step
        /// in GetDataPreview.
        /// </summary>
        private const int PREVIEW_PAGES = 60;
        private const int PREVIEW_POINTS_PER_PAGE = 10;

        /// <summary>
        /// The table is indexed by the first byte of the subject block; an index past the end gives
        /// the empty string.
        /// </summary>
        private static readonly string[] BODY_LOCATIONS =
        {
            "", "left wrist", "right wrist", "left ankle", "right ankle", "left thigh", "right thigh", "left hip",
            "right hip", "left upper arm", "right upper arm", "chest", "back", "head", "other",
        };

        /// <summary>
        /// The device paths of the loggers listed.
        /// </summary>
        public List<string> m_DevicePathList = new List<string>();

        /// <summary>
        /// Pages of the last extraction that the logger did not give whole.
        /// </summary>
        public int m_extractErrorCount;

        /// <summary>
        /// The dictionary is keyed by serial number; m_DevicePathList holds the same loggers'
        /// paths, and both change together under this dictionary's lock.
        /// </summary>
        private readonly Dictionary<string, PluggedInLogger> m_Loggers = new Dictionary<string, PluggedInLogger>();
        /// <summary>
        /// A single flag serves every extraction thread; SpawnDataExtractionThread clears it and
        /// ExtractData checks it before each block of pages.
        /// </summary>
        private volatile bool m_AbortExtraction;

        /// <summary>
        /// Each step of a logger's configuration, and its end, Completed or Failed.
        /// </summary>
        public event EventHandler<ConfigProgressEventArgs> ConfigProgress;

        /// <summary>
        /// The percentage of a logger's pages extracted so far.
        /// </summary>
        public event Action<string, int> ExtractionProgress;

        /// <summary>
        /// The end of a logger's extraction, with its result.
        /// </summary>
        public event Action<string, eReturn> ExtractionFinished;

        public static ConnectionManager ConnectionManagerInstance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// A logger that is plugged in: its device path, serial number and driver, and whether
        /// a configuration, extraction or preview is using it.
        /// </summary>
        private class PluggedInLogger
        {
            public string Path;
            public string Serial;
            /// <summary>
            /// Calls on the driver are made while holding the lock on the owning PluggedInLogger.
            /// </summary>
            public GENEAG3WinUSBPCDriver Driver;
            /// <summary>
            /// Busy is volatile so the unlocked read in GetSensorOutputData sees a claim at once;
            /// it is only set under the m_Loggers lock, in StartOperation.
            /// </summary>
            public volatile bool Busy;
        }

        /// <summary>
        /// Registers the main window for notice of loggers plugged in and out.
        /// </summary>
        public void SetGeneaFormHandle(IntPtr handle)
        {
            DeviceManagement.RegisterForDeviceNotifications(handle);
        }

        /// <summary>
        /// Opens each logger plugged in and adds its serial number to deviceIds.
        /// </summary>
        public eReturn ListConnectedDevices(List<string> deviceIds)
        {
            // The result becomes a failure code when a path fails. Once it holds
            // DEVICE_ID_ALREADY_PRESENT, no later failure replaces it, while any other failure is
            // overwritten by the next one. It is therefore SUCCESS only if every path opened.
            eReturn result = eReturn.SUCCESS;
            foreach (string path in DeviceManagement.FindDevicePaths())
            {
                string serial;
                eReturn opened = OpenDevice(path, out serial);
                if (opened == eReturn.SUCCESS)
                {
                    // Only loggers opened by this call are added; ones already registered fail
                    // with DEVICE_ID_ALREADY_PRESENT and are left out.
                    deviceIds.Add(serial);
                }
                else if (result != eReturn.DEVICE_ID_ALREADY_PRESENT)
                {
                    result = opened;
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the logger of an arrival message; deviceId gets its serial number.
        /// </summary>
        public eReturn OnNewDeviceConnected(Message m, ref string deviceId)
        {
            string path = DeviceManagement.GetDevicePath(m.LParam);
            lock (m_Loggers)
            {
                // A path that is already registered, or a message without a path, counts as
                // success and leaves deviceId as it was.
                if (path == null || m_DevicePathList.Contains(path))
                {
                    return eReturn.SUCCESS;
                }
            }
            return OpenDevice(path, out deviceId);
        }

        /// <summary>
        /// Closes the logger of a removal message; deviceId gets its serial number.
        /// </summary>
        public void OnDeviceDisconnected(Message m, ref string deviceId)
        {
            string path = DeviceManagement.GetDevicePath(m.LParam);
            PluggedInLogger logger;
            lock (m_Loggers)
            {
                // The message only gives a path, so the logger is found by comparing paths.
                logger = m_Loggers.Values.FirstOrDefault(l => l.Path == path);
                if (logger == null)
                {
                    return;
                }
                // Removing the logger from both collections first means Find and
                // IsDeviceOperationActive stop seeing it before its driver closes.
                m_Loggers.Remove(logger.Serial);
                m_DevicePathList.Remove(path);
            }
            DataManager.dataManager.deviceIDTable.Remove(logger.Serial);
            // Taking the logger's lock waits for any driver call running on another thread to end
            // before the driver is closed.
            lock (logger)
            {
                logger.Driver.Uninitialise();
            }
            // deviceId is only set when a registered logger was removed.
            deviceId = logger.Serial;
        }

        public bool IsDeviceOperationActive(string deviceId = null)
        {
            lock (m_Loggers)
            {
                // With no serial given, this reports whether any logger at all is busy.
                if (deviceId == null)
                {
                    return m_Loggers.Values.Any(l => l.Busy);
                }
                PluggedInLogger logger;
                return m_Loggers.TryGetValue(deviceId, out logger) && logger.Busy;
            }
        }

        /// <summary>
        /// Reads the logger's status into deviceData.
        /// </summary>
        public eReturn GetSensorOutputData(string deviceId, DeviceData deviceData)
        {
            PluggedInLogger logger = Find(deviceId);
            if (logger == null)
            {
                return eReturn.DEVICE_NOT_CONNECTED;
            }
            // Busy is checked first, so status reads skip a logger that a long operation has
            // claimed, even between its driver calls; TryEnter avoids waiting on a driver call
            // already running.
            if (logger.Busy || !Monitor.TryEnter(logger))
            {
                return eReturn.OPERATION_IN_PROGRESS;
            }
            try
            {
                return ReadStatus(logger.Driver, deviceData);
            }
            finally
            {
                Monitor.Exit(logger);
            }
        }

        public eReturn GetDeviceRTC(string deviceId, ref DateTime deviceClock)
        {
            // A fresh DeviceData leaves the stored status untouched; only its DeviceType is copied
            // over, and ReadStatus hands this object to DeviceCapabilities.DecodePoint with the
            // status bytes.
            DeviceData status = new DeviceData();
            DeviceData device = (DeviceData)DataManager.dataManager.deviceIDTable[deviceId];
            if (device != null)
            {
                status.ObjDeviceInfo.DeviceType = device.ObjDeviceInfo.DeviceType;
            }
            eReturn result = GetSensorOutputData(deviceId, status);
            if (result == eReturn.SUCCESS)
            {
                // deviceClock is only changed when the status read succeeded.
                deviceClock = ToDateTime(status.ObjDeviceStatusInfo.DeviceTime);
            }
            return result;
        }

        /// <summary>
        /// Erases the logger, repeating while it answers busy, then sends the time, trial,
        /// subject and configuration blocks. setDeviceTime says which clock setTime holds.
        /// </summary>
        public eReturn ConfigureDevice(string deviceId, byte[] setTime, byte[] trialData, byte[] subjectData, byte[] setConfig, SetDeviceTime setDeviceTime)
        {
            PluggedInLogger logger = Find(deviceId);
            // StartOperation claims the logger, so no preview, extraction or second configuration
            // can start until the finally block releases it.
            if (logger == null || !StartOperation(logger))
            {
                OnConfigProgress(deviceId, ConfigOperation.Failed);
                return logger == null ? eReturn.DEVICE_NOT_CONNECTED : eReturn.OPERATION_IN_PROGRESS;
            }
            eReturn result;
            try
            {
                // The lock is held across all five driver steps, so status reads and UpdateDevice
                // cannot slip in between the erase and the writes.
                lock (logger)
                {
                    OnConfigProgress(deviceId, ConfigOperation.Erase);
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    // If the logger still answers DEVICE_BUSY after 30 s, DEVICE_BUSY becomes the
                    // result and none of the later steps runs.
                    while ((result = Convert(logger.Driver.Erase())) == eReturn.DEVICE_BUSY && watch.ElapsedMilliseconds < ERASE_TIMEOUT_MS)
                    {
                        Thread.Sleep(500);
                    }
                    // Each step runs only if all earlier ones succeeded, and its progress event is
                    // raised before it is sent, so a Failed end follows the last step named.
                    if (result == eReturn.SUCCESS)
                    {
                        OnConfigProgress(deviceId, ConfigOperation.SetTime);
                        result = Convert(logger.Driver.SetTime(setTime));
                    }
                    if (result == eReturn.SUCCESS)
                    {
                        OnConfigProgress(deviceId, ConfigOperation.SetTrialInfo);
                        result = Convert(logger.Driver.SetTrialInfo(trialData));
                    }
                    if (result == eReturn.SUCCESS)
                    {
                        OnConfigProgress(deviceId, ConfigOperation.SetSubjectInfo);
                        result = Convert(logger.Driver.SetSubjectInfo(subjectData));
                    }
                    if (result == eReturn.SUCCESS)
                    {
                        OnConfigProgress(deviceId, ConfigOperation.SetConfiguration);
                        result = Convert(logger.Driver.SetConfiguration(setConfig));
                    }
                }
            }
            finally
            {
                // Busy is cleared before Completed or Failed is raised, so a handler of that event
                // can start a new operation on the logger.
                logger.Busy = false;
            }
            OnConfigProgress(deviceId, result == eReturn.SUCCESS ? ConfigOperation.Completed : ConfigOperation.Failed);
            return result;
        }

        /// <summary>
        /// Reads the logger again into its DeviceData.
        /// </summary>
        public void UpdateDevice(string deviceId)
        {
            PluggedInLogger logger = Find(deviceId);
            if (logger == null)
            {
                return;
            }
            // Reading into a new object means a failed read leaves the stored DeviceData as it
            // was.
            var data = new DeviceData();
            // This takes the driver lock without checking Busy, so during an extraction it runs
            // between two block reads.
            lock (logger)
            {
                if (ReadDevice(logger.Driver, data) == eReturn.SUCCESS)
                {
                    DataManager.dataManager.deviceIDTable[deviceId] = data;
                }
            }
        }

        /// <summary>
        /// Reads pages spread over the recording into recordedData's RecordedData, a few points
        /// of each.
        /// </summary>
        public eReturn GetDataPreview(ref DeviceData recordedData, string deviceID)
        {
            PluggedInLogger logger = Find(deviceID);
            // The page count comes from the stored DeviceData, read when the logger was opened or
            // last updated, not from the logger now.
            DeviceData device = (DeviceData)DataManager.dataManager.deviceIDTable[deviceID];
            if (logger == null || device == null)
            {
                return eReturn.DEVICE_NOT_CONNECTED;
            }
            int pages = (int)device.ObjDeviceStatusInfo.NoPagesAvailable;
            if (pages == 0)
            {
                return eReturn.NO_PAGE_AVAILABLE;
            }
            if (!StartOperation(logger))
            {
                return eReturn.OPERATION_IN_PROGRESS;
            }
            try
            {
                // recordedData becomes the stored DeviceData itself, and its recorded lists are
                // cleared and refilled in place.
                recordedData = device;
                RecordedData preview = device.ObjRecordedData;
                preview.TimeStamp.Clear();
                preview.ArrXaxis.Clear();
                preview.ArrYaxis.Clear();
                preview.ArrZaxis.Clear();
                preview.ArrLightMeter.Clear();
                preview.ArrButtonStatus.Clear();
                preview.ArrTemperature.Clear();
                // The step between sampled pages: e.g. 600 pages give a step of 10 and read pages
                // 1, 11, … 591, sixty in all. Below 120 pages the step is 1, so every page is
                // read.
                int step = Math.Max(1, pages / PREVIEW_PAGES);
                for (int page = 1; page <= pages; page += step)
                {
                    var data = new List<byte[]>();
                    // The lock covers one page read at a time, while Busy keeps other long
                    // operations out for the whole preview.
                    lock (logger)
                    {
                        if (logger.Driver.GetRecordedData(Pack3(page), Pack3(1), data) != GeneaPCDriver.eReturn.SUCCESS || data.Count == 0)
                        {
                            // Any failed or empty read ends the whole preview with FAILURE,
                            // leaving the lists holding the points gathered so far.
                            return eReturn.FAILURE;
                        }
                    }
                    byte[] p = data[0];
                    // An all-zero page adds no points.
                    if (p.All(b => b == 0))
                    {
                        continue;
                    }
                    DateTime start = ToDateTime(BcdTime(p, 9));
                    float frequency = GeneaFrequency.FreqIDToFrequency(p[21]);
                    // The temperature is a 10-bit value made of all of byte 18 above the top two
                    // bits of byte 19, as WritePage also decodes it; the page's single temperature
                    // is repeated for each of its points.
                    float temperature = GeneaCalibrator.CalibrateTemperature((ushort)((p[18] << 2) | ((p[19] & 0xc0) >> 6)));
                    // Ten points are taken per page, at 0, 30, … 270 of its 300. A point's time is
                    // its index over the frequency, e.g. point 30 at 100 Hz is 0.3 s after the
                    // page time.
                    for (int point = 0; point < 300; point += 300 / PREVIEW_POINTS_PER_PAGE)
                    {
                        preview.TimeStamp.Add(start.AddSeconds(point / frequency));
                        // Each point is 6 bytes starting at 22 + point × 6, e.g. point 30 occupies
                        // bytes 202 to 207.
                        new DeviceCapabilities().ParseAndPackRecordedData(p.Skip(22 + point * 6).Take(6).ToArray(), device);
                        preview.ArrTemperature.Add(temperature);
                    }
                }
                return eReturn.SUCCESS;
            }
            finally
            {
                logger.Busy = false;
            }
        }

        public void AbortDataExtraction()
        {
            // This stops every running extraction at its next block; pages already written stay in
            // the file.
            m_AbortExtraction = true;
        }

        /// <summary>
        /// Appends the logger's recorded pages to the .bin file whose header DataExtract wrote,
        /// on a thread of its own, and converts the file to CSV at the end when asked to.
        /// </summary>
        public void SpawnDataExtractionThread(string deviceId, string binFilePath, bool createCSV)
        {
            PluggedInLogger logger = Find(deviceId);
            // A logger that is missing or already claimed still gets an ExtractionFinished call,
            // carrying the reason.
            if (logger == null || !StartOperation(logger))
            {
                if (ExtractionFinished != null)
                {
                    ExtractionFinished(deviceId, logger == null ? eReturn.DEVICE_NOT_CONNECTED : eReturn.OPERATION_IN_PROGRESS);
                }
                return;
            }
            m_AbortExtraction = false;
            // The error count is shared by all extractions, so it holds the count of the one
            // started last.
            m_extractErrorCount = 0;
            // A background thread does not keep the process alive; Busy stays set until
            // ExtractData's finally block.
            new Thread(() => ExtractData(logger, binFilePath, createCSV)) { IsBackground = true, Name = "Data extraction " + deviceId }.Start();
        }

        private void ExtractData(PluggedInLogger logger, string binFilePath, bool createCSV)
        {
            eReturn result = eReturn.SUCCESS;
            try
            {
                DeviceData device = (DeviceData)DataManager.dataManager.deviceIDTable[logger.Serial];
                int pages = (int)device.ObjDeviceStatusInfo.NoPagesAvailable;
                // The file is opened to append, so the header already written stays and the pages
                // follow it, in ASCII with CRLF line ends.
                using (var writer = new StreamWriter(binFilePath, true, Encoding.ASCII))
                {
                    writer.NewLine = "\r\n";
                    // The loop also stops at the first block read that fails.
                    for (int first = 1; first <= pages && result == eReturn.SUCCESS; first += PAGES_PER_READ)
                    {
                        if (m_AbortExtraction)
                        {
                            result = eReturn.ABORT_CONVERSION;
                            break;
                        }
                        var data = new List<byte[]>();
                        // The last block takes whatever is left, e.g. 60 pages are read as 1–25,
                        // 26–50 and 51–60, with a count of 10.
                        int count = Math.Min(PAGES_PER_READ, pages - first + 1);
                        lock (logger)
                        {
                            result = Convert(logger.Driver.GetRecordedData(Pack3(first), Pack3(count), data));
                        }
                        for (int i = 0; i < data.Count && result == eReturn.SUCCESS; i++)
                        {
                            // All-zero pages are counted in m_extractErrorCount and are not
                            // written.
                            if (data[i].All(b => b == 0))
                            {
                                m_extractErrorCount++;
                            }
                            else
                            {
                                WritePage(writer, data[i]);
                            }
                        }
                        if (ExtractionProgress != null)
                        {
                            // The percentage is taken after the block's last page, e.g. 60 pages
                            // report 41, 83 and 100.
                            ExtractionProgress(logger.Serial, (first + count - 1) * 100 / pages);
                        }
                    }
                }
                // A CSV is only made from a file whose extraction completed; it is written next to
                // the file with the .csv extension.
                if (result == eReturn.SUCCESS && createCSV)
                {
                    result = new DataConverter().ConvertSingleBinToCsv(binFilePath, Path.ChangeExtension(binFilePath, ".csv"));
                }
            }
            catch (IOException)
            {
                // File errors from the writer or from the conversion become FILE_IO_EXCEPTION.
                result = eReturn.FILE_IO_EXCEPTION;
            }
            finally
            {
                logger.Busy = false;
            }
            if (ExtractionFinished != null)
            {
                // This is raised on the extraction thread, so handlers that touch controls must
                // marshal to the UI thread.
                ExtractionFinished(logger.Serial, result);
            }
        }

        /// <summary>
        /// A page as the .bin files hold it: its header fields, then its points in hex.
        /// </summary>
        private static void WritePage(StreamWriter writer, byte[] page)
        {
            // The temperature uses byte 18 and the top two bits of byte 19, and the voltage the
            // low six bits of byte 19 and the top four of byte 20; both are 10-bit values. The low
            // four bits of byte 20 are the status.
            ushort temperature = (ushort)((page[18] << 2) | ((page[19] & 0xc0) >> 6));
            ushort volts = (ushort)(((page[19] & 0x3f) << 4) | ((page[20] & 0xf0) >> 4));
            writer.WriteLine("Recorded Data");
            writer.WriteLine("Device Unique Serial Code:" + Encoding.ASCII.GetString(page, 0, 6));
            // The sequence number is three bytes big-endian, e.g. 00 01 2C gives 300.
            writer.WriteLine("Sequence Number:" + (page[6] << 16 | page[7] << 8 | page[8]));
            writer.WriteLine("Page Time:" + FormatTime(BcdTime(page, 9)));
            writer.WriteLine("Unassigned:");
            writer.WriteLine("Temperature:" + GeneaCalibrator.CalibrateTemperature(temperature).ToString("0.0", CultureInfo.InvariantCulture));
            writer.WriteLine("Battery voltage:" + GeneaCalibrator.CalibrateVoltage(volts).ToString("0.0000", CultureInfo.InvariantCulture));
            writer.WriteLine("Device Status:" + GeneaParser.FormatDeviceStatus((GeneaDeviceStatus)(page[20] & 0x0f)));
            writer.WriteLine("Measurement Frequency:" + GeneaFrequency.FreqIDToFrequency(page[21]).ToString("0.0", CultureInfo.InvariantCulture));
            // Bytes 22 to 1821 are 1800 bytes, which make 3600 hex characters.
            var hex = new StringBuilder(3600);
            for (int i = 22; i < PAGE_BYTES; i++)
            {
                hex.Append(page[i].ToString("X2"));
            }
            writer.WriteLine(hex.ToString());
            writer.WriteLine();
        }

        /// <summary>
        /// Raises ConfigProgress; a logger's configuration that ends before it reaches the logger
        /// is reported Failed here too, so that the progress dialog hears the end of each.
        /// </summary>
        public void OnConfigProgress(string deviceId, ConfigOperation operation)
        {
            if (ConfigProgress != null)
            {
                ConfigProgress(this, new ConfigProgressEventArgs(deviceId, operation));
            }
        }

        private PluggedInLogger Find(string deviceId)
        {
            lock (m_Loggers)
            {
                PluggedInLogger logger;
                // A null serial finds nothing instead of letting TryGetValue throw.
                return deviceId != null && m_Loggers.TryGetValue(deviceId, out logger) ? logger : null;
            }
        }

        private bool StartOperation(PluggedInLogger logger)
        {
            // Testing and setting under one lock means two threads cannot both claim the same
            // logger.
            lock (m_Loggers)
            {
                if (logger.Busy)
                {
                    return false;
                }
                logger.Busy = true;
                return true;
            }
        }

        private eReturn OpenDevice(string path, out string serial)
        {
            serial = null;
            var driver = new GENEAG3WinUSBPCDriver();
            // A path the driver cannot open fails before anything is registered.
            if (!driver.InitialiseDevice(path))
            {
                return eReturn.ERROR_INVALID_HANDLE;
            }
            var data = new DeviceData();
            // Everything is read before the dictionary lock is taken, so a slow logger does not
            // hold up the others.
            eReturn result = ReadDevice(driver, data);
            if (result == eReturn.SUCCESS)
            {
                lock (m_Loggers)
                {
                    // A serial already registered, whether found again on the same path or on
                    // another, keeps the first driver.
                    if (m_Loggers.ContainsKey(data.ObjDeviceInfo.DeviceUniqueSerialCode))
                    {
                        result = eReturn.DEVICE_ID_ALREADY_PRESENT;
                    }
                    else
                    {
                        serial = data.ObjDeviceInfo.DeviceUniqueSerialCode;
                        m_Loggers.Add(serial, new PluggedInLogger { Path = path, Serial = serial, Driver = driver });
                        m_DevicePathList.Add(path);
                        DataManager.dataManager.deviceIDTable[serial] = data;
                    }
                }
            }
            // Any driver that was not registered is closed, so only loggers in m_Loggers hold open
            // drivers.
            if (result != eReturn.SUCCESS)
            {
                driver.Uninitialise();
            }
            return result;
        }

        /// <summary>
        /// Identity, calibration, status, configuration, memory, trial and subject information.
        /// </summary>
        private eReturn ReadDevice(GENEAG3WinUSBPCDriver driver, DeviceData data)
        {
            // The buffer sizes match the block layouts parsed below, e.g. trial is four 20-byte
            // fields and 100 bytes of notes, 180 in all.
            var id = new byte[452];
            var calib = new byte[28];
            var config = new byte[45];
            var memory = new byte[3];
            var trial = new byte[180];
            var subject = new byte[131];
            // Each read runs only if all earlier ones succeeded; the first failure is returned and
            // the fields after it are left unset.
            eReturn result = Convert(driver.GetDeviceInfo(ref id));
            if (result == eReturn.SUCCESS)
            {
                result = Convert(driver.GetCalibInfo(ref calib));
            }
            if (result == eReturn.SUCCESS)
            {
                result = new DataExtract().ParseAndPackGetCalibInfo(calib, data.ObjCalibInfo);
            }
            if (result == eReturn.SUCCESS)
            {
                ParseIdentity(id, data.ObjDeviceInfo);
                // Identity and status are stored before the remaining reads, so a later failure
                // leaves data partly filled; OpenDevice then drops it.
                result = ReadStatus(driver, data);
            }
            if (result == eReturn.SUCCESS)
            {
                result = Convert(driver.GetConfiguration(ref config));
            }
            if (result == eReturn.SUCCESS)
            {
                result = Convert(driver.GetMemoryUsed(ref memory));
            }
            if (result == eReturn.SUCCESS)
            {
                result = Convert(driver.GetTrialInfo(ref trial));
            }
            if (result == eReturn.SUCCESS)
            {
                result = Convert(driver.GetSubjectInfo(ref subject));
            }
            if (result == eReturn.SUCCESS)
            {
                ParseConfiguration(config, data.ObjDeviceInfo);
                // The page count is three bytes big-endian, e.g. 00 10 00 gives 4096.
                data.ObjDeviceStatusInfo.NoPagesAvailable = (uint)(memory[0] << 16 | memory[1] << 8 | memory[2]);
                data.ObjTrialInfo.StudyCentre = Text(trial, 0, 20);
                data.ObjTrialInfo.StudyCode = Text(trial, 20, 20);
                data.ObjTrialInfo.InvestigatorID = Text(trial, 40, 20);
                data.ObjTrialInfo.ExerciseType = Text(trial, 60, 20);
                data.ObjTrialInfo.TrialNotes = Text(trial, 80, 100);
                ParseSubject(subject, data.ObjSubjectInfo);
            }
            return result;
        }

        /// <summary>
        /// The GETID block: serial number and calibration date, then the text fields of the
        /// identity and capabilities, and the sensors present.
        /// </summary>
        private static void ParseIdentity(byte[] id, DeviceInfo info)
        {
            info.DeviceUniqueSerialCode = Text(id, 0, 6);
            info.CalibrationDate = BcdTime(id, 6);
            info.AccRange = Field(id, 187);
            info.AccResolution = Field(id, 207);
            info.DeviceType = Text(id, 227, 20);
            info.DeviceModel = Text(id, 247, 20);
            info.FirmwareVersion = Text(id, 267, 20);
            info.MemorySize = id[287];
            info.BatterySizeAndType = Text(id, 288, 20);
            info.AccUnits = Field(id, 308);
            // Only a byte of exactly 1 counts as present.
            info.LightSensorPresent = id[329] == 1;
            info.LightmeterRange = Field(id, 330);
            info.LightmeterResolution = Field(id, 350);
            info.LightmeterUnits = Field(id, 370);
            info.TempSensorPresent = id[390] == 1;
            info.TemperatureRange = Field(id, 391);
            info.TemperatureResolution = Field(id, 411);
            info.TemperatureUnits = Field(id, 431);
            info.ButtonPresent = id[451] == 1;
        }

        /// <summary>
        /// The GETCONFIG block: frequency, period in hours, start mode and time, time zone,
        /// operator and configuration time.
        /// </summary>
        private static void ParseConfiguration(byte[] config, DeviceInfo info)
        {
            info.MeasurementFreq = GeneaFrequency.FreqIDToFrequency(config[0]);
            // The period is in hours, two bytes big-endian, e.g. 00 A8 gives 168.
            info.MeasurementPeriod = config[1] << 8 | config[2];
            info.StartMode = DeviceSettingsInfo.StartModeString(config[3]);
            info.StartTime = BcdTime(config, 4);
            // The offset is in minutes, built from BCD hours and minutes and negated when byte 13
            // is non-zero, e.g. 05 30 with byte 13 set gives −330.
            int minutes = config[14].ToIntFromBCD() * 60 + config[15].ToIntFromBCD();
            info.TimeZone = new GeneaTimeZone(config[13] != 0 ? -minutes : minutes).ToString();
            info.ConfigOperatorID = Text(config, 16, 20);
            info.ConfigTime = BcdTime(config, 36);
        }

        private static void ParseSubject(byte[] subject, SubjectInfo info)
        {
            info.BodyLocation = subject[0] < BODY_LOCATIONS.Length ? BODY_LOCATIONS[subject[0]] : "";
            info.SubjectCode = Text(subject, 1, 20);
            try
            {
                // The birth date comes from four BCD bytes: century, year, month and day; an
                // impossible date makes the constructor throw.
                info.DateOfBirth = new DateTime(subject[21].ToIntFromBCD() * 100 + subject[22].ToIntFromBCD(), subject[23].ToIntFromBCD(), subject[24].ToIntFromBCD());
            }
            catch (ArgumentOutOfRangeException)
            {
                // The default DateTime has year 1, which ShowSettings treats as no birth date.
                info.DateOfBirth = new DateTime();
            }
            info.Sex = subject[25] == 0 ? "male" : subject[25] == 1 ? "female" : "";
            // Both are stored in tenths, two bytes big-endian: height 1755 becomes 175 by integer
            // division, and weight 725 becomes 72.5.
            info.Height = (ushort)((subject[26] << 8 | subject[27]) / 10);
            info.Weight = (subject[28] << 8 | subject[29]) / 10f;
            info.Handedness = subject[30] == 0 ? "left" : subject[30] == 1 ? "right" : "";
            info.SubjectNotes = Text(subject, 31, 100);
        }

        /// <summary>
        /// The GETSTATUS block: the current point, temperature, battery, button, status and clock.
        /// </summary>
        private static eReturn ReadStatus(GENEAG3WinUSBPCDriver driver, DeviceData data)
        {
            var status = new byte[18];
            eReturn result = Convert(driver.GetDeviceStatus(ref status));
            if (result != eReturn.SUCCESS)
            {
                return result;
            }
            DeviceStatusInfo info = data.ObjDeviceStatusInfo;
            float x, y, z;
            ushort light;
            bool button;
            DeviceCapabilities.DecodePoint(status, data, out x, out y, out z, out light, out button);
            // The temperature is a 10-bit value from the low two bits of byte 5 and all of byte 6.
            // The battery uses byte 7 and the top two bits of byte 8, whose 0x20 bit is the button
            // and whose low four bits are the status.
            info.Temperature = GeneaCalibrator.CalibrateTemperature((ushort)(((status[5] & 0x03) << 8) | status[6]));
            info.AccXaxis = x;
            info.AccYaxis = y;
            info.AccZaxis = z;
            info.LightMeter = light;
            info.ButtonStatus = (status[8] & 0x20) != 0 ? "1" : "0";
            info.BatteryVoltage = GeneaCalibrator.CalibrateVoltage((ushort)((status[7] << 2) | ((status[8] & 0xc0) >> 6)));
            info.DeviceStatus = GeneaParser.FormatDeviceStatus((GeneaDeviceStatus)(status[8] & 0x0f));
            info.DeviceTime = BcdTime(status, 9);
            return eReturn.SUCCESS;
        }

        private static eReturn Convert(GeneaPCDriver.eReturn result)
        {
            // The cast is by number, so it relies on the two eReturn enums sharing their values.
            return (eReturn)(int)result;
        }

        private static byte[] Pack3(int value)
        {
            // The value is packed as three bytes big-endian, so only its low 24 bits are kept.
            return new byte[] { (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Nine bytes of BCD: the year in two, then month, day, hours, minutes, seconds, and the
        /// milliseconds times ten in two.
        /// </summary>
        private static PageTime BcdTime(byte[] b, int i)
        {
            // The last two bytes give hundredths of the millisecond value, divided by ten, e.g. 01
            // 23 gives 123 / 10 = 12 ms.
            return new PageTime
            {
                Year = b[i].ToIntFromBCD() * 100 + b[i + 1].ToIntFromBCD(),
                Month = b[i + 2].ToIntFromBCD(),
                Date = b[i + 3].ToIntFromBCD(),
                Hour = b[i + 4].ToIntFromBCD(),
                Minute = b[i + 5].ToIntFromBCD(),
                Second = b[i + 6].ToIntFromBCD(),
                Millisecond = (b[i + 7].ToIntFromBCD() * 100 + b[i + 8].ToIntFromBCD()) / 10,
            };
        }

        private static DateTime ToDateTime(PageTime t)
        {
            return new DateTime(t.Year, t.Month, t.Date, t.Hour, t.Minute, t.Second, t.Millisecond);
        }

        private static string FormatTime(PageTime t)
        {
            // The milliseconds follow the seconds after a colon, for example "…:05:012".
            return string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}:{6:000}", t.Year, t.Month, t.Date, t.Hour, t.Minute, t.Second, t.Millisecond);
        }

        /// <summary>
        /// A text field with its padding trimmed.
        /// </summary>
        private static string Text(byte[] b, int index, int length)
        {
            // Spaces and NULs are trimmed from both ends.
            return Encoding.ASCII.GetString(b, index, length).Trim(' ', '\0');
        }

        /// <summary>
        /// A 20-character capability field as the device pads it.
        /// </summary>
        private static string Field(byte[] b, int index)
        {
            // Only trailing NULs are removed; spaces are kept.
            return Encoding.ASCII.GetString(b, index, 20).TrimEnd('\0');
        }
    }
}
