namespace JalsaVio
{
    /// <summary>
    /// Recording start modes, by the codes the device and the settings hold.
    /// </summary>
    public enum DeviceStartType
    {
        NotConfigured = 0,
        ButtonPress = 1,
        ButtonPressActive = 2,
        Disconnect = 3,
        CustomDateTime = 4,
    }
}
