using System;

using VelmeFen.DeviceIOLibrary;

namespace VelmeFen.GeneaLibrary.Bluetooth
{
    /// <summary>
    /// Extension methods for <see cref="GeneaDeviceManager"/> for Bluetooth discovery.
    /// </summary>
    static public class GeneaDeviceManagerExtensions
    {
        #region Extension Methods for GeneaDeviceManager

        /// <summary>
        /// Extension method to enable Bluetooth discovery for a manager.
        /// </summary>
        static public void EnableBluetooth(this GeneaDeviceManager manager)
        {
            // This check makes the call idempotent: calling it again never adds a second Bluetooth
            // manager, and the existing one keeps its filters and period.
            if (manager.GetDeviceIOManager<GeneaBluetoothDeviceIOManager>() == null)
            {
                // The new manager shares the device manager's error log.
                manager.AddDeviceIOManager(new GeneaBluetoothDeviceIOManager(manager.ErrorLog));
            }
        }


        /// <summary>
        /// To start a discovery of Bluetooth devices.
        /// </summary>
        static public void BluetoothDiscoverDevices(this GeneaDeviceManager manager)
        {
            // All the Bluetooth calls below depend on EnableBluetooth having run first; without it
            // they throw instead of doing nothing.
            GeneaBluetoothDeviceIOManager deviceManager = manager.GetDeviceIOManager <GeneaBluetoothDeviceIOManager>();
            if (deviceManager == null)
            {
                throw new InvalidOperationException("Bluetooth devices have not been enabled in device manager");
            }

            // One discovery pass runs on demand, whatever the automatic period is set to.
            deviceManager.DiscoverDevices();
        }


        /// <summary>
        /// Method to set the autodiscovery time period.
        /// Value of 0 disables this feature.
        /// Values greater the 0 are set in minutes.
        /// </summary>
        static public void SetBluetoothAutodiscoveryPeriod(this GeneaDeviceManager manager, int autoDiscoveryPeriod)
        {
            GeneaBluetoothDeviceIOManager deviceManager = manager.GetDeviceIOManager<GeneaBluetoothDeviceIOManager>();
            if (deviceManager == null)
            {
                throw new InvalidOperationException("Bluetooth devices have not been enabled in device manager");
            }

            // The value goes to the base manager unchanged and is not range-checked here, so a
            // negative value is not rejected at this point. For example, 0 turns the feature off
            // and 5 means every five minutes.
            deviceManager.AutoDiscoveryPeriod = autoDiscoveryPeriod;
        }

        /// <summary>
        /// Method to get the autodiscovery time period.
        /// Value of 0 disables this feature.
        /// Values greater the 0 are set in minutes.
        /// </summary>
        static public Int32 GetBluetoothAutodiscoveryPeriod(this GeneaDeviceManager manager)
        {
            GeneaBluetoothDeviceIOManager deviceManager = manager.GetDeviceIOManager<GeneaBluetoothDeviceIOManager>();
            if (deviceManager == null)
            {
                throw new InvalidOperationException("Bluetooth devices have not been enabled in device manager");
            }

            // Returns 0 until a period is set, because the constructor starts it at 0.
            return deviceManager.AutoDiscoveryPeriod;
        }

        #endregion
    }
}
