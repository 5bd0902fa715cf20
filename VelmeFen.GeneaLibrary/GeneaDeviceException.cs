using System;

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
}
