using System;
using System.IO;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// A row of the Data Streaming grid: one Bluetooth or file device, its details, and whether
    /// its live stream is written to a file (Stream) and is so from each connection (Auto-Stream).
    /// </summary>
    public class ListViewDeviceItem : IDisposable
    {
        /// <summary>
        /// Battery level in percent under which the row is marked.
        /// </summary>
        private const int GOOD_BATTERY_LEVEL = 25;

        private GeneaDeviceFiler m_Filer;

        public ListViewDeviceItem(IGeneaDevice device, bool autoStream)
        {
            Device = device;
            AutoStreamEnabled = autoStream;
            WriteStreamEnabled = autoStream;
            BatteryLevel = -1;
        }

        public IGeneaDevice Device { get; private set; }

        public bool WriteStreamEnabled { get; set; }

        public bool AutoStreamEnabled { get; set; }

        /// <summary>
        /// Percent; -1 until a status or page has told it.
        /// </summary>
        public int BatteryLevel { get; set; }

        public bool GoodBattery
        {
            get { return BatteryLevel < 0 || BatteryLevel >= GOOD_BATTERY_LEVEL; }
        }

        public string BatteryLevelString
        {
            get { return BatteryLevel < 0 ? "" : BatteryLevel + "%"; }
        }

        public string DeviceUniqueSerialCode
        {
            get { return Device.DeviceIdentity.DeviceUniqueSerialCode; }
        }

        public string DeviceType
        {
            get { return Device.DeviceIdentity.DeviceType.ToString(); }
        }

        public string DeviceModel
        {
            get { return Device.DeviceIdentity.DeviceModel; }
        }

        public string FirmwareVersion
        {
            get { return Device.DeviceIdentity.FirmwareVersion; }
        }

        public float MeasurementFrequency
        {
            get { return Device.ConfigInfo.MeasurementFrequency; }
        }

        public string ConfigOperatorID
        {
            get { return Device.ConfigInfo.ConfigOperatorID; }
        }

        public string SubjectNotes
        {
            get { return Device.SubjectInfo.SubjectNotes; }
        }

        /// <summary>
        /// Starts or stops writing the live stream to a new .bin file in dataFolder, named like
        /// the device manager's own file streams, as WriteStreamEnabled says. Streaming itself
        /// stops with the file unless alwaysStream.
        /// </summary>
        public void UpdateDeviceStreaming(string dataFolder, bool alwaysStream)
        {
            if (WriteStreamEnabled && m_Filer == null)
            {
                string fileName = string.Format("{0}-{1}-{2}.bin", DeviceType, DeviceUniqueSerialCode, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
                m_Filer = new GeneaDeviceFiler(Device, Path.Combine(dataFolder, fileName));
                m_Filer.CreateFile();
                m_Filer.EnableWriteStreamData(true);
                if (!Device.IsStreaming)
                {
                    Device.BeginStreamData();
                }
            }
            else if (!WriteStreamEnabled && m_Filer != null)
            {
                CloseFile();
                if (!alwaysStream && !Device.IsDisposed)
                {
                    Device.EndStreamData(false);
                }
            }
        }

        private void CloseFile()
        {
            m_Filer.Dispose();
            m_Filer = null;
        }

        public void Dispose()
        {
            if (m_Filer != null)
            {
                CloseFile();
            }
        }
    }
}
