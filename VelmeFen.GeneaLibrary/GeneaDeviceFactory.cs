/*
 * Builds the device object for a device IO component. It reads the setup from the device into a
 * new GeneaDeviceSetup, then picks the class that matches its device type and passes the IO and
 * the manage flag on. Any failure while reading or constructing is rethrown as a
 * GeneaDeviceException that carries the original message.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    internal static class GeneaDeviceFactory
    {
        /// <summary>
        /// Factory method for creating devices from comms components
        /// </summary>
        /// <param name="devIO">Device IO component</param>
        /// <param name="manageDevIO">Auto-open/close devIO?</param>
        /// <returns>Matching VelmeFen device</returns>
        public static IGeneaDevice CreateDevice(IGeneaDeviceIO devIO, bool manageDevIO)
        {
            if (devIO == null)
                throw new ArgumentNullException("devIO", "A valid IGeneaDeviceIO device must be specified");

            GeneaDeviceSetup devInfo = new GeneaDeviceSetup();

            try
            {
                // Load data from device
                devIO.ReadDeviceSetup(devInfo);

                // A type that no case matches falls out of the switch and reaches the unknown-type
                // exception below.
                switch (devInfo.DeviceIdentity.DeviceType)
                {
                    case GeneaDeviceType.VelmeFen:
                        return new VelmeFenDevice(devInfo, devIO, manageDevIO);
                    case GeneaDeviceType.GENEAction:
                        return new GeneActionDevice(devInfo, devIO, manageDevIO);
                    case GeneaDeviceType.GENEAsleep:
                        return new GeneAsleepDevice(devInfo, devIO, manageDevIO);
                    case GeneaDeviceType.GENEAir:
                        return new GeneAirDevice(devInfo, devIO, manageDevIO);
                }
            }
            catch (Exception e)
            {
                // Only the message text of the caught exception is kept in the new one.
                throw new GeneaDeviceException("Failure during device creation - " + e.Message);
            }

            throw new GeneaDeviceException("Unknown VelmeFen device type " + devInfo.DeviceIdentity.DeviceType);
        }
    }
}
