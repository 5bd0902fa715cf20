using System;
using System.Linq;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Utility class for reading binary packed parameters from device
    /// </summary>
    internal class UnpackLogger
    {
        private IErrorLog _log;
        public UnpackLogger(IErrorLog log)
        {
            _log = log;
            // Counts only failures caught by TryParam, so callers can compare before and after a
            // group of calls.
            ErrorCount = 0;
        }

        public int ErrorCount { get; private set; }

        /// <summary>
        /// Performs the given action, ignoring any exceptions and logging a common-worded error.
        /// </summary>
        /// <param name="clientCall">Action to perform</param>
        /// <returns>True if successful</returns>
        public bool TryParam(Action clientCall, string paramName)
        {
            try
            {
                // Exceptions are caught and logged here, so a corrupt parameter does not stop the
                // parameters that follow.
                clientCall();
                return true;
            }
            catch (Exception e)
            {
                ErrorCount++;
                string msg = "Corrupt device parameter " + paramName + " - " + e.Message;
                _log.LogError(ErrorType.FileIO, "DeviceCorruptParameter", msg, e);
                return false;
            }
        }
    }
}
