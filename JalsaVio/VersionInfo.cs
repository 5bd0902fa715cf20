using System;
using System.Reflection;

namespace JalsaVio
{
    /// <summary>
    /// The application name and version written into the files this program makes.
    /// </summary>
    public static class VersionInfo
    {
        private const string APPLICATION_TITLE = "JalsaVio";

        private static Version Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// "JalsaVio" and the version, as a file's "Application name &amp; version" holds it.
        /// </summary>
        public static string ApplicationTitleVersion
        {
            get { return APPLICATION_TITLE + " " + Version; }
        }

        /// <summary>
        /// 0 or more when the file was written by this application at this version or an earlier
        /// one; negative otherwise.
        /// </summary>
        public static int TestApplicationTitleVersion(string titleVersion)
        {
            string[] parts = (titleVersion ?? "").Trim().Split(' ');
            Version fileVersion;
            if (parts.Length != 2 || parts[0] != APPLICATION_TITLE || !Version.TryParse(parts[1], out fileVersion))
            {
                return -1;
            }
            return Version.CompareTo(fileVersion);
        }
    }
}
