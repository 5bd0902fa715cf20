using System;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// Counts the errors logged and raises ErrorEvent for each one.
    /// </summary>
    public class ErrorLog : IErrorLog
    {
        private readonly object _lock = new object();
        private int _errorCount;

        public int ErrorCount
        {
            get { return _errorCount; }
        }

        public event EventHandler<ErrorLogEventArgs> ErrorEvent;

        public void ClearErrors()
        {
            lock (_lock)
            {
                _errorCount = 0;
            }
        }

        public virtual void LogError(ErrorType errorType, string errorID, string errorMessage, Exception sourceException = null)
        {
            int count;
            lock (_lock)
            {
                count = ++_errorCount;
            }
            ErrorEvent?.Invoke(this, new ErrorLogEventArgs(new Error(errorType, errorID, errorMessage, sourceException), count));
        }

        public bool TryCatch(Action clientCall, ErrorType errorType, string errorID)
        {
            return TryCatch(clientCall, errorType, errorID, null);
        }

        /// <summary>
        /// The logged message is errorMessage followed by the exception's message, or the
        /// exception's message alone when errorMessage is null.
        /// </summary>
        public bool TryCatch(Action clientCall, ErrorType errorType, string errorID, string errorMessage)
        {
            try
            {
                clientCall();
                return true;
            }
            catch (Exception ex)
            {
                LogError(errorType, errorID, errorMessage == null ? ex.Message : errorMessage + " - " + ex.Message, ex);
                return false;
            }
        }
    }
}
