using System.Collections.Generic;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// The program-wide log: every line is written to each logger added.
    /// </summary>
    public static class Logger
    {
        private static readonly List<ILogger> _loggers = new List<ILogger>();

        /// <summary>
        /// Opens the logger and adds it; a logger already added is not added again.
        /// </summary>
        public static void AddLogger(ILogger logger)
        {
            lock (_loggers)
            {
                if (logger == null || _loggers.Contains(logger))
                    return;
                logger.Open();
                _loggers.Add(logger);
            }
        }

        public static void WriteLine(string msg)
        {
            WriteLine(msg, LoggerColour.Default);
        }

        public static void WriteLine(string msg, LoggerColour colour)
        {
            lock (_loggers)
            {
                foreach (ILogger logger in _loggers)
                    logger.WriteLine(msg, colour);
            }
        }
    }
}
