using System;

namespace VelmeFen.DeviceIOLibrary
{
    /**
    * Base class for DeviceIO exceptions
    */
    public class DeviceIOException : Exception
    {
        /**
        * Constructor without inner exception.
        * @param message Exception message
        */
        public DeviceIOException(string message) : base(message) { }


        /**
        * Constructor with inner exception.  This is the preferred method to raise a subclass of DeviceIOException.
        * @param message Exception message
        * @param innerException Exception that caused this exception to be raised
        */
        public DeviceIOException(string message, Exception innerException) : base(message, innerException) { }
    }



    /**
     * Exception raised when an DeviceIO read or write throws an exception as a result of device becoming disconnected
     */
    public sealed class DeviceIODisconnectedException : Exception
    {
        /**
        * Constructor without inner exception.
        * @param message Exception message
        */
        public DeviceIODisconnectedException(string message) : base(message) { }


        /**
        * Constructor with inner exception.  This is the preferred method to raise a subclass of DeviceIOException.
        * @param message Exception message
        * @param innerException Exception that caused this exception to be raised
        */
        public DeviceIODisconnectedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
