namespace JalsaVio
{
    /// <summary>
    /// Results of the program's operations. The driver's results keep the numbers they have in
    /// GeneaPCDriver.eReturn, so a driver result converts by a cast.
    /// </summary>
    public enum eReturn
    {
        SUCCESS = 0,
        FAILURE,
        DEVICE_BUSY,
        ERROR_DEVICE_COMMUNICATION,
        ERROR_FIRMWARE,
        ERROR_INCORRECT_PASSWORD,
        ERROR_INVALID_HANDLE,
        ERROR_NOT_ENOUGH_MEMORY = 0x8,
        ERROR_SEM_TIMEOUT = 0x79,
        ERROR_IO_PENDING = 0x3E5,
        ERROR_BAD_DEVICE = 0x4B0,

        DEVICE_NOT_CONNECTED = 0x1000,
        DEVICE_ID_ALREADY_PRESENT,
        OPERATION_IN_PROGRESS,
        NO_PAGE_AVAILABLE,
        BUFFER_LENGTH_NOT_PROPER,
        FILE_DOESNOT_EXIST,
        FILE_IN_USE,
        FILE_IO_EXCEPTION,
        INVALID_FILE_PATH,
        OUT_OF_MEMORY,
        CORRUPTED_BIN_FILE,
        CORRUPTED_CSV_FILE,
        INVALID_CSV_FILE,
        CSV_FORMAT_NOT_SUPPORTED,
        ALL_FILES_CORRUPTED,
        ABORT_CONVERSION,
        NODATAPOINTFOUND,
        DATABINDEXCEPTION,
    }
}
