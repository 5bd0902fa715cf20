using System;
using System.IO;

namespace JalsaVio.Utility
{
    public static class Folders
    {
        /// <summary>
        /// The folder data files go to by default: the program's folder in the user's documents,
        /// made if missing.
        /// </summary>
        public static string GetDataFolder()
        {
            string folder = JalsaVioProgram.RootFolder ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VelmeFen");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
