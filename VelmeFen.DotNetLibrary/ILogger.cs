/*
 * Contract for a logger that opens, writes coloured text or lines, flushes and closes.
 */
namespace VelmeFen.DotNetLibrary
{
    public interface ILogger
    {
        void Open();

        void Close();

        void Flush();

        void Write(string msg, LoggerColour colour);

        void WriteLine(string msg, LoggerColour colour);
    }
}
