using System;
using System.Collections.Generic;

using VelmeFen.DotNetLibrary;
using VelmeFen.DeviceIOLibrary;

namespace VelmeFen.GeneaLibrary
{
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
}
