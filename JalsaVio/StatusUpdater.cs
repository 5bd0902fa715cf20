using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// The battery and memory figures of the status updater.
    /// </summary>
    public static class StatusUpdater
    {
        /// <summary>
        /// Battery charge in percent for the measured voltage.
        /// </summary>
        public static int CalculateBatteryStatus(float batteryVoltage)
        {
            return GeneaUnitConvertor.CalculateBatteryLevel(batteryVoltage);
        }

        /// <summary>
        /// Memory used in percent.
        /// </summary>
        public static float CalculateMemoryStatus(int pagesUsed, int totalPages)
        {
            return pagesUsed * 100f / totalPages;
        }
    }
}
