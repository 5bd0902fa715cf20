using System;

namespace JalsaVio
{
    /// <summary>
    /// Event data naming the device a configuration step concerns and the operation being
    /// performed.
    /// </summary>
    public class ConfigProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Arguments are stored as given, with no null or value checks.
        /// </summary>
        public ConfigProgressEventArgs(String devid, ConfigOperation op)
        {
            this.DeviceID = devid;
            this.Operation = op;
        }

        public String DeviceID { get; set; }
        public ConfigOperation Operation { get; set; }

    }

}
