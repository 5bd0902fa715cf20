/*
 * Picks a file reader by extension: csv paths get the CSV reader and every other path gets the
 * binary reader.
 */
namespace VelmeFen.GeneaLibrary
{
    using VelmeFen.DotNetLibrary;

    static class GeneaFileIOFactory
    {
        static public IGeneaFileIO CreateFileIO(string filePath, IErrorLog errorLog)
        {
            if (StringExtensions.IsExtension(filePath, "csv"))
            {
                return new GeneaCsvFileIO(filePath, errorLog, "");
            }
            else 
            {
                return new GeneaBinFileIO(filePath, errorLog);
            }
        }
    }
}
