using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// The connected devices' data, kept under each device's serial number.
    /// </summary>
    public class DataManager
    {
        private static readonly DataManager m_Instance = new DataManager();

        /// <summary>
        /// Recording frequencies of the GENEAction type; the other types record from 10 to 100 Hz.
        /// </summary>
        private static readonly float[] GENEACTION_FREQUENCIES = { 100f, 1000f };

        /// <summary>
        /// Serial number to DeviceData. ConnectionManager adds and removes the entries.
        /// </summary>
        public Hashtable deviceIDTable = Hashtable.Synchronized(new Hashtable());

        public static DataManager dataManager
        {
            get { return m_Instance; }
        }

        public IEnumerable<DeviceData> ConnectedDevices
        {
            get { return deviceIDTable.Values.Cast<DeviceData>().ToList(); }
        }

        public IEnumerable<string> ConnectedDeviceIDs
        {
            get { return deviceIDTable.Keys.Cast<string>().ToList(); }
        }

        /// <summary>
        /// True when the frequency is set and every connected device can record at it.
        /// </summary>
        public bool TestMeasurementFreqValid(float freq)
        {
            if (freq <= 0)
            {
                return false;
            }
            foreach (DeviceData device in ConnectedDevices)
            {
                bool geneAction = GeneaParser.ParseDeviceType(device.ObjDeviceInfo.DeviceType ?? "") == GeneaDeviceType.GENEAction;
                if (geneAction ? !GENEACTION_FREQUENCIES.Contains(freq) : (freq > 100 || !GeneaFrequency.AllFrequencies.Contains(freq)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
