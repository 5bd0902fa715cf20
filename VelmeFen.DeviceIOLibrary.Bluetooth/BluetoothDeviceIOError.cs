/*
 * String codes that the Bluetooth manager passes to the error log to tag initialisation failures,
 * successful initialisation and communication failures.
 */
namespace VelmeFen.DeviceIOLibrary.Bluetooth
{
    public static class BluetoothDeviceIOError
    {
        public const string BluetoothInitialisationFailure = "BluetoothInitialisationFailure";
        public const string BluetoothInitialised = "BluetoothInitialised";
        public const string BluetoothCommunicationException = "BluetoothCommunicationException";
    }
}
