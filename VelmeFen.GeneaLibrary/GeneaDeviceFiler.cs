using System;

using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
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
}
