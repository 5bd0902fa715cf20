using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using VelmeFen.DotNetLibrary;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// Converts recordings (.bin files) to CSV files, raw or in epochs, through the Genea
    /// library's file devices and writers.
    /// </summary>
    public class DataConverter
    {
        /// <summary>
        /// Bytes from text of two hex digits each.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return hex.ToByteArrayFromHex();
        }

        public eReturn ConvertSingleBinToCsv(string binFilePath, string csvFilePath)
        {
            return ConvertMultipleBinToCsv(new List<string> { binFilePath }, csvFilePath);
        }

        /// <summary>
        /// One CSV file of the recordings in turn, under the header of the first that opens.
        /// Recordings that do not open are left out; CORRUPTED_BIN_FILE tells that one was left
        /// out or had unreadable parts, ALL_FILES_CORRUPTED that none opened.
        /// </summary>
        public eReturn ConvertMultipleBinToCsv(List<string> binFilePaths, string csvFilePath)
        {
            uint faults;
            eReturn result = Convert(binFilePaths, csvFilePath, () => new GeneaCsvFileIO(csvFilePath, new ErrorLog(), VersionInfo.ApplicationTitleVersion), out faults);
            return result == eReturn.SUCCESS && faults > 0 ? eReturn.CORRUPTED_BIN_FILE : result;
        }

        /// <summary>
        /// The recording in epochs of epochPeriod seconds, the Z axis compensated by tempComp
        /// per degree from 30 degrees. nonMatchingRows counts the parts of the recording that
        /// could not be read whole and were recovered as far as they could be.
        /// </summary>
        public eReturn CompressBinToCSV(string inputFile, string outputFile, int epochPeriod, float tempComp, out uint nonMatchingRows)
        {
            return Convert(new List<string> { inputFile }, outputFile, () =>
            {
                var csv = new GeneaCsvFileIO(outputFile, new ErrorLog(), VersionInfo.ApplicationTitleVersion);
                csv.EnableEpochConversion(epochPeriod, tempComp);
                return csv;
            }, out nonMatchingRows);
        }

        /// <summary>
        /// Reads the header of a .bin file from reader into deviceData and, as the CSV files
        /// written here begin, into csvHeader; dataSize gets the number of pages. The reader is
        /// left after the header.
        /// </summary>
        public eReturn PrepareCSVHeader(StreamReader reader, DeviceData deviceData, ref StringBuilder csvHeader, ref long dataSize)
        {
            var stream = reader.BaseStream as FileStream;
            if (stream == null)
            {
                return eReturn.FAILURE;
            }
            string headerFile = Path.GetTempFileName() + ".csv";
            try
            {
                using (IGeneaDevice device = GeneaDeviceManager.CreateFileDevice(stream.Name, new ErrorLog()))
                {
                    using (var csv = new GeneaCsvFileIO(headerFile, new ErrorLog(), VersionInfo.ApplicationTitleVersion))
                    {
                        csv.CreateFile(true);
                        csv.WriteDeviceSetup(device.DeviceSetup, device.ConfigInfo.ExtractOperatorID, device.ConfigInfo.ExtractTime, device.ConfigInfo.ExtractNotes);
                        csv.CloseFile();
                    }
                    csvHeader.Append(File.ReadAllText(headerFile));
                    deviceData.ObjDeviceInfo.DeviceType = GeneaParser.FormatDeviceType(device.DeviceIdentity.DeviceType);
                    deviceData.ObjDeviceInfo.MeasurementFreq = device.ConfigInfo.MeasurementFrequency;
                    deviceData.ObjCalibInfo.Xgain = device.CalibrationData.XAccelGain;
                    deviceData.ObjCalibInfo.Xoffset = device.CalibrationData.XAccelOffset;
                    deviceData.ObjCalibInfo.Ygain = device.CalibrationData.YAccelGain;
                    deviceData.ObjCalibInfo.Yoffset = device.CalibrationData.YAccelOffset;
                    deviceData.ObjCalibInfo.Zgain = device.CalibrationData.ZAccelGain;
                    deviceData.ObjCalibInfo.Zoffset = device.CalibrationData.ZAccelOffset;
                    deviceData.ObjCalibInfo.Volts = device.CalibrationData.LightMeterVolts;
                    deviceData.ObjCalibInfo.Lux = device.CalibrationData.LightMeterLux;
                    dataSize = device.MemoryStatus.NumOfDataPages;
                }
            }
            catch (Exception)
            {
                return eReturn.CORRUPTED_BIN_FILE;
            }
            finally
            {
                File.Delete(headerFile);
            }
            string line;
            while ((line = reader.ReadLine()) != null && !line.StartsWith("Number of Pages"))
            {
            }
            return line != null ? eReturn.SUCCESS : eReturn.CORRUPTED_BIN_FILE;
        }

        /// <summary>
        /// Writes the recordings that open through the CSV writer; faults counts the recordings
        /// that did not open and the errors met in those that did.
        /// </summary>
        private static eReturn Convert(List<string> binFilePaths, string csvFilePath, Func<GeneaCsvFileIO> createCsv, out uint faults)
        {
            faults = 0;
            uint errors = 0;
            int opened = 0;
            var log = new ErrorLog();
            log.ErrorEvent += (sender, e) =>
            {
                if (e.Error.Type != ErrorType.Warning && e.Error.Type != ErrorType.Information)
                {
                    errors++;
                }
            };
            GeneaDeviceFiler filer = null;
            try
            {
                foreach (string binFilePath in binFilePaths)
                {
                    IGeneaDevice device;
                    try
                    {
                        device = GeneaDeviceManager.CreateFileDevice(binFilePath, log);
                    }
                    catch (Exception)
                    {
                        errors++;
                        continue;
                    }
                    using (device)
                    {
                        if (filer == null)
                        {
                            filer = new GeneaDeviceFiler(device, createCsv());
                            filer.CreateFile();
                        }
                        try
                        {
                            filer.Device = device;
                            filer.WriteStoredData();
                            opened++;
                        }
                        catch (Exception)
                        {
                            // The pages read before the fault stay in the file.
                            errors++;
                            opened++;
                        }
                    }
                }
            }
            catch (IOException)
            {
                return eReturn.FILE_IO_EXCEPTION;
            }
            catch (UnauthorizedAccessException)
            {
                return eReturn.FILE_IO_EXCEPTION;
            }
            finally
            {
                if (filer != null)
                {
                    filer.Dispose();
                }
            }
            faults = errors;
            if (opened == 0)
            {
                return binFilePaths.Count > 1 ? eReturn.ALL_FILES_CORRUPTED : eReturn.CORRUPTED_BIN_FILE;
            }
            return eReturn.SUCCESS;
        }
    }
}
