/*
 * Adapts an already open sample file to the device I/O interface, so file data can be read like a
 * connected device. Setup and page reads go to the file reader, status and time sync return fresh
 * default objects, and setup, erase and calibrate throw. The adapter owns the reader and disposes
 * it along with itself.
 */
namespace VelmeFen.GeneaLibrary
{
    using System;
    using VelmeFen.DotNetLibrary;

    class GeneaFileDeviceIO : GeneaDeviceIO
    {
        #region Properties

        public override IErrorLog ErrorLog
        {
            // The error log is stored on the file reader, not here.
            get { return _fileIO.ErrorLog; }
            set { _fileIO.ErrorLog = value; }
        }

        public override GeneaDeviceIOTransport Transport
        {
            get { return GeneaDeviceIOTransport.File; }
        }

        public override string TransportDeviceName
        {
            // The file path serves as the device name.
            get { return _fileIO.FilePath; }
        }

        public override Guid GeneaDeviceID
        {
            // A new random ID is made for each adapter, so opening the same file twice gives two
            // different IDs.
            get { return _geneaDeviceID; }
        }

        #endregion

        #region Construction & Disposal

        /// <summary>
        /// Throws InvalidOperationException on a null or closed reader.
        /// </summary>
        internal GeneaFileDeviceIO(IGeneaFileIO fileIO)
        {
            if (fileIO == null || !fileIO.IsOpen)
            {
                throw new InvalidOperationException("Device file must be open to create a new device");
            }
            _fileIO = fileIO;
            KeepOpenEnabled = false;
        }

        /// <summary>
        /// Disposes the file reader only on an explicit dispose, then lets the base class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_fileIO != null)
                {
                    _fileIO.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Data Access

        public override bool ReadDeviceSetup(GeneaDeviceSetup setupData)
        {
            return _fileIO.ReadDeviceSetup(setupData);
        }


        public override GeneaStatus ReadStatus()
        {
            // A file has no hardware to query, so a default status is returned here and a default
            // time from SyncTime.
            return new GeneaStatus();
        }

        public override GeneaDateTime SyncTime()
        {
            return new GeneaDateTime();
        }

        /// <summary>
        /// Page ranges and the first/next cursor are handled entirely by the reader.
        /// </summary>
        public override GeneaDataPage[] ReadData(int pageNum, int numOfPages)
        {
            return _fileIO.ReadData(pageNum, numOfPages);
        }

        public override GeneaDataPage ReadFirstData()
        {
            return _fileIO.ReadFirstData();
        }

        public override GeneaDataPage ReadNextData()
        {
            return _fileIO.ReadNextData();
        }
        #endregion

        #region Unsupported Operations

        /// <summary>
        /// This and the two operations below throw NotImplementedException.
        /// </summary>
        public override void SetupDevice(GeneaConfigInfo config, GeneaSubjectInfo subject, GeneaTrialInfo trial)
        {
            throw new NotImplementedException("File devices cannot be set up, they only provide data input and output");
        }

        public override void EraseData()
        {
            throw new NotImplementedException("File devices cannot be erased, they only provide data input and output");
        }

        public override void CalibrateDevice(GeneaCalibrationData calibData)
        {
            throw new NotImplementedException("File devices cannot be calibrated, they only provide data input and output");
        }

        #endregion

        #region Private Data

        private IGeneaFileIO _fileIO;
        private readonly Guid _geneaDeviceID = Guid.NewGuid();

        #endregion
    }
}
