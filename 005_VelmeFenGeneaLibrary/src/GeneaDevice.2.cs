using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using VelmeFen.DotNetLibrary;
using VelmeFen.DeviceIOLibrary;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// General GENEA Library exception type
    /// </summary>
    public class GeneaDeviceException : Exception
    {
        public GeneaDeviceException(string message) : base(message) { }

        public GeneaDeviceException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal static class GeneaDeviceFactory
    {
        /// <summary>
        /// Factory method for creating devices from comms components
        /// </summary>
        /// <param name="devIO">Device IO component</param>
        /// <param name="manageDevIO">Auto-open/close devIO?</param>
        /// <returns>Matching VelmeFen device</returns>
        public static IGeneaDevice CreateDevice(IGeneaDeviceIO devIO, bool manageDevIO)
        {
            if (devIO == null)
                throw new ArgumentNullException("devIO", "A valid IGeneaDeviceIO device must be specified");

            GeneaDeviceSetup devInfo = new GeneaDeviceSetup();

            try
            {
                // Load data from device
                devIO.ReadDeviceSetup(devInfo);

                // Only the four known types return; anything else, including Unknown, leaves the
                // switch and falls through to the unknown-type exception below.
                switch (devInfo.DeviceIdentity.DeviceType)
                {
                    case GeneaDeviceType.VelmeFen:
                        return new VelmeFenDevice(devInfo, devIO, manageDevIO);
                    case GeneaDeviceType.GENEAction:
                        return new GeneActionDevice(devInfo, devIO, manageDevIO);
                    case GeneaDeviceType.GENEAsleep:
                        return new GeneAsleepDevice(devInfo, devIO, manageDevIO);
                    case GeneaDeviceType.GENEAir:
                        return new GeneAirDevice(devInfo, devIO, manageDevIO);
                }
            }
            catch (Exception e)
            {
                throw new GeneaDeviceException("Failure during device creation - " + e.Message);
            }

            throw new GeneaDeviceException("Unknown VelmeFen device type " + devInfo.DeviceIdentity.DeviceType);
        }
    }

    /// <summary>
    /// Arguments that are passed to event responders after progress achieved in device data filing
    /// </summary>
    public class GeneaDeviceFilerProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Number of data pages that have been transferred to the file so far
        /// </summary>
        public int NumOfDataBlocks { get; private set; }

        /// <summary>
        /// Total number of data pages that will ultimately be transferred to the file
        /// </summary>
        public int TotalDataBlocks { get; private set; }

        /// <summary>
        /// If set to true, the transfer will abort, leaving the file in its current state
        /// </summary>
        public bool Abort { get; set; }

        public GeneaDeviceFilerProgressEventArgs(int numOfDataBlocks, int totalDataBlocks)
        {
            NumOfDataBlocks = numOfDataBlocks;
            TotalDataBlocks = totalDataBlocks;
            Abort = false;
        }
    }

    /// <summary>
    /// Class for writing device data to VelmeFen files
    /// </summary>
    public class GeneaDeviceFiler : IDisposable
    {
        private IGeneaDevice _device;
        private IGeneaFileIO _fileIO;

        private const int WRITE_BLOCK_NUMPAGES = 25;

        /// <summary>
        /// The operator name/id that will be placed in the file's header section
        /// </summary>
        public string ExtractOperatorID { get; set; }

        /// <summary>
        /// The time that will be placed in the file's header section
        /// </summary>
        public GeneaDateTime ExtractTime { get; set; }
        
        /// <summary>
        /// Text description of this data extraction
        /// </summary>
        public string ExtractNotes { get; set; }

        /// <summary>
        /// Source device that's being filed
        /// </summary>
        public IGeneaDevice Device
        {
            get { return _device; }
            set
            {
                // The stream handlers are attached to the current device, so swapping it while
                // streaming would leave them subscribed to the old one.
                if (IsWriteStreamDataEnabled)
                    throw new InvalidOperationException("Source device cannot be set while data streaming is enabled");

                _device = value;
            }
        }

        /// <summary>
        /// File that the data is being saved to
        /// </summary>
        public IGeneaFileIO FileIO
        {
            get { return _fileIO; }
        }

        /// <summary>
        /// Is a stream of live data being saved to the file?  Use EnableWriteStreamData() to turn on/off.
        /// </summary>
        public bool IsWriteStreamDataEnabled { get; private set; }

        /// <summary>
        /// Instantiate a VelmeFen device file writer from a (open) device and a file IO component
        /// </summary>
        public GeneaDeviceFiler(IGeneaDevice device, IGeneaFileIO fileIO)
        {
            _device = device;
            _fileIO = fileIO;
            IsWriteStreamDataEnabled = false;

            // Extraction header values start from the device's configuration and may be overridden
            // before CreateFile writes them.
            ExtractOperatorID = device.ConfigInfo.ExtractOperatorID;
            ExtractTime = GeneaDateTime.Now;
            ExtractNotes = device.ConfigInfo.ExtractNotes;
        }

        /// <summary>
        /// Instantiate a VelmeFen device file writer from a (open) device and a file path (a file IO component will be instantiated from the path)
        /// </summary>
        public GeneaDeviceFiler(IGeneaDevice device, string filePath)
        {
            _device = device;
            _fileIO = GeneaFileIOFactory.CreateFileIO(filePath, device.ErrorLog);
            IsWriteStreamDataEnabled = false;

            ExtractOperatorID = device.ConfigInfo.ExtractOperatorID;
            ExtractTime = GeneaDateTime.Now;
            ExtractNotes = device.ConfigInfo.ExtractNotes;
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed resources
                CloseFile();

                if (_fileIO != null)
                    _fileIO.Dispose();
            }
        }

        ~GeneaDeviceFiler()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }
        #endregion IDisposable Support

        /// <summary>
        /// Creates the data output file for writing. After calling this, call WriteStoredData() to output stored data to the file
        /// or call EnableWriteStreamData() to begin writing a stream of live data to the file
        /// </summary>
        public virtual void CreateFile(bool overwrite = true)
        {
            // Refused while open so an existing open file is never recreated under active writing.
            if (_fileIO.IsOpen)
                throw new InvalidOperationException("Unable to create data file - file is already open");

            _fileIO.CreateFile(overwrite);
            // The header is written straight after creation so that all data pages follow the
            // device setup in the file.
            _fileIO.WriteDeviceSetup(_device.DeviceSetup, ExtractOperatorID, ExtractTime, ExtractNotes);
        }

        /// <summary>
        /// Closes the VelmeFen data file
        /// </summary>
        public virtual void CloseFile()
        {
            // Streaming is turned off first so the device's page events stop writing into a file
            // that is about to close.
            if (IsWriteStreamDataEnabled)
                EnableWriteStreamData(false);

            if (_fileIO.IsOpen)
                _fileIO.CloseFile();
        }

        /// <summary>
        /// Writes stored data from the source to the output VelmeFen data file. The file must first have been created by calling CreateFile()
        /// </summary>
        /// <returns>Number of data pages written to file</returns>
        public virtual int WriteStoredData()
        {
            if (_device == null)
                throw new InvalidOperationException("Unable to write stored data - no source device has been specified");

            if (!_fileIO.IsOpen)
                throw new InvalidOperationException("Unable to write stored data - output file has not been created");

            if (_fileIO.IsReading)
                throw new InvalidOperationException("Unable to write stored data - output file is open for reading, not writing");

            // Can't write stored data while streaming live data
            if (IsWriteStreamDataEnabled)
                throw new InvalidOperationException("Unable to write stored data - stored data cannot be written while streaming data is enabled");

            int numOfDataPages = _device.MemoryStatus.NumOfDataPages;

            // Reported before the loop so listeners receive the total even when the device holds
            // no pages and the loop never runs.
            OnWriteDataProgress(_fileIO.NumOfDataPages, numOfDataPages);

            // Copy data from device to file in small incremental blocks.  This allows the Progress event to be triggered more often and give user feedback
            // (e.g. progress bar) during what can be long transfers.  It's also not great design to read and store the entire memory of a device in RAM.
            for (int firstBlockPageNum = 1; firstBlockPageNum <= numOfDataPages; firstBlockPageNum += WRITE_BLOCK_NUMPAGES)
            {
                GeneaDataPage[] pageArray = _device.ReadData(firstBlockPageNum, Math.Min(WRITE_BLOCK_NUMPAGES, numOfDataPages - firstBlockPageNum + 1));

                OnDataRead(pageArray);

                _fileIO.WriteData(pageArray);

                // A listener setting Abort stops further blocks; pages already written stay in the
                // file and the final report below still fires.
                if (!OnWriteDataProgress(_fileIO.NumOfDataPages, numOfDataPages))
                    break;
            }

            OnWriteDataProgress(_fileIO.NumOfDataPages, numOfDataPages);

            // Returns the device's page count even when the copy was aborted early, not the number
            // actually written.
            return numOfDataPages;
        }

        /// <summary>
        /// If enabled, the device's live data page stream is saved in the data file, otherwise nothing is written.  The file must have been created. 
        /// </summary>
        public virtual void EnableWriteStreamData(bool enable)
        {
            if (!_fileIO.IsOpen)
                throw new InvalidOperationException("Unable to write stream data - output file has not been created");

            if (_fileIO.IsReading)
                throw new InvalidOperationException("Unable to write stream data - output file is open for reading, not writing");

            if (enable)
            {
                _device.DataPageEnd += OnStreamDataPageEnd;
                _device.DataPageError += OnStreamDataPageError;

                IsWriteStreamDataEnabled = true;
            }
            else
            {
                _device.DataPageEnd -= OnStreamDataPageEnd;
                _device.DataPageError -= OnStreamDataPageError;

                IsWriteStreamDataEnabled = false;
            }

            // No total is passed, so listeners receive -1 as TotalDataBlocks for streamed data,
            // whose end is unknown.
            OnWriteDataProgress(_fileIO.NumOfDataPages);
        }

        protected virtual void OnStreamDataPageEnd(object sender, GeneaDeviceDataPageEventArgs e)
        {
            OnDataRead(new GeneaDataPage[] { e.DataPage });

            _fileIO.WriteData(e.DataPage);

            // Progress is reported only when the file's page count reaches a multiple of 25,
            // matching the block size used for stored data.
            if (_fileIO.NumOfDataPages % WRITE_BLOCK_NUMPAGES == 0)
                OnWriteDataProgress(_fileIO.NumOfDataPages);
        }

        protected virtual void OnStreamDataPageError(object sender, GeneaDeviceDataPageErrorEventArgs e)
        {
        }

        #region General events

        public event EventHandler<GeneaDeviceDataPagesEventArgs> DataRead;

        protected virtual void OnDataRead(GeneaDataPage[] dataPages)
        {
            DataRead?.Invoke(this, new GeneaDeviceDataPagesEventArgs(_device.GeneaDeviceID, dataPages));
        }

        #endregion General events

        #region Device filing events

        /// <summary>
        /// Periodically fired as the device's data is filed (... transferred to the VelmeFen file)
        /// </summary>
        public event EventHandler<GeneaDeviceFilerProgressEventArgs> WriteDataProgress;

        /// <summary>
        /// A total of -1 means unknown. Returns false only when a listener set Abort; with no
        /// listeners the transfer always continues.
        /// </summary>
        protected virtual bool OnWriteDataProgress(int numOfDataPages, int totalDataPages = -1)
        {
            EventHandler<GeneaDeviceFilerProgressEventArgs> handler = WriteDataProgress;

            if (handler != null)
            {
                GeneaDeviceFilerProgressEventArgs e = new GeneaDeviceFilerProgressEventArgs(numOfDataPages, totalDataPages);

                handler(this, e);

                return !e.Abort;
            }

            return true;
        }

        #endregion Device filing events
    }

    internal abstract class GeneaDeviceIO : IGeneaDeviceIO, IDisposable
    {
        private EventWaitHandle _terminateEvent = new AutoResetEvent(false);
        private Thread _streamThread;
        private float _streamFrequency;
        private object _locker = new object();

        public abstract IErrorLog ErrorLog { get; set; }

        public abstract Guid GeneaDeviceID { get; }

        public abstract GeneaDeviceIOTransport Transport { get; }

        public abstract string TransportDeviceName { get; }

        public IGeneaDevice GeneaDevice { get; set; }

        public virtual bool KeepOpenEnabled { get; set; }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Streams are stopped before the terminate event is closed, because the stored-stream
            // thread waits on that event.
            if (disposing)
            {
                // Dispose managed resources
                if (IsStreamingLiveData)
                    AbortStreamLiveData();

                if (IsStreamingStoredData)
                    EndStreamStoredData();

                _terminateEvent.Close();
            }
        }

        ~GeneaDeviceIO()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }
        #endregion IDisposable Support

        #region Base data capture

        public virtual GeneaStatus ReadStatus()
        {
            throw new NotImplementedException();
        }

        public virtual GeneaDateTime SyncTime()
        {
            throw new NotImplementedException();
        }

        public virtual GeneaDataPage[] ReadData(int pageNum, int numOfPages)
        {
            throw new NotImplementedException();
        }

        public virtual GeneaDataPage ReadFirstData()
        {
            throw new NotImplementedException();
        }

        public virtual GeneaDataPage ReadNextData()
        {
            throw new NotImplementedException();
        }

        #endregion Base data capture

        #region Base device support

        public abstract bool ReadDeviceSetup(GeneaDeviceSetup setupData);

        public virtual void SetupDevice(GeneaConfigInfo config, GeneaSubjectInfo subject, GeneaTrialInfo trial)
        {
            throw new NotImplementedException();
        }

        public virtual void SetDeviceTime(GeneaDateTime time)
        {
            throw new NotImplementedException();
        }

        public virtual void EraseData()
        {
            throw new NotImplementedException();
        }

        public virtual void CalibrateDevice(GeneaCalibrationData calibData)
        {
            throw new NotImplementedException();
        }
        #endregion Base device support


        #region Base capture support events

        /// <summary>
        /// Fired when the device's status is updated
        /// </summary>
        public event EventHandler<GeneaStatusUpdateEventArgs> StatusUpdate;

        protected virtual void OnStatusUpdate(GeneaStatus status)
        {
            StatusUpdate?.Invoke(this, new GeneaStatusUpdateEventArgs(GeneaDeviceID, status));
        }

        /// <summary>
        /// Fired when the data capture system has reached a new data header while processing the active data page
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPageHeaderEventArgs> DataPageHeader;

        protected virtual bool OnDataPageHeader(GeneaDataHeader header)
        {
            EventHandler<GeneaDeviceIODataPageHeaderEventArgs> handler = DataPageHeader;

            if (handler != null)
            {
                GeneaDeviceIODataPageHeaderEventArgs e = new GeneaDeviceIODataPageHeaderEventArgs(header);

                handler(this, e);

                return e.SkipToNextDataPage;
            }

            return false;
        }

        /// <summary>
        /// Fired when the data capture system has captured a data point from the device. This event is repeated for every data point in every data page captured from the device
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPointEventArgs> DataPoint;

        protected virtual void OnDataPoint(byte[] rawPointData, int numPoints)
        {
            DataPoint?.Invoke(this, new GeneaDeviceIODataPointEventArgs(rawPointData, numPoints));
        }

        protected virtual void OnDataPoint(GeneaDataPoint[] pointData, int numPoints)
        {
            DataPoint?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, numPoints));
        }

        protected virtual void OnDataPoint(GeneaDataPoint[] pointData, byte[] rawPointData, int numPoints)
        {
            DataPoint?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, rawPointData, numPoints));
        }

        /// <summary>
        /// Fired when the data processor has completed processing of an active data page
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPointEventArgs> DataPageEnd;

        protected virtual void OnDataPageEnd(byte[] rawPointData, int numPoints)
        {
            DataPageEnd?.Invoke(this, new GeneaDeviceIODataPointEventArgs(rawPointData, numPoints));
        }

        protected virtual void OnDataPageEnd(GeneaDataPoint[] pointData, int numPoints)
        {
            DataPageEnd?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, numPoints));
        }

        protected virtual void OnDataPageEnd(GeneaDataPoint[] pointData, byte[] rawPointData, int numPoints)
        {
            DataPageEnd?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, rawPointData, numPoints));
        }

        /// <summary>
        /// Fired when the data capture system is aborting the current data page and trying to re-build the datastream by locating the next data header
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPageResetEventArgs> DataPageReset;

        protected virtual void OnDataPageReset(int numBytesDiscarded)
        {
            DataPageReset?.Invoke(this, new GeneaDeviceIODataPageResetEventArgs(numBytesDiscarded));
        }

        /// <summary>
        /// Fired when the capture system is erasing the device's stored data. This event fires when the erase begins and when it completes
        /// </summary>
        public event EventHandler<GeneaDeviceEraseProgressEventArgs> DeviceEraseProgress;

        protected virtual void OnDeviceEraseProgress(bool eraseInProgress)
        {
            DeviceEraseProgress?.Invoke(this, new GeneaDeviceEraseProgressEventArgs(GeneaDeviceID, eraseInProgress));
        }
        #endregion Base capture support events


        #region Base live stream support

        public virtual bool IsStreamingLiveData
        {
            get { return false; }
        }

        public virtual void BeginStreamLiveData()
        {
            throw new NotImplementedException();
        }

        public virtual bool EndStreamLiveData()
        {
            throw new NotImplementedException();
        }

        public virtual void SkipStreamLiveDataToNextPage(string headerSerialNo)
        {
            throw new NotImplementedException();
        }

        protected virtual void AbortStreamLiveData()
        {
            throw new NotImplementedException();
        }
        #endregion Base live stream support


        #region Base stored stream support

        public virtual bool IsStreamingStoredData
        {
            get
            {
                // The field is nulled by the thread itself on exit, so a null here means no stream
                // was started or it has finished.
                if (_streamThread == null)
                    return false;

                return _streamThread.IsAlive;
            }
        }

        /// <summary>
        /// Frequency with which to read data points from the device during stored data streaming. If set to zero, actual device sampling frequency used
        /// </summary>
        public virtual float StoredStreamFrequency
        {
            get
            {
                lock (_locker)
                {
                    return _streamFrequency;
                }
            }
            set
            {
                lock (_locker)
                {
                    // Clamped to 0..1000 and rounded to one decimal place, e.g. 1234.56 becomes
                    // 1000 and 12.34 becomes 12.3; negative values become 0, meaning the device's
                    // own rate.
                    _streamFrequency = (float)Math.Round(Math.Max(0f, Math.Min(1000f, value)), 1);
                }
            }
        }

        public virtual void BeginStreamStoredData(float frequency)
        {
            // Only one stored-stream thread may run per instance; a second Begin while it is alive
            // throws.
            if (IsStreamingStoredData)
                throw new InvalidOperationException("Streaming cannot begin because stored streaming is already in operation");

            // Set directly, bypassing the clamp and rounding applied by StoredStreamFrequency, so
            // any value reaches the thread as given.
            _streamFrequency = frequency;

            _streamThread = new Thread(_StreamStoredThread);
            _streamThread.Name = "GeneaDeviceIO._StreamStoredThread";

            // Cleared before the thread starts so a Set left over from an earlier End cannot stop
            // the new thread at its first wait.
            _terminateEvent.Reset();
            _streamThread.Start();
        }

        public virtual void EndStreamStoredData()
        {
            // Signals the thread and gives it up to 100 ms to leave cleanly; only if it is still
            // alive is it aborted, with a further 100 ms wait.
            if (IsStreamingStoredData)
            {
                _terminateEvent.Set();

                ThreadUtils.WaitForTimeout(delegate { return (IsStreamingStoredData); }, 100);    // Wait nicely for thread to expire

                // The thread clears the field as it ends, so it is read once.
                Thread streamThread = _streamThread;
                if (streamThread != null)
                {
                    streamThread.Abort();

                    ThreadUtils.WaitForTimeout(delegate { return (IsStreamingStoredData); }, 100);    // Wait for thread to abort
                }
            }
        }



        // Thread function
        private void _StreamStoredThread()
        {
            Logger.WriteLine("Device Stored Streaming Thread Started", LoggerColour.Default);

            try
            {
                uint storedSequenceNumberOffset = 0;
                bool terminate = true;

                // Despite its name, terminate is true while streaming should continue. When
                // ReadNextData returns null the outer loop starts again from ReadFirstData, so
                // stored data replays in a loop until a stop is requested.
                while (terminate)
                {
                    GeneaDataPage page = ReadFirstData();

                    // With no stored data there is nothing to replay, so the thread ends.
                    if (page == null)
                        break;

                    while ((terminate) && (page != null))
                    {
                        // With no parsed points, the count comes from the raw bytes at 6 bytes per
                        // point, e.g. 1800 raw bytes give 300 points.
                        int numPoints = (page.DataPoints != null) && (page.DataPoints.Length > 0) ? page.DataPoints.Length : page.RawPointData.Length / 6;

                        // The offset is added to every page's sequence number; it stays zero here,
                        // so numbers repeat on each replay pass.
                        page.DataHeader.SequenceNumber += storedSequenceNumberOffset;

                        // A handler that sets SkipToNextDataPage suppresses all point events and
                        // the page-end event for this page, but the page is still advanced past.
                        if (!OnDataPageHeader(page.DataHeader))
                        {
                            // Point indices are 1-based and are passed as a count, so handlers see
                            // how many points of the page have been delivered so far.
                            for (int pointIdx = 1; terminate && pointIdx <= numPoints; pointIdx++)
                            {
                                OnDataPoint(page.DataPoints, page.RawPointData, pointIdx);

                                // Points within a page are paced, but the last point is not, so
                                // the next page begins without an extra gap.
                                if (pointIdx < numPoints)    // Don't delay last point in page, so that live data page started immediately...
                                {
                                    // A positive StoredStreamFrequency overrides the page's own
                                    // rate; zero falls back to the header's MeasurementFrequency.
                                    // This field is read here without the lock the property uses.
                                    float measFreqHz = _streamFrequency > 0f ? _streamFrequency : page.DataHeader.MeasurementFrequency;
                                    // Delay per point in whole milliseconds, at least 1. Example:
                                    // 25 Hz gives 1000/25 = 40 ms; 2000 Hz would give 0, raised to
                                    // 1 ms. With no usable frequency the delay is one second per
                                    // point.
                                    int delayMS = Math.Max(measFreqHz > 0f ? (int)(1000f / measFreqHz) : (int)1000, 1);

                                    // WaitOne doubles as the pacing delay and the stop check: it
                                    // returns true only when EndStreamStoredData has set the
                                    // event, which ends both loops after the current point.
                                    terminate = !_terminateEvent.WaitOne(delayMS);   // event will be signalled only if termination has been requested... 
                                }
                            }

                            OnDataPageEnd(page.DataPoints, page.RawPointData, numPoints);
                        }

                        if (terminate)
                            page = ReadNextData();
                    }
                }

                Logger.WriteLine("Device Stored Streaming Thread Terminated", LoggerColour.Default);
            }
            catch (ThreadAbortException)
            {
                Logger.WriteLine("Device Stored Streaming Thread Aborted", LoggerColour.Default);
            }
            catch (Exception e)
            {
                Logger.WriteLine("Device Stored Streaming Thread Terminated on Exception - " + e.Message, LoggerColour.Default);

                ErrorLog.LogError(ErrorType.Failure, "DeviceStoredStreamingException", "Device Stored Streaming Thread Exception - " + e.Message, e);
            }

            // Runs after normal end, exception or abort, so IsStreamingStoredData reports false
            // and a new stream can begin.
            _TidyStreamStoredData();
        }

        private void _TidyStreamStoredData()
        {
            _streamThread = null;
        }
        #endregion Base stored stream support
    }

    public class GeneaDeviceManager : IDisposable
    {
        private IErrorLog _errorLog;
        private MultiDeviceIOManager _manager;

        private Dictionary<Guid, IGeneaDevice> _devices = new Dictionary<Guid, IGeneaDevice>();

        private Dictionary<Guid, GeneaDeviceFiler> _deviceFilers = new Dictionary<Guid, GeneaDeviceFiler>();

        public IErrorLog ErrorLog
        {
            get { return _errorLog; }
            set
            {
                // Setting a new log first unsubscribes from the previous one so error events are
                // not forwarded twice.
                if (value == null)
                    throw new ArgumentNullException("A non-null error log object must be specified");

                if (_errorLog != null)
                    _errorLog.ErrorEvent -= OnError;

                _errorLog = value;
                _errorLog.ErrorEvent += OnError;
            }
        }

        /// <summary>
        /// Indicates if all devices are being filed to disk
        /// </summary>
        public bool IsFileStreamingEnabled { get; private set; }

        protected MultiDeviceIOManager DeviceIOManager
        {
            get
            {
                // The manager and its add/remove handlers are created on first access, not in the
                // constructor.
                CreateDeviceManagers();

                return _manager;
            }
        }


        public event EventHandler<ErrorLogEventArgs> ErrorEvent;

        public event EventHandler<GeneaDeviceAddedEventArgs> GeneaDeviceAdded;

        public event EventHandler<GeneaDeviceRemovedEventArgs> GeneaDeviceRemoved;


        public GeneaDeviceManager(IErrorLog errorLog)
        {
            ErrorLog = errorLog;
        }

        public GeneaDeviceManager() : this(new ErrorLog())
        {
        }


        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed resources
                foreach (GeneaDeviceFiler filer in _deviceFilers.Values)    // Close data files shouldn't need to iterate like this but need to be sure files all
                    filer.Dispose();                                        // finished correctly in case of unclean abort

                _deviceFilers.Clear();

                // Devices are disposed before the IO manager that provides their connections.
                foreach (IGeneaDevice dev in _devices.Values)               // Must destroy GENEA devices before destroying the managers they contain, otherwise we'll trigger exception if any display activity occurs at this point...
                    dev.Dispose();

                _devices.Clear();

                if (_manager != null)
                {
                    _manager.DeviceAdded -= _OnLiveDeviceAdded;
                    _manager.DeviceRemoved -= _OnLiveDeviceRemoved;

                    _manager.Dispose();
                    _manager = null;
                }
            }
        }

        ~GeneaDeviceManager()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }
        #endregion IDisposable Support


        protected virtual void OnError(object sender, ErrorLogEventArgs e)
        {
            if (ErrorEvent != null)
                ErrorEvent(sender, e);
        }

        /// <summary>
        /// Create the set of Device IO managers used to capture and control devices
        /// </summary>
        protected virtual void CreateDeviceManagers()
        {
            if (_manager == null)
            {
                _manager = new MultiDeviceIOManager(ErrorLog);

                _manager.DeviceAdded += _OnLiveDeviceAdded;
                _manager.DeviceRemoved += _OnLiveDeviceRemoved;
            }
        }

        /// <summary>
        /// Caller can add their own manager (e.g. for specifically supporting device addition)
        /// </summary>
        public void AddDeviceIOManager(IDeviceIOManager manager)
        {
            DeviceIOManager.AddDeviceIOManager(manager);
        }

        /// <summary>
        /// Allows callers to look for their specific Device IO Manager object for calling supported functions
        /// </summary>
        public T GetDeviceIOManager<T>() where T: class, IDeviceIOManager
        {
            return DeviceIOManager.GetDeviceIOManager<T>();
        }

        public virtual void StartLiveDeviceMonitor()
        {
            DeviceIOManager.StartMonitor();
        }

        public virtual void StopLiveDeviceMonitor()
        {
            DeviceIOManager.StopMonitor();
        }


        /// <summary>
        /// Opens the data file and adds an instance of the file device to the set of live VelmeFen devices being managed
        /// </summary>
        public IGeneaDevice AddFileDevice(string filePath)
        {
            IGeneaDevice device = GeneaDeviceManager.CreateFileDevice(filePath, ErrorLog);
            
            AddDevice(device);

            return device;
        }

        /// <summary>
        /// Creates an instance of the file VelmeFen device
        /// </summary>
        public static IGeneaDevice CreateFileDevice(string filePath, IErrorLog errorLog)
        {
            IGeneaFileIO fileIO = GeneaFileIOFactory.CreateFileIO(filePath, errorLog);
            fileIO.OpenFile();

            // The file is opened here; passing true lets the device open and close its IO itself.
            try
            {
                return GeneaDeviceFactory.CreateDevice(new GeneaFileDeviceIO(fileIO), true);
            }
            catch
            {
                fileIO.CloseFile();
                throw;
            }
        }

        /// <summary>
        /// Removes the file VelmeFen device from the live set of VelmeFen devices
        /// </summary>
        public void RemoveFileDevice(Guid deviceID)
        {
            IGeneaDevice device;
            // TryGetValue leaves device null for an unknown ID, which is turned into an
            // ArgumentException below.
            _devices.TryGetValue(deviceID, out device);

            if (device == null)
                throw new ArgumentException("Unknown device, ID " + deviceID.ToString(), "deviceID");

            if (device.Transport != GeneaDeviceIOTransport.File)
                throw new ArgumentException("Device " + deviceID.ToString() + " is not a file device");

            RemoveDevice(deviceID);
        }



        /// <summary>
        /// Enable/disable file streaming.  If enabled, all devices' data is saved to a file within the target folder.  If disabled, all current file streams are terminated.
        /// </summary>
        public void EnableFileStreaming(bool enable, string targetFolder = "")
        {
            // Any existing streams are always closed first, so calling this with enable true
            // restarts every device's file with a new timestamped name.
            if (IsFileStreamingEnabled)     // Disable/Terminate existing stream
            {
                foreach (GeneaDeviceFiler filer in _deviceFilers.Values)
                    filer.Dispose();

                _deviceFilers.Clear();
            }

            IsFileStreamingEnabled = enable;

            if (enable)
            {
                foreach (IGeneaDevice device in _devices.Values)
                    _StartDeviceFileStream(device, targetFolder);
            }
        }

        protected void AddDevice(IGeneaDevice device)
        {
            // Dictionary.Add throws if a device with the same ID is already managed. Devices added
            // while file streaming is enabled are not given a file stream here.
            _devices.Add(device.GeneaDeviceID, device);

            OnGeneaDeviceAdded(device);
        }

        protected void RemoveDevice(Guid deviceID)
        {
            // Listeners are told before the device is disposed so they can still read it. An
            // unknown ID throws KeyNotFoundException from the indexer.
            OnGeneaDeviceRemoved(deviceID);

            _StopDeviceFileStream(deviceID);

            IGeneaDevice device = _devices[deviceID];

            if (device != null)
                device.Dispose();

            _devices.Remove(deviceID);
        }


        protected void OnGeneaDeviceAdded(IGeneaDevice newDevice)
        {
            GeneaDeviceAdded?.Invoke(this, new GeneaDeviceAddedEventArgs(newDevice));
        }

        protected void OnGeneaDeviceRemoved(Guid removedDeviceID)
        {
            GeneaDeviceRemoved?.Invoke(this, new GeneaDeviceRemovedEventArgs(removedDeviceID));
        }


        // Event handler for when a new device is detected by the device IO manager
        private void _OnLiveDeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            IGeneaDevice device = GeneaDeviceFactory.CreateDevice(new GeneaLiveDeviceIO(e.Device, ErrorLog), true);

            AddDevice(device);
        }

        private void _OnLiveDeviceRemoved(object sender, DeviceRemovedEventArgs e)
        {
            RemoveDevice(e.DeviceID);
        }


        private void _StartDeviceFileStream(IGeneaDevice device, string targetFolder)
        {
            _StopDeviceFileStream(device.GeneaDeviceID);

            // The name combines device type, serial code and local time to the second, e.g. a
            // device streamed at 14:05:09 gets a name ending in -14-05-09.bin; two starts in the
            // same second for one device would produce the same name.
            string filename = string.Format("{0}-{1}-{2}.bin", device.DeviceIdentity.DeviceType.ToString(), device.DeviceIdentity.DeviceUniqueSerialCode, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
            string filenamepath = System.IO.Path.Combine(targetFolder, filename);

            GeneaDeviceFiler filer = new GeneaDeviceFiler(device, filenamepath);

            filer.ExtractOperatorID = "GeneaDeviceManager";
            filer.ExtractNotes = "GeneaDeviceManager bulk file streaming";
            
            // CreateFile overwrites by default, and the filer is registered before streaming
            // begins so that a later stop or dispose can find it.
            filer.CreateFile();

            _deviceFilers.Add(device.GeneaDeviceID, filer);

            filer.EnableWriteStreamData(true);
        }

        private bool _IsDeviceFileStreamActive(Guid deviceID)
        {
            return _deviceFilers.ContainsKey(deviceID);
        }

        private void _StopDeviceFileStream(Guid deviceID)
        {
            if (_IsDeviceFileStreamActive(deviceID))
            {
                _deviceFilers[deviceID].CloseFile();

                _deviceFilers[deviceID].Dispose();
                _deviceFilers.Remove(deviceID);
            }
        }
    }

    #region VelmeFen IO management

    public class GeneaStatus
    {
        public GeneaDataPoint SensorData { get; internal set; }
        public float Temperature { get; internal set; }

        public float BatteryVoltage { get; internal set; }

        public GeneaDeviceStatus DeviceStatus { get; internal set; }

        public GeneaDateTime DeviceTime { get; internal set; }

        public GeneaStatus()
        {
            SensorData = new GeneaDataPoint();
            DeviceStatus = GeneaDeviceStatus.NotConfigured;
            BatteryVoltage = 0;
            DeviceTime = new GeneaDateTime();
        }
    }
    #endregion VelmeFen IO management

    #region DeviceInfo classes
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
        public string DeviceUniqueSerialCode { get; internal set; }
        public GeneaDeviceType DeviceType { get; internal set; }
        public string DeviceModel { get; internal set; }
        public string FirmwareVersion { get; internal set; }
        public GeneaDateTime CalibrationDate { get; internal set; }
        public UInt16 MemorySize { get; internal set; }
        public string BatterySizeAndType { get; internal set; }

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
