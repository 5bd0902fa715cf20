/*
 * Writes log text to a file opened in append mode with auto-flush. Call Open first: every write
 * goes through the writer and does nothing while it is null, which is the case before Open and
 * after Close.
 */
using System;
using System.IO;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// Appends each line, with its time, to a text file.
    /// </summary>
    public class FileLogger : ILogger
    {
        private readonly string _filePath;
        private StreamWriter _writer;

        public FileLogger(string filePath)
        {
            _filePath = filePath;
        }

        public void Open()
        {
            // Repeated calls keep the existing writer and do not open the file again.
            if (_writer == null)
                _writer = new StreamWriter(_filePath, true) { AutoFlush = true };
        }

        public void Close()
        {
            _writer?.Dispose();
            _writer = null;
        }

        public void Flush()
        {
            _writer?.Flush();
        }

        public void Write(string msg, LoggerColour colour)
        {
            _writer?.Write(msg);
        }

        public void WriteLine(string msg, LoggerColour colour)
        {
            // Only whole lines get the local-time stamp. Write passes text through as is, and
            // neither method uses the colour.
            _writer?.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg);
        }
    }
}
