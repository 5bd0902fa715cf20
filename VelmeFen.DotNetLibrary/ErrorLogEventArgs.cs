using System;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// Raised for each error logged; ErrorCount is the log's count including this error.
    /// </summary>
    public class ErrorLogEventArgs : EventArgs
    {
        public ErrorLogEventArgs(Error error, int errorCount)
        {
            Error = error;
            ErrorCount = errorCount;
        }

        public Error Error { get; private set; }

        public int ErrorCount { get; private set; }
    }
}
