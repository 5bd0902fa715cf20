using System.Linq;
using VelmeFen.DeviceIOLibrary;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Implements a high level IO interface for handling data to and from a VelmeFen device
    /// </summary>
	/// <remarks>
	/// A VelmeFenDevice instance is created by the <see cref="GeneaDeviceIO"/> GeneaDevice method.
	/// </remarks>
    public class VelmeFenDevice : GeneaDevice
    {
        // Supported measurement frequencies (Hz)
        private static readonly float[] VELMEFEN_FREQUENCIES = new float[] { 10, 20, 25, 30, 40, 50, 60, 66.7f, 75, 85.7f, 100 };
        /// <summary>
        /// Range is plus or minus 16 g.
        /// </summary>
        private const short VELMEFEN_ACCEL_RANGE = 16; //+/-

        /// <summary>
        /// manageDevIO is passed straight to the base class.
        /// </summary>
        internal VelmeFenDevice(GeneaDeviceSetup setup, IGeneaDeviceIO deviceIO, bool manageDevIO) 
            : base (setup, deviceIO, manageDevIO)
        {
        }

        /// <summary>
        /// The accelerometer range (in g) supported by this device 
        /// (specify + or - value)
        /// </summary>
        public override short AccelerometerRange { get { return VELMEFEN_ACCEL_RANGE; } }

        /// <summary>
        /// Gets an array of valid frequency settings for the device
        /// </summary>
        public override float[] SupportedFrequencies { get { return VELMEFEN_FREQUENCIES; } }
    }
}
