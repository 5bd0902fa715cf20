using VelmeFen.DotNetLibrary;
using System;
using System.Threading;

namespace VelmeFen.DeviceIOLibrary
{
    ///<summary>
    ///Base class for all DeviceIO classes 
    ///</summary>
    ///<remarks>
    /////This class encapsulates much of the behaviour for all VelmeFene devices.  Currently this includes
    /////management of the open handle to a device (or similar), cross-platform data collection methods,
    /////and device status and events.
    /////For particular devices, these methods may be over-ridden and/or additional functionality added.
    /////</remarks>
    public abstract class DeviceIO : IDeviceIO
    {
        public System.Guid DeviceID
        {
            get { return _deviceId; }
        }
        private readonly System.Guid _deviceId;

        public string DeviceName
        {
            get { return _deviceName; }
        }
        private readonly string _deviceName;


        public bool IsLogRawDataEnabled
        {
            get { return _isLogRawDataEnabled; }
            set { _isLogRawDataEnabled = value; }
        }
        private bool _isLogRawDataEnabled = false;


        /// <summary>
        /// Each instance gets a fresh random DeviceID, so two objects for the same physical device
        /// never share an ID.
        /// </summary>
        public DeviceIO(string deviceName)
        {
            _deviceId = Guid.NewGuid();
            _deviceName = deviceName;
        }


