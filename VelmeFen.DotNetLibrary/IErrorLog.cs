/*
 * Contract for an error collector that logs, counts and clears errors and raises an event.
 */
using System;

namespace VelmeFen.DotNetLibrary
{
    public interface IErrorLog
    {
        int ErrorCount { get; }

        void ClearErrors();

        void LogError(ErrorType errorType, string errorID, string errorMessage, Exception sourceException = null);

        event EventHandler<ErrorLogEventArgs> ErrorEvent;

        bool TryCatch(Action clientCall, ErrorType errorType, string errorID);

        /// <summary>
        /// Takes the same arguments as the other overload plus an explicit error message.
        /// </summary>
        bool TryCatch(Action clientCall, ErrorType errorType, string errorID, string errorMessage);
    }
}
