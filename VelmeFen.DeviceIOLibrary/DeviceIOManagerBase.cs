using System;
using System.Collections.Generic;

using VelmeFen.DotNetLibrary;

namespace VelmeFen.DeviceIOLibrary
{
    ///<summary>
    ///Base class for a device IO discovery manager.
    ///This class provides base Dispose functionality and Start/StopMonitor functionality.
    ///</summary>
    ///<remarks>
    /////This class is a based on the device discovery construct used extensively in Microsoft's sample code.
    /////Device discovery is case/OS-dependant due to differing data retrieval techniques and device access methods.
    /////This class and its implementing sub-classes provide the required interface and technology-specific 
    /////functionality for device lifecycle detection and management.
    /////</remarks>
    public abstract class DeviceIOManagerBase : IDeviceIOManager
    {
        /// <summary>
        /// The getter is protected, so only subclasses can read the log. Setting it swaps the log
        /// inside the existing LocalErrorLog wrapper, which keeps the ErrorEvent subscription in
        /// place.
        /// </summary>
        public IErrorLog ErrorLog
        {
            protected get
            {
                return _errorLog;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ErrorLog", "A non-null error log object must be specified");
                }
                // The wrapper stays the same object, so the ErrorEvent hook made in the
                // constructor survives a replacement log.
                _errorLog.ErrorLog = value;
            }
        }
        private LocalErrorLog _errorLog;


        public bool IsLogRawDataEnabled
        {
            get { return _isLogRawDataEnabled; }
            set { _isLogRawDataEnabled = value; }
        }
        private bool _isLogRawDataEnabled = false;


        ///<summary>
        ///Constructor
        ///</summary>
        public DeviceIOManagerBase(IErrorLog errorLog)
        {
            if (errorLog == null)
            {
                throw new ArgumentNullException("errorLog");
            }
            // Errors written to the wrapper are forwarded to this manager's ErrorEvent through
            // OnError.
            this._errorLog = new LocalErrorLog(errorLog);
            this._errorLog.ErrorEvent += OnError;
        }

        /// <summary>
        /// Start scanning for devices
        /// </summary>
        public abstract void StartMonitor();

        /// <summary>
        /// Stop scanning for devices
        /// </summary>
        /// <param name="timeout">Maximum time in milliseconds to wait for monitor threads to complete</param>
        public abstract void StopMonitor(uint timeout);

        public abstract bool IsMonitoring
        {
            get;
        }

        public abstract List<IDeviceIO> Devices
        {
            get;
        }

        /// <summary>
        /// Dispose of all resources for these objects, including device manager resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The base holds nothing to release; subclasses override this and call base.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        { }

        ~DeviceIOManagerBase()
        {
            Dispose(false);
        }


        #region Empty-implemented events

        ///<summary>
        ///Raised when an error has been logged
        ///</summary>
        public event EventHandler<ErrorLogEventArgs> ErrorEvent;

        ///<summary>
        ///Raised when a device is added
        ///</summary>
        public event EventHandler<DeviceAddedEventArgs> DeviceAdded;

        ///<summary>
        ///Raised when a device is removed
        ///</summary>
        public event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

        ///<summary>
        ///Raised when a device discovery operation is about to start
        ///</summary>
        public event EventHandler DiscoverDevicesStart;

        ///<summary>
        ///Raised when a device discovery operation has completed
        ///</summary>
        public event EventHandler<DiscoverDevicesCompleteEventArgs> DiscoverDevicesComplete;


        /// <summary>
        /// The original sender is passed on rather than this manager, so listeners see where the
        /// error was logged.
        /// </summary>
        protected virtual void OnError(object sender, ErrorLogEventArgs e)
        {
            if (ErrorEvent != null)
            {
                ErrorEvent(sender, e);
            }
        }

        /// <summary>
        /// Each new device inherits the manager's raw-logging setting before listeners see it.
        /// Changing the manager flag later does not update devices that were already added.
        /// </summary>
        protected virtual void OnDeviceAdded(DeviceAddedEventArgs e)
        {
            if (e.Device != null)
            {
                e.Device.IsLogRawDataEnabled = IsLogRawDataEnabled;
            }
            if (DeviceAdded != null)
            {
                DeviceAdded(this, e);
            }
        }

        protected virtual void OnDeviceRemoved(DeviceRemovedEventArgs e)
        {
            if (DeviceRemoved != null)
            {
                DeviceRemoved(this, e);
            }
        }

        protected virtual void OnDiscoverDevicesStart()
        {
            if (DiscoverDevicesStart != null)
            {
                DiscoverDevicesStart(this, new EventArgs());
            }
        }

        protected virtual void OnDiscoverDevicesComplete(DiscoverDevicesCompleteEventArgs e)
        {
            if (DiscoverDevicesComplete != null)
            {
                DiscoverDevicesComplete(this, e);
            }
        }

        #endregion

    }
}
