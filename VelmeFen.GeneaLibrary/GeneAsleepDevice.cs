/*
 * Describes a GENEAsleep device: construction is passed unchanged to GeneaDevice, and the
 * accelerometer range and supported frequency list are fixed, class-wide values.
 */
namespace VelmeFen.GeneaLibrary
{
    public class GeneAsleepDevice : GeneaDevice
    {
        private static readonly float[] GENEASLEEP_FREQUENCIES =
            { 10, 20, 25, 30, 40, 50, 60, 66.7f, 75, 85.7f, 100 };

        private const short GENEASLEEP_ACCEL_RANGE = 16;

        internal GeneAsleepDevice(GeneaDeviceSetup setup, IGeneaDeviceIO deviceIO, bool manageDevIO)
            : base(setup, deviceIO, manageDevIO)
            { }

        public override short AccelerometerRange => GENEASLEEP_ACCEL_RANGE;

        public override float[] SupportedFrequencies => GENEASLEEP_FREQUENCIES;
    }
}
