using System;

namespace VelmeFen.DeviceIOLibrary
{
    /// <summary>
    /// One device connection. Read and write timeouts are in milliseconds, where -1 waits forever
    /// and 0 polls.
    /// </summary>
    public interface IDeviceIO : IDisposable
    {
        ///<summary>
        ///Device Id
        ///</summary>
        Guid DeviceID
        {
            get;
        }

        ///<summary>
        ///Device name
        ///</summary>
        String DeviceName
        {
            get;
        }

        bool IsLogRawDataEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the transport over which the device IO is performed
        /// </summary>
        DeviceIOTransport Transport
        {
            get;
        }

        ///<summary>
        /// Event raised when the device is removed
        ///</summary>
        event EventHandler DeviceRemoved;

        ///<summary>
        /// Called when the device is being removed from the system
        ///</summary>
        void Remove();            //The device has, or is about to be, removed


        /// <summary>
        /// Opens the device for IO
        /// </summary>
        /// <param name="readTimeout">Sets the read timeout in milliseconds, -1 for no timeout, 0 to poll</param>
        /// <param name="writeTimeout">Sets the write timeout in milliseconds, -1 for no timeout, 0 to poll</param>
        void Open(int readTimeout = -1, int writeTimeout = -1); //Open/initialize the device for I/O

        ///<summary>
        ///Close the device for IO
        ///</summary>
        void Close();          //Close/cleanup the device I/O

        ///<summary>
        /// Returns whether the device I/O is open
        ///</summary>
        bool IsOpen             //Device's IO is open and available for use
        {
            get;
        }

        ///<summary>
        ///
        ///Returns whether the device is currently physically connected
        ///
        ///</summary>
        bool IsConnected        //Device is currently physically connected
        {
            get;
        }


        ///<summary>
        ///
        ///Reads any currently available data from the device.  Will wait for timeout if no data available
        ///</summary>
        //Will read up to maxBytes, returns when timeout expires with all available data (possibly zero bytes length data)
        byte[] DataRead(int maxBytes = 0);

        ///<summary>
        ///Writes the specified data to the device.  Will wait for default timeout if have to wait to send
        ///</summary>
        UInt32 DataWrite(byte[] data);      //Writes the specified data to the device.  Will wait for default timeout if have to wait to send

        ///<summary>
        ///Sets the timeout in ms to wait for a response on a call to DataRead()
        ///</summary>
        int ReadTimeout                     //in milliseconds or -1 for wait forever, 0 to check availability without waiting
        {
            get;
            set;
        }

        /// <summary>
        /// Throws away pending input for at most maxFlushTime ms, reading with readTimeout each
        /// time; the return value is implementation-defined, and MockDeviceIO returns 0.
        /// </summary>
        int FlushDataRead(int maxFlushTime = 1000, int readTimeout = 100);

        ///<summary>
        ///Sets the length of time in ms after which data reads will timeout
        ///</summary>
        int DataInactivityTimeout
        {
            get;
            set;
        }

        ///<summary>
        ///Returns whether data is currently being received from this device
        ///</summary>
        bool IsDataActive
        {
            get;
        }

        ///<summary>
        ///Returns whether the device is currently performing asynchronous data reads
        ///</summary>
        bool IsAsyncReading
        {
            get;
        }

        ///<summary>
        ///Raised when data has been read asynchronously
        ///</summary>
        event EventHandler<DeviceIOReadEventArgs> AsyncDataRead;
        /// <summary>
        /// maxBytes has the same meaning as in DataRead. Data is delivered through AsyncDataRead on
        /// a background thread.
        /// </summary>
        void BeginAsyncDataRead(int maxBytes = 0);

        /// <summary>
        /// timeout is a grace period in ms before the reader is aborted; 0 aborts straight away.
        /// </summary>
        void EndAsyncDataRead(int timeout = 0);

        /// <summary>
        /// Like DataRead, but every failure surfaces as DeviceIOException.
        /// </summary>
        byte[] ControlRead(int maxBytes = 0);

        uint ControlWrite(byte[] data);
    }
}
