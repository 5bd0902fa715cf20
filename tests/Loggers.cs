/*
 * Gives each test a temporary folder of simulated loggers and points an environment variable at
 * it. The native logger_make builds one subfolder per serial. A logger counts as plugged in while
 * its "present" file exists, and Dispose deletes the whole folder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace JalsaVio.Tests
{
    /// <summary>
    /// A folder of simulated loggers for the USB stand-in, made by its maker.
    /// </summary>
    sealed class Loggers : IDisposable
    {
        [DllImport("jalsaviologger")]
        private static extern int logger_make(string dir, string serial, string type, int pages);

        public readonly string Folder = BinMaker.TempFile("");

        public Loggers(string variable = "JALSAVIO_LOGGERS")
        {
            Directory.CreateDirectory(Folder);
            // The variable is process-wide, so tests that use loggers share one xUnit collection.
            Environment.SetEnvironmentVariable(variable, Folder);
        }

        public string Make(string serial, int pages = 300, string type = "VelmeFen")
        {
            string dir = Path.Combine(Folder, serial);
            logger_make(dir, serial, type, pages);
            return dir;
        }

        public string Dir(string serial) { return Path.Combine(Folder, serial); }

        public void Unplug(string serial) { File.Delete(Path.Combine(Folder, serial, "present")); }

        public void Plug(string serial) { File.WriteAllText(Path.Combine(Folder, serial, "present"), "1"); }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
