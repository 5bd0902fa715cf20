using System.Linq;
using VelmeFen.DeviceIOLibrary;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Implements a high level IO interface for handling data to and from a VelmeFen device
    /// </summary>
	/// <remarks>
	/// A GeneActionDevice instance is created by the <see cref="GeneaDeviceIO"/> GeneaDevice method.
	/// </remarks>
    public class GeneActionDevice : GeneaDevice
    {
        // Supported measurement frequencies (Hz)
        private static readonly float[] GENEACTION_FREQUENCIES = new float[] { 100.0f, 1000.0f };
        /// <summary>
        /// Range is plus or minus 32 g.
        /// </summary>
        private const short GENEACTION_ACCEL_RANGE = 32; //+/-

        /// <summary>
        /// manageDevIO is passed straight to the base class.
        /// </summary>
        internal GeneActionDevice(GeneaDeviceSetup setup, IGeneaDeviceIO deviceIO, bool manageDevIO) 
            : base (setup, deviceIO, manageDevIO)
        {
        }

        /// <summary>
        /// The accelerometer range (in g) supported by this device 
        /// (specify + or - value)
        /// </summary>
        public override short AccelerometerRange { get { return GENEACTION_ACCEL_RANGE; } }

        /// <summary>
        /// Gets an array of valid frequency settings for the device
        /// </summary>
        public override float[] SupportedFrequencies { get { return GENEACTION_FREQUENCIES; } }
    }
}
