namespace VelmeFen.DeviceIOLibrary
{
    /// <summary>
    /// Specifies the transport over which the device IO is performed
    /// </summary>
    public enum DeviceIOTransport
    {
        USB,
        Bluetooth,
        BluetoothLE
    }
}
