/*
 * Describes one device kind to the shared device base: a fixed accelerometer range of 16, four
 * sampling frequencies, and stored or live data support chosen by how the device is connected.
 */
namespace VelmeFen.GeneaLibrary
{
    public class GeneAirDevice : GeneaDevice
    {
        #region Construction & Disposal

        internal GeneAirDevice(GeneaDeviceSetup setup, IGeneaDeviceIO deviceIO, bool manageDevIO)
            : base(setup, deviceIO, manageDevIO)
        {
        }

        #endregion

        #region Properties

        public override short AccelerometerRange
        {
            get { return GENEAIR_ACCEL_RANGE; }
        }

        public override float[] SupportedFrequencies
        {
            // Returns the shared static array itself, so writing into it changes what every
            // instance reports.
            get { return GENEAIR_FREQUENCIES; }
        }

        public override bool IsStoredDataSupported
        {
            // Stored data is reported only when the I/O reads from a file, and live data only over
            // Bluetooth, so at most one of the two is true.
            get { return DeviceIO.Transport == GeneaDeviceIOTransport.File; }
        }
        public override bool IsLiveDataSupported
        {
            get { return DeviceIO.Transport == GeneaDeviceIOTransport.Bluetooth; }
        }
        #endregion

        #region Private data

        private const short GENEAIR_ACCEL_RANGE = 16;
        private static readonly float[] GENEAIR_FREQUENCIES =
        {
            10.0f,
            50.0f,
            100.0f,
            500f
        };

        #endregion
    }
}
