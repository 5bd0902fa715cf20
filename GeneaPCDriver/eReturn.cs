/*
 * Result codes returned by the driver's command methods; members without explicit values count up
 * by one from SUCCESS = 0.
 */
namespace GeneaPCDriver
{
    /// <summary>
    ///  Enumeration defines all possible return values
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
        /// <summary>
        /// GetRecordedData retries its bulk write on this code and accepts a short bulk read that
        /// ends with it.
        /// </summary>
        ERROR_SEM_TIMEOUT = 0x79,    
        ERROR_IO_PENDING = 0x3E5,
        ERROR_BAD_DEVICE = 0x4B0,
    }
}