        #region Dispose pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing stops the async reader before closing, so the read thread does not call
        /// DataRead on a closed device.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                //dispose of member objects etc. here
                if (IsAsyncReading)
                {
                    // A reader blocked in DataRead is given up to ReadTimeout to leave.
                    EndAsyncDataRead(ReadTimeout);
                }
                if (IsOpen)
                {
                    Close();
                }
            }
        }

        // destructor 
        ~DeviceIO()
        {
            // The finalizer passes false, so it never touches the reader thread or calls Close.
            Dispose(false);
        }

        #endregion


        #region Device IO Transport
        /// <summary>
        /// Specifies the transport over which the device IO is performed
        /// </summary>
        public abstract DeviceIOTransport Transport { get; }
        #endregion


        #region Remove

        public abstract void Remove();                                      //The device has, or is about to be, removed

        ///<summary>
        ///Raised when the device was removed
        ///</summary>
        public event EventHandler DeviceRemoved;
        /// <summary>
        /// Public entry point that lets a manager or owner raise DeviceRemoved for this device from
        /// outside.
        /// </summary>
        public virtual void Removed(EventArgs e)
        {
            OnDeviceRemoved(e);
        }
        protected virtual void OnDeviceRemoved(EventArgs e)
        {
            if (DeviceRemoved != null)
            {
                DeviceRemoved(this, e);
            }
        }

        #endregion


        #region Open/Close

        public abstract void Open(int readTimeout = -1, int writeTimeout = -1); //Open/initialize the device for I/O

        public abstract void Close();                                       //Close/cleanup the device I/O

        public abstract bool IsOpen { get; }                                //Device's IO is open and available for use

        public abstract bool IsConnected { get; }                           //Device is currently physically connected

        #endregion


        #region Data Read/Write

        public abstract byte[] DataRead(int maxBytes = 0);                  //Reads any currently available data from the device.  Will wait for timeout if no data available

        public abstract UInt32 DataWrite(byte[] data);                      //Writes the specified data to the device.  Will wait for default timeout if have to wait to send

        public abstract int ReadTimeout { get; set; }                       //in milliseconds or -1 for wait forever, 0 to check availability without waiting

        public abstract int FlushDataRead(int maxFlushTime = 1000, int readTimeout = 100);

        public abstract int DataInactivityTimeout
        {
            get;
            set;
        }
        public abstract bool IsDataActive
        {
            get;
        }

        #endregion


        #region Async

        /// <summary>
        /// A call made while a read thread is still alive is ignored, and its maxBytes is
        /// discarded.
        /// </summary>
        public virtual void BeginAsyncDataRead(int maxBytes = 0)
        {
            if (!IsAsyncReading)
            {
                _asyncReadMaxBytes = maxBytes;
                _asyncReadThread = new Thread(_AsyncReadThread);
                // The thread is a background thread, so it never keeps the process alive; it
                // raises priority to keep up with incoming data.
                _asyncReadThread.Priority = ThreadPriority.AboveNormal;
                _asyncReadThread.Name = "DeviceIOBase._AsyncReadThread";
                _asyncReadThread.IsBackground = true;
                // A fresh terminate event is created per thread; the thread itself closes it in
                // _TidyAsyncDataRead when it exits.
                _asyncReadTerminateEvent = new AutoResetEvent(false);
                _asyncReadThread.Start();
            }
        }

        ///<summary>
        ///Returns whether the device is currently performing asynchronous data reads
        ///</summary>
        public virtual bool IsAsyncReading
        {
            // This is false before the first start and again once the thread has exited and
            // cleared its reference.
            get
            {
                Thread asyncReadThread = _asyncReadThread;
                if (asyncReadThread == null)
                {
                    return false;
                }

                return asyncReadThread.IsAlive;
            }
        }

        /// <summary>
        /// The thread is signalled first; if it is still alive after the optional wait, it is
        /// aborted and waited on with the same timeout.
        /// </summary>
        public virtual void EndAsyncDataRead(int timeout = 0)
        {
            if (IsAsyncReading)
            {
                // The reader may be leaving by itself meanwhile, closing the event and clearing
                // the thread.
                lock (_asyncReadLock)
                {
                    if (_asyncReadTerminateEvent != null)
                    {
                        _asyncReadTerminateEvent.Set();
                    }
                }

                // With timeout 0 there is no grace period, so a running reader is aborted straight
                // away.
                if (timeout > 0)
                {
                    ThreadUtils.WaitForTimeout(() => { return IsAsyncReading; }, timeout);
                }

                Thread asyncReadThread = _asyncReadThread;
                if (asyncReadThread != null)
                {
                    asyncReadThread.Abort();
                    ThreadUtils.WaitForTimeout(() => { return IsAsyncReading; }, timeout);
                }
            }
        }

        /// <summary>
        /// Reads repeatedly until the terminate event is set; the event is only checked after each
        /// DataRead returns, so a blocking read delays shutdown by up to ReadTimeout.
        /// </summary>
        private void _AsyncReadThread()
        {
            Logger.WriteLine("DeviceIOBase Async Read Thread Started", LoggerColour.Red);

            try
            {
                do
                {
                    var data = DataRead(_asyncReadMaxBytes);
                    // Empty reads raise no event. A null result throws here and ends the thread
                    // through the general catch.
                    if (data.Length > 0)
                    {
                        // IsTimeout is true when fewer than maxBytes arrived. For example, with
                        // maxBytes 64 and 10 bytes read it is true; with maxBytes 0 it is always
                        // false.
                        OnAsyncDataRead(new DeviceIOReadEventArgs(DeviceID, data, (data.Length < _asyncReadMaxBytes)));
                    }
                } while (!_asyncReadTerminateEvent.WaitOne(0));
                Logger.WriteLine("DeviceIOBase Async Read Thread Terminated", LoggerColour.Red);
            } catch (ThreadAbortException)
            {
                Logger.WriteLine("DeviceIOBase Async Read Thread Aborted", LoggerColour.Red);
            } catch (Exception e)
            {
                Logger.WriteLine(String.Format("DeviceIOBase Async Read Thread Terminated on Exception - {0}", e.Message), LoggerColour.Red);
            } finally
            {
                // Runs on every exit path, including abort (which is raised again after its
                // catch) and exceptions, so IsAsyncReading reads false afterwards.
                _TidyAsyncDataRead();
            }
        }

        private void _TidyAsyncDataRead()
        {
            lock (_asyncReadLock)
            {
                if (_asyncReadTerminateEvent != null)
                {
                    _asyncReadTerminateEvent.Close();
                }
                _asyncReadTerminateEvent = null;
                _asyncReadThread = null;
            }
        }

        ///<summary>
        ///Raised when data has been read asynchronously
        ///</summary>
        public event EventHandler<DeviceIOReadEventArgs> AsyncDataRead;
        protected virtual void OnAsyncDataRead(DeviceIOReadEventArgs e)
        {
            // The delegate is copied first so a handler that unsubscribes on another thread cannot
            // null it between the check and the call.
            EventHandler<DeviceIOReadEventArgs> handler = AsyncDataRead;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private Thread _asyncReadThread;
        private EventWaitHandle _asyncReadTerminateEvent;
        private readonly object _asyncReadLock = new object();
        private int _asyncReadMaxBytes;

        #endregion


        #region IDeviceIODataStream Members

        /// <summary>
        /// DeviceIOException passes through; any other failure is logged and wrapped so callers
        /// only need to catch DeviceIOException.
        /// </summary>
        public virtual byte[] ControlRead(int maxBytes = 0)
        {
            try
            {
                return DataRead(maxBytes);

            }
            catch (DeviceIOException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                Logger.WriteLine("DeviceIOBase.ControlRead [" + DeviceName + "] failed - " + e.Message);
                throw new DeviceIOException("DeviceIOBase.ControlRead [" + DeviceName + "] failed - " + e.Message, e);
            }
        }

        /// <summary>
        /// Same wrapping rule as ControlRead, applied to DataWrite.
        /// </summary>
        public virtual UInt32 ControlWrite(byte[] data)
        {
            try
            {
                return DataWrite(data);
            }
            catch (DeviceIOException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                Logger.WriteLine("DeviceIOBase.ControlWrite [" + DeviceName + "] failed - " + e.Message);
                throw new DeviceIOException("DeviceIOBase.ControlWrite [" + DeviceName + "] failed - " + e.Message, e);
            }
        }

        #endregion
    }
}
