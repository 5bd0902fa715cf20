using VelmeFen.DotNetLibrary;

namespace JalsaVio
{
    /// <summary>
    /// Records the outcome of each device configuration in the program's log.
    /// </summary>
    public static class EventLog
    {
        public static void LogEvent(string deviceId, DeviceData deviceData, eReturn result)
        {
            Logger.WriteLine("Configuration of device " + deviceId + " (" + deviceData.ObjDeviceInfo.MeasurementFreq + " Hz, " +
                deviceData.ObjDeviceInfo.MeasurementPeriod + " hours, " + deviceData.ObjDeviceInfo.StartMode + "): " + result,
                result == eReturn.SUCCESS ? LoggerColour.Green : LoggerColour.Red);
        }
    }
}
