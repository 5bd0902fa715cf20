using System;

using VelmeFen.DeviceIOLibrary.Bluetooth;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary.Bluetooth
{
    /// <summary>
    /// Genea-specific Bluetooth device discovery manager
    /// </summary>
    public class GeneaBluetoothDeviceIOManager : BluetoothDeviceIOManager
    {
        /// <summary>
        /// Both class-of-device values are registered, so either one lets a device pass this
        /// manager's filters.
        /// </summary>
        private const UInt32 BT_DEVICE_CLASS_FILTER = 0x00002900;
        private const UInt32 BT_DEVICE_CLASS_FILTER_OLD = 0x00800700;
        private const String BT_NAME_FILTER = "VelmeFene";
        private const String BT_SERVICE_FILTER = "GENEAir";


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="errorLog"></param>
        public GeneaBluetoothDeviceIOManager(IErrorLog errorLog) :
            base(errorLog)
        {
            // The same name and service filters are paired with each device class, so only the
            // class differs between the two entries.
            base.AddDeviceFilter(BT_DEVICE_CLASS_FILTER_OLD, BT_NAME_FILTER, BT_SERVICE_FILTER);
            base.AddDeviceFilter(BT_DEVICE_CLASS_FILTER, BT_NAME_FILTER, BT_SERVICE_FILTER);
            // Starting at 0 leaves automatic discovery off until a caller sets a positive period.
            base.AutoDiscoveryPeriod = 0;
        }


        #region Protected Methods
        /*-------------------------------------------------------------------------------------------------
        * Protected Methods
        *------------------------------------------------------------------------------------------------*/

        /// <summary>
        /// Method to free internal objects.
        /// </summary>
        /// <param name="disposing">
        /// Disposing when True.
        /// Finalising when False.
        /// </param>
        protected override void Dispose(bool disposing /* Boolean */)
        {
            // No extra state is held here, so disposal is left entirely to the base manager.
            base.Dispose(disposing);            
        }


        #endregion
    }
}
