namespace JalsaVio
{
    /// <summary>
    /// Which clock a configured device is set to: the PC's local time.
    /// </summary>
    public enum SetDeviceTime
    {
        Local,
    }
}
