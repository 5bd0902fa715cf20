/*
 * Contract for objects carrying a settable IErrorLog and logging errors by type and message alone.
 */
using System;

namespace VelmeFen.DotNetLibrary
{
    public interface IErrorLoggable
    {
        IErrorLog ErrorLog { get; set; }

        void LogError(ErrorType errorType, string errorMessage, Exception sourceException = null);

        event EventHandler<ErrorLogEventArgs> ErrorEvent;
    }
}
