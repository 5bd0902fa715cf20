/*
 * Gathers string constants that name error conditions for devices, streamed data reception, and
 * CSV and binary files. Each constant's value is identical to its own name, so the text reads the
 * same wherever it is logged or compared.
 */
namespace VelmeFen.GeneaLibrary
{
    public static class GeneaError
    {
        // GENEA device exceptions
        public const string DeviceCorruptParameter = "DeviceCorruptParameter";
        public const string DeviceGetMemoryFailure = "DeviceGetMemoryFailure";
        public const string DeviceStoredStreamingException = "DeviceStoredStreamingException";
        // Data reception exceptions
        public const string DeviceDataPageRecovered = "DeviceDataPageRecovered";
        public const string DeviceIncompleteStreamedDataPage = "DeviceIncompleteStreamedDataPage";
        public const string DeviceStreamedDataFramingError = "DeviceStreamedDataFramingError";
        public const string DeviceCorruptStreamedDataPoint = "DeviceCorruptStreamedDataPoint";
        public const string DeviceCorruptStreamedDataPage = "DeviceCorruptStreamedDataPage";
        public const string DeviceTooManyCorruptDataPages = "DeviceTooManyCorruptDataPages";

        // GENEA file exceptions
        public const string BinFileIncorrectHeaderFrequency = "BinFileIncorrectHeaderFrequency"; 
        /// <summary>
        /// The CSV constants mirror the binary ones below name for name: invalid header, point
        /// data, parameter, out-of-order write and random page access.
        /// </summary>
        public const string CsvFileInvalidHeaderData = "CsvFileInvalidHeaderData"; 
        public const string CsvFileInvalidPointData = "CsvFileInvalidPointData"; 
        public const string CsvFileInvalidParameter = "CsvFileInvalidParameter"; 
        public const string CsvFileOutOfOrderSequenceWrite = "CsvFileOutOfOrderSequenceWrite"; 
        public const string CsvFileRandomPageAccessNotSupported = "CsvFileRandomPageAccessNotSupported"; 

        // GENEA File IO exceptions
        public const string BinFileInvalidHeaderData = "BinFileInvalidHeaderData";
        public const string BinFileInvalidPointData = "BinFileInvalidPointData";
        public const string BinFileInvalidParameter = "BinFileInvalidParameter";
        public const string BinFileOutOfOrderSequenceWrite = "BinFileOutOfOrderSequenceWrite";
        public const string BinFileRandomPageAccessNotSupported = "BinFileRandomPageAccessNotSupported";
        /// <summary>
        /// Only the binary group has a dispose error; the CSV group has no counterpart.
        /// </summary>
        public const string BinFileDisposeError = "BinFileDisposeError";
    }
}
