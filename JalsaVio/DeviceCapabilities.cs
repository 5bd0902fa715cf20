using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// The Device page's reads of a logger, the decoding of recorded points, and the live trace.
    /// </summary>
    public class DeviceCapabilities
    {
        /// <summary>
        /// Points the live trace keeps.
        /// </summary>
        private const int TRACE_POINTS = 60;

        // The latest reading for the trace, each scaled to 0..1, and its time.
        public string m_DataTraceDateList;
        public float m_DataTraceAccXYValue;
        public float m_DataTraceAccYYValue;
        public float m_DataTraceAccZYValue;
        public float m_DataTraceLightMeterYValue;
        public double m_DataTraceButtonStatusYValue;
        public float m_DataTraceTempYValue;

        /// <summary>
        /// The data held of a connected logger.
        /// </summary>
        public eReturn GetDeviceCapabilitiesInfo(string deviceId, out DeviceData deviceData)
        {
            deviceData = deviceId != null ? (DeviceData)DataManager.dataManager.deviceIDTable[deviceId] : null;
            if (deviceData == null)
            {
                deviceData = new DeviceData();
                return eReturn.DEVICE_NOT_CONNECTED;
            }
            return eReturn.SUCCESS;
        }

        /// <summary>
        /// Reads the logger's current sensor values and status into deviceData.
        /// </summary>
        public eReturn GetSensorOutputData(string deviceId, DeviceData deviceData)
        {
            return ConnectionManager.ConnectionManagerInstance.GetSensorOutputData(deviceId, deviceData);
        }

        /// <summary>
        /// Adds the latest reading to each series of the trace, keeping the last TRACE_POINTS.
        /// </summary>
        public void PlotDataTraceGraph(Chart chart)
        {
            AddTracePoint(chart, "AccX", m_DataTraceAccXYValue);
            AddTracePoint(chart, "AccY", m_DataTraceAccYYValue);
            AddTracePoint(chart, "AccZ", m_DataTraceAccZYValue);
            AddTracePoint(chart, "LightMeter", m_DataTraceLightMeterYValue);
            AddTracePoint(chart, "ButtonStatus", m_DataTraceButtonStatusYValue);
            AddTracePoint(chart, "Temp", m_DataTraceTempYValue);
        }

        private void AddTracePoint(Chart chart, string seriesName, double value)
        {
            Series series = chart.Series.FindByName(seriesName);
            if (series == null)
            {
                return;
            }
            series.Points.AddXY(m_DataTraceDateList, value);
            while (series.Points.Count > TRACE_POINTS)
            {
                series.Points.RemoveAt(0);
            }
        }

        /// <summary>
        /// Appends a recorded point's calibrated x, y, z, light and button to outData as CSV.
        /// </summary>
        public void ParseRecordedData(byte[] data, DeviceData deviceData, ref string outData)
        {
            float x, y, z;
            ushort light;
            bool button;
            DecodePoint(data, deviceData, out x, out y, out z, out light, out button);
            outData += string.Format(CultureInfo.InvariantCulture, "{0:0.0000},{1:0.0000},{2:0.0000},{3},{4}", x, y, z, light, button ? 1 : 0);
        }

        /// <summary>
        /// Adds a recorded point's calibrated values to deviceData's RecordedData.
        /// </summary>
        public void ParseAndPackRecordedData(byte[] data, DeviceData deviceData)
        {
            float x, y, z;
            ushort light;
            bool button;
            DecodePoint(data, deviceData, out x, out y, out z, out light, out button);
            deviceData.ObjRecordedData.ArrXaxis.Add(x);
            deviceData.ObjRecordedData.ArrYaxis.Add(y);
            deviceData.ObjRecordedData.ArrZaxis.Add(z);
            deviceData.ObjRecordedData.ArrLightMeter.Add(light);
            deviceData.ObjRecordedData.ArrButtonStatus.Add(button ? "1" : "0");
        }

        /// <summary>
        /// A six-byte point: 12-bit signed x, y and z, 10-bit light and the button, calibrated
        /// with the device's calibration.
        /// </summary>
        internal static void DecodePoint(byte[] p, DeviceData device, out float x, out float y, out float z, out ushort light, out bool button)
        {
            CalibrationInformation calib = device.ObjCalibInfo;
            short range = device.ObjDeviceInfo.AccelerometerRange;
            x = GeneaCalibrator.CalibrateAxis((short)((short)(p[0] << 8 | p[1]) >> 4), calib.Xoffset, calib.Xgain, range);
            y = GeneaCalibrator.CalibrateAxis((short)((short)(((p[1] & 0x0f) << 8 | p[2]) << 4) >> 4), calib.Yoffset, calib.Ygain, range);
            z = GeneaCalibrator.CalibrateAxis((short)((short)((p[3] << 4 | p[4] >> 4) << 4) >> 4), calib.Zoffset, calib.Zgain, range);
            light = (ushort)GeneaCalibrator.CalibrateLightMeter((ushort)((p[4] & 0x0f) << 6 | p[5] >> 2), calib.Lux, calib.Volts);
            button = (p[5] & 0x02) != 0;
        }
    }
}
