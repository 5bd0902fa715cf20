using System;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// Keeps its own count and ErrorEvent for the errors logged through it, and forwards every
    /// error to the log it wraps.
    /// </summary>
    public class LocalErrorLog : ErrorLog
    {
        public LocalErrorLog(IErrorLog errorLog)
        {
            ErrorLog = errorLog;
        }

        /// <summary>
        /// The log that every error is forwarded to.
        /// </summary>
        public IErrorLog ErrorLog { get; set; }

        public override void LogError(ErrorType errorType, string errorID, string errorMessage, Exception sourceException = null)
        {
            base.LogError(errorType, errorID, errorMessage, sourceException);
            ErrorLog?.LogError(errorType, errorID, errorMessage, sourceException);
        }
    }
}
