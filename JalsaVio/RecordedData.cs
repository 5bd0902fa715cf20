/*
 * Holds recorded sensor samples as seven lists, one a channel. The constructor makes each list
 * empty and the private setters keep them from being replaced from outside, so callers fill them
 * through the lists' own Add.
 */
using System;
using System.Collections.Generic;

namespace JalsaVio
{
    /// <summary>
    /// Sensor readings in time order, one list a sensor.
    /// </summary>
    public class RecordedData
    {
        /// <summary>
        /// Every list exists from construction on, so reading a property never gives null.
        /// </summary>
        public RecordedData()
        {
            TimeStamp = new List<DateTime>();
            ArrXaxis = new List<float>();
            ArrYaxis = new List<float>();
            ArrZaxis = new List<float>();
            ArrLightMeter = new List<ushort>();
            ArrButtonStatus = new List<string>();
            ArrTemperature = new List<float>();
        }

        public List<DateTime> TimeStamp { get; private set; }
        public List<float> ArrXaxis { get; private set; }
        public List<float> ArrYaxis { get; private set; }
        public List<float> ArrZaxis { get; private set; }
        public List<ushort> ArrLightMeter { get; private set; }
        public List<string> ArrButtonStatus { get; private set; }
        public List<float> ArrTemperature { get; private set; }
    }
}
