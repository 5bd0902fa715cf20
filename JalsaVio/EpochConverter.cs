/*
 * Opens the input CSV as a file-backed device and refuses it when it has no data pages. Otherwise
 * it copies the stored pages through a filer into an output CSV writer set to epoch conversion.
 * I/O failures become FILE_IO_EXCEPTION, and any other failure while opening becomes
 * INVALID_CSV_FILE.
 */
using System;
using System.IO;
using VelmeFen.DotNetLibrary;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// Converts a raw CSV recording into epochs, through the Genea library's CSV reader and
    /// epoch writer.
    /// </summary>
    public class EpochConverter
    {
        public eReturn SampleCSVFile(string inputFile, string outputFile, int epochPeriod)
        {
            IGeneaDevice device;
            try
            {
                device = GeneaDeviceManager.CreateFileDevice(inputFile, new ErrorLog());
            }
            catch (IOException)
            {
                return eReturn.FILE_IO_EXCEPTION;
            }
            catch (Exception)
            {
                return eReturn.INVALID_CSV_FILE;
            }
            // Disposes the device on every return below, including the early ones.
            using (device)
            {
                if (device.MemoryStatus.NumOfDataPages == 0)
                {
                    return eReturn.INVALID_CSV_FILE;
                }
                try
                {
                    var csv = new GeneaCsvFileIO(outputFile, new ErrorLog(), VersionInfo.ApplicationTitleVersion);
                    csv.EnableEpochConversion(epochPeriod, 0);
                    using (var filer = new GeneaDeviceFiler(device, csv))
                    {
                        // The file is created before the stored data is written into it; only
                        // IOException is caught here, and other exceptions from writing reach the
                        // caller.
                        filer.CreateFile();
                        filer.WriteStoredData();
                    }
                }
                catch (IOException)
                {
                    return eReturn.FILE_IO_EXCEPTION;
                }
            }
            return eReturn.SUCCESS;
        }
    }
}
