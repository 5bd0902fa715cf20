using System.Diagnostics;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// Writes each line to the trace listeners (the debugger's output window).
    /// </summary>
    public class DebugLogger : ILogger
    {
        public void Open()
        {
        }

        public void Close()
        {
        }

        public void Flush()
        {
            Trace.Flush();
        }

        public void Write(string msg, LoggerColour colour)
        {
            Trace.Write(msg);
        }

        public void WriteLine(string msg, LoggerColour colour)
        {
            Trace.WriteLine(msg);
        }
    }
}
