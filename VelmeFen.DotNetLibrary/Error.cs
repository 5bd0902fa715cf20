using System;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// One logged error: its type, identifier, message and the exception that caused it, if any.
    /// </summary>
    public class Error
    {
        public Error(ErrorType type, string id, string message, Exception exception)
        {
            Type = type;
            ID = id;
            Message = message;
            Exception = exception;
        }

        public ErrorType Type { get; private set; }

        public string ID { get; private set; }

        public string Message { get; private set; }

        public Exception Exception { get; private set; }
    }
}
