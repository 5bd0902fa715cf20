using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeneLib = VelmeFen.GeneaLibrary;


namespace JalsaVio
{
    public partial class LiveSensorData : UserControl
    {
        #region Data Members

        /// <summary>
        /// This is the device whose DataPageBegin and DataPoint events are currently subscribed. It
        /// is null when none is attached.
        /// </summary>
        private VelmeFen.GeneaLibrary.IGeneaDevice liveDevice = null;

        /// <summary>
        /// This holds the temperature from the most recent data page header, shared by all points
        /// until the next page.
        /// </summary>
        private float liveTemperature = 0;

        // Data Trace data series names
        private readonly String TRACE_CHART_AREA = "DataTraceChartArea";
        /// <summary>
        /// Series are looked up by these names in UpdateSensorGraph, so they must match the names
        /// used in SetupSensorGraph.
        /// </summary>
        private readonly String TRACE_SERIES_X = "AccX";
        private readonly String TRACE_SERIES_Y = "AccY";
        private readonly String TRACE_SERIES_Z = "AccZ";
        private readonly String TRACE_SERIES_LIGHTMETER = "LightMeter";
        private readonly String TRACE_SERIES_BUTTON = "ButtonStatus";
        private readonly String TRACE_SERIES_TEMPERATURE = "Temp";

        /// <summary>
        /// This is the X value given to the next point added to every series. It keeps counting
        /// past MAX_NO_TRACE_POINTS so the window can slide.
        /// </summary>
        private int numTracePoints = 0;
        /// <summary>
        /// This is the number of samples kept per series and the width of the visible X window.
        /// </summary>
        private readonly int MAX_NO_TRACE_POINTS = 100;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveSensorData"/> class.
        /// </summary>
        public LiveSensorData ()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Detaches all event handlers.
        /// </summary>
        /// <param name="disposing">
        /// flag set to true if called from <see cref="Dispose()"/>.
        /// </param>
        private void DoDispose (bool disposing)
        {
            // The handlers are detached so the device no longer holds a reference to this control
            // or calls into it after disposal.
            if (liveDevice != null)
            {
                liveDevice.DataPageBegin -= OnLiveDeviceDataPageBegin;
                liveDevice.DataPoint -= OnLiveDeviceDataPoint;
                liveDevice = null;
            }
        }

        /// <summary>
        /// Set the new live device we want to view trace from
        /// </summary>
        /// <param name="device">(IGeneaDevice) to attach to</param>
        public void SetLiveDevice (VelmeFen.GeneaLibrary.IGeneaDevice device)
        {
            // Setting the same device again returns early, so the trace is not cleared.
            if (device == liveDevice)
                return;

            // Remove from old device
            if (liveDevice != null)
            {
                // The handlers are detached from the old device so it stops feeding this control
                // after a switch.
                liveDevice.DataPageBegin -= OnLiveDeviceDataPageBegin;
                liveDevice.DataPoint -= OnLiveDeviceDataPoint;
            }

            // Connect to new device
            liveDevice = device;
            if (liveDevice != null)
            {
                liveDevice.DataPageBegin += OnLiveDeviceDataPageBegin;
                liveDevice.DataPoint += OnLiveDeviceDataPoint;
            }

            // Re/initialises the data trace tab
            Reset();
        }

        /// <summary>
        /// Event handler for our data page begin. Update temperature.
        /// </summary>
        /// <param name="sender">(Object)</param>
        /// <param name="e">GeneaDeviceDataPageEventArgs</param>
        private void OnLiveDeviceDataPageBegin (
            object sender,
            VelmeFen.GeneaLibrary.GeneaDeviceDataPageEventArgs e)
        {
            // This only stores the value. The grid and chart pick it up with the next data point.
            liveTemperature = e.DataPage.DataHeader.Temperature;
        }

        /// <summary>
        /// Event handler for the data point received. Add it to the list.
        /// </summary>
        /// <param name="sender">(Object)</param>
        /// <param name="e">Event arguments</param>
        private void OnLiveDeviceDataPoint (
            object sender,
            VelmeFen.GeneaLibrary.GeneaDeviceDataPointEventArgs e)
        {
            // Ensure we are on the UI thread before updating data trace. A point queued before its
            // device was detached or replaced is dropped.
            BeginInvoke (new Action (() =>
            {
                if (liveDevice == sender)
                {
                    AddDataPoint (e.DataPoint);
                }
            }));
        }

        /// <summary>
        /// reset the trace view
        /// </summary>
        public void Reset ()
        {
            // Setup data trace
            SetupSensorGrid();
            SetupSensorGraph();
        }

        /// <summary>
        /// Adds a data point acquired from the trace spooler to the current plot
        /// </summary>
        /// <param name="point">details of the data point</param>
        private void AddDataPoint (GeneLib.GeneaDataPoint point)
        {
            // Add point to grid and graph
            UpdateSensorGrid (point);
            UpdateSensorGraph (point);
        }

        /// <summary>
        /// Initialise the GridView containing live sensor information
        /// </summary>
        private void SetupSensorGrid()
        {
            // Rows are cleared before the null check, so detaching the device leaves an empty
            // grid.
            dataGridLiveSensorInfo.Rows.Clear();

            if (liveDevice == null)
            {
                return;
            }

            // Setup row for Accelerometer x-axis
            dataGridLiveSensorInfo.Rows.Add();
            dataGridLiveSensorInfo.Rows[0].HeaderCell.Value = "Acc X-axis";
            dataGridLiveSensorInfo.Rows[0].HeaderCell.Style.ForeColor = Color.Crimson;
            dataGridLiveSensorInfo.Rows[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridLiveSensorInfo.Rows[0].Cells["Range"].Value = liveDevice.DeviceCaps.AccelRange;
            dataGridLiveSensorInfo.Rows[0].Cells["Resolution"].Value = liveDevice.DeviceCaps.AccelResolution;
            dataGridLiveSensorInfo.Rows[0].Cells["Units"].Value = liveDevice.DeviceCaps.AccelUnits;

            // Setup row for Accelerometer y-axis
            dataGridLiveSensorInfo.Rows.Add();
            dataGridLiveSensorInfo.Rows[1].HeaderCell.Value = "Acc Y-axis";
            dataGridLiveSensorInfo.Rows[1].HeaderCell.Style.ForeColor = Color.LimeGreen;
            dataGridLiveSensorInfo.Rows[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridLiveSensorInfo.Rows[1].Cells["Range"].Value = liveDevice.DeviceCaps.AccelRange;
            dataGridLiveSensorInfo.Rows[1].Cells["Resolution"].Value = liveDevice.DeviceCaps.AccelResolution;
            dataGridLiveSensorInfo.Rows[1].Cells["Units"].Value = liveDevice.DeviceCaps.AccelUnits;

            // Setup row for Accelerometer z-axis
            dataGridLiveSensorInfo.Rows.Add();
            dataGridLiveSensorInfo.Rows[2].HeaderCell.Value = "Acc Z-axis";
            dataGridLiveSensorInfo.Rows[2].HeaderCell.Style.ForeColor = Color.DeepSkyBlue;
            dataGridLiveSensorInfo.Rows[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridLiveSensorInfo.Rows[2].Cells["Range"].Value = liveDevice.DeviceCaps.AccelRange;
            dataGridLiveSensorInfo.Rows[2].Cells["Resolution"].Value = liveDevice.DeviceCaps.AccelResolution;
            dataGridLiveSensorInfo.Rows[2].Cells["Units"].Value = liveDevice.DeviceCaps.AccelUnits;

            // Setup row for Light Meter
            dataGridLiveSensorInfo.Rows.Add();
            if (liveDevice.DeviceCaps.IsLightSensorPresent)
            {
                dataGridLiveSensorInfo.Rows[3].HeaderCell.Value = "Light Meter";
                dataGridLiveSensorInfo.Rows[3].HeaderCell.Style.ForeColor = Color.DeepPink;
                dataGridLiveSensorInfo.Rows[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridLiveSensorInfo.Rows[3].Cells["Range"].Value = liveDevice.DeviceCaps.LightmeterRange;
                dataGridLiveSensorInfo.Rows[3].Cells["Resolution"].Value = liveDevice.DeviceCaps.LightmeterResolution;
                dataGridLiveSensorInfo.Rows[3].Cells["Units"].Value = liveDevice.DeviceCaps.LightmeterUnits;
            }

            // Setup row for Button Status
            dataGridLiveSensorInfo.Rows.Add();
            if (liveDevice.DeviceCaps.IsButtonPresent)
            {
                dataGridLiveSensorInfo.Rows[4].HeaderCell.Value = "Button Status";
                dataGridLiveSensorInfo.Rows[4].HeaderCell.Style.ForeColor = Color.Goldenrod;
                dataGridLiveSensorInfo.Rows[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridLiveSensorInfo.Rows[4].Cells["Range"].Value = "1 or 0";
            }

            // Setup row for Temperature
            dataGridLiveSensorInfo.Rows.Add();
            if (liveDevice.DeviceCaps.IsTempSensorPresent)
            {
                dataGridLiveSensorInfo.Rows[5].HeaderCell.Value = "Temperature";
                dataGridLiveSensorInfo.Rows[5].HeaderCell.Style.ForeColor = Color.MediumOrchid;
                dataGridLiveSensorInfo.Rows[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridLiveSensorInfo.Rows[5].Cells["Range"].Value = liveDevice.DeviceCaps.TemperatureRange;
                dataGridLiveSensorInfo.Rows[5].Cells["Resolution"].Value = liveDevice.DeviceCaps.TemperatureResolution;
                dataGridLiveSensorInfo.Rows[5].Cells["Units"].Value = liveDevice.DeviceCaps.TemperatureUnits;
            }

            // Set fonts to bold
            dataGridLiveSensorInfo.Rows[0].DefaultCellStyle.Font = new Font(dataGridLiveSensorInfo.Font, FontStyle.Bold);
            dataGridLiveSensorInfo.Rows[0].HeaderCell.Style.Font = new Font(dataGridLiveSensorInfo.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Update the grid view containing live sensor information
        /// </summary>
        /// <param name="point">(GeneaDataPoint) details of the data point</param>
        private void UpdateSensorGrid (GeneLib.GeneaDataPoint point)
        {
            // Update the current output live sensor information values
            dataGridLiveSensorInfo.Rows[0].Cells["CurrentOutput"].Value = point.XAccel.ToString ("F4");
            dataGridLiveSensorInfo.Rows[1].Cells["CurrentOutput"].Value = point.YAccel.ToString ("F4");
            dataGridLiveSensorInfo.Rows[2].Cells["CurrentOutput"].Value = point.ZAccel.ToString ("F4");
            dataGridLiveSensorInfo.Rows[3].Cells["CurrentOutput"].Value = point.LightMeter.ToString ("F0");
            // This is shown as 1 or 0 to match the Range text given to the button row.
            dataGridLiveSensorInfo.Rows[4].Cells["CurrentOutput"].Value = point.ButtonStatus ? "1" : "0";
            dataGridLiveSensorInfo.Rows[5].Cells["CurrentOutput"].Value = liveTemperature.ToString ("F1");
        }

        /// <summary>
        /// Initialise the data trace graph containing sensor points
        /// </summary>
        private void SetupSensorGraph()
        {
            // Clear previous data
            graphLiveDataTrace.Series.Clear();
            // The designer's chart area is removed and rebuilt under the same name,
            // TRACE_CHART_AREA, which UpdateSensorGraph uses to look it up.
            graphLiveDataTrace.ChartAreas.Clear();

            // Reset number of trace points
            numTracePoints = 0;

            // Add chart area  for trace data
            System.Windows.Forms.DataVisualization.Charting.ChartArea graphArea = graphLiveDataTrace.ChartAreas.Add(TRACE_CHART_AREA);
            graphArea.AxisX.Minimum = 0;
            graphArea.AxisX.Maximum = MAX_NO_TRACE_POINTS;
            graphArea.AxisX.Title = "Time Stamp";
            graphArea.AxisX.LabelStyle.Enabled = false;
            graphArea.AxisX.TitleForeColor = Color.White;

            // The Y axis is fixed to 0..1, so every series must be scaled into that band before it
            // is plotted.
            graphArea.AxisY.Minimum = 0;
            graphArea.AxisY.Maximum = 1;
            graphArea.AxisY.MajorTickMark.Enabled = false;
            graphArea.AxisY.MinorTickMark.Enabled = false;
            graphArea.AxisY.LabelStyle.Enabled = false;

            // With no device, the chart area is kept but no series are added. UpdateSensorGraph
            // looks series up by name, so it depends on a device having been set.
            if (liveDevice == null)
            {
                return;
            }

            // Add data series for accelerometer x-axis
            System.Windows.Forms.DataVisualization.Charting.Series seriesX = graphLiveDataTrace.Series.Add(TRACE_SERIES_X);
            seriesX.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesX.BorderWidth = 1;
            seriesX.Color = Color.Crimson;
            seriesX.Enabled = true;

            // Add data series for accelerometer y-axis
            System.Windows.Forms.DataVisualization.Charting.Series seriesY = graphLiveDataTrace.Series.Add(TRACE_SERIES_Y);
            seriesY.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesY.BorderWidth = 1;
            seriesY.Color = Color.LimeGreen;
            seriesY.Enabled = true;

            // Add data series for accelerometer z-axis
            System.Windows.Forms.DataVisualization.Charting.Series seriesZ = graphLiveDataTrace.Series.Add(TRACE_SERIES_Z);
            seriesZ.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesZ.BorderWidth = 1;
            seriesZ.Color = Color.DeepSkyBlue;
            seriesZ.Enabled = true;

            // Add data series for light meter, shown if present
            System.Windows.Forms.DataVisualization.Charting.Series seriesLightMeter = graphLiveDataTrace.Series.Add(TRACE_SERIES_LIGHTMETER);
            seriesLightMeter.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesLightMeter.BorderWidth = 1;
            seriesLightMeter.Color = Color.DeepPink;
            // The series is still created when the sensor is absent and keeps receiving points, so
            // all six counts stay equal; it is only hidden.
            seriesLightMeter.Enabled = liveDevice.DeviceCaps.IsLightSensorPresent;

            // Add data series for button status, shown if present
            System.Windows.Forms.DataVisualization.Charting.Series seriesButtonStatus = graphLiveDataTrace.Series.Add(TRACE_SERIES_BUTTON);
            seriesButtonStatus.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesButtonStatus.BorderWidth = 1;
            seriesButtonStatus.Color = Color.Goldenrod;
            seriesButtonStatus.Enabled = liveDevice.DeviceCaps.IsButtonPresent;

            // Add data series for temperature, shown if present
            System.Windows.Forms.DataVisualization.Charting.Series seriesTemperature = graphLiveDataTrace.Series.Add(TRACE_SERIES_TEMPERATURE);
            seriesTemperature.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesTemperature.BorderWidth = 1;
            seriesTemperature.Color = Color.MediumOrchid;
            seriesTemperature.Enabled = liveDevice.DeviceCaps.IsTempSensorPresent;
        }

        /// <summary>
        /// Update the data trace graph containing sensor activity
        /// </summary>
        /// <param name="point">details of the current data point</param>
        private void UpdateSensorGraph (GeneLib.GeneaDataPoint point)
        {
            // Normalise the scales for each point
            double normXPoint = GeneLib.GeneaCalibrator.NormaliseAxis (point.XAccel, liveDevice.AccelerometerRange);
            double normYPoint = GeneLib.GeneaCalibrator.NormaliseAxis (point.YAccel, liveDevice.AccelerometerRange);
            double normZPoint = GeneLib.GeneaCalibrator.NormaliseAxis (point.ZAccel, liveDevice.AccelerometerRange);
            // Light is scaled against 5000 so it fits the 0..1 axis; for example 2500 becomes 0.5.
            // Readings above 5000 plot above the top of the axis.
            double normLightMeterPoint = point.LightMeter / 5000d;
            // The button trace is drawn as a step in the upper part of the chart rather than at 0
            // and 1: released gives (0*2+5)/8 = 0.625 and pressed gives (1*2+5)/8 = 0.875, both
            // inside the fixed 0..1 Y axis.
            double normButtonStatus = (point.ButtonStatus ? 1.0 : 0.0) * 2.0 + 5.0;
            normButtonStatus /= 8;
            // Temperature is scaled against 70 for the same axis, so 35 becomes 0.5. It uses the
            // last value from a page header, so every point in a page repeats it, and it stays 0
            // until the first page arrives.
            double normTemperature = liveTemperature / 70f;

            // Add points to their respective graphs
            graphLiveDataTrace.Series[TRACE_SERIES_X].Points.AddXY (numTracePoints, normXPoint);
            graphLiveDataTrace.Series[TRACE_SERIES_Y].Points.AddXY (numTracePoints, normYPoint);
            graphLiveDataTrace.Series[TRACE_SERIES_Z].Points.AddXY (numTracePoints, normZPoint);
            graphLiveDataTrace.Series[TRACE_SERIES_LIGHTMETER].Points.AddXY (numTracePoints, normLightMeterPoint);
            graphLiveDataTrace.Series[TRACE_SERIES_BUTTON].Points.AddXY (numTracePoints, normButtonStatus);
            graphLiveDataTrace.Series[TRACE_SERIES_TEMPERATURE].Points.AddXY (numTracePoints, normTemperature);
            // The counter is incremented after the adds, so X values start at 0. It is never
            // capped and only goes back to 0 in SetupSensorGraph.
            numTracePoints++;

            // Remove data points if over number I want to show
            if (graphLiveDataTrace.Series[TRACE_SERIES_X].Points.Count > MAX_NO_TRACE_POINTS)
            {
                graphLiveDataTrace.Series[TRACE_SERIES_X].Points.RemoveAt (0);
                graphLiveDataTrace.Series[TRACE_SERIES_Y].Points.RemoveAt (0);
                graphLiveDataTrace.Series[TRACE_SERIES_Z].Points.RemoveAt (0);
                graphLiveDataTrace.Series[TRACE_SERIES_LIGHTMETER].Points.RemoveAt (0);
                graphLiveDataTrace.Series[TRACE_SERIES_BUTTON].Points.RemoveAt (0);
                graphLiveDataTrace.Series[TRACE_SERIES_TEMPERATURE].Points.RemoveAt (0);
            }

            // Update axis to display all data points
            int startOfDataIdx = Math.Max (0, numTracePoints - MAX_NO_TRACE_POINTS);
            graphLiveDataTrace.ChartAreas[TRACE_CHART_AREA].AxisX.Minimum = startOfDataIdx;
            graphLiveDataTrace.ChartAreas[TRACE_CHART_AREA].AxisX.Maximum = Math.Max (MAX_NO_TRACE_POINTS,
                    numTracePoints) - 1;
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose (bool disposing)
        {
            // Events are detached first, before the base control is disposed.
            DoDispose (disposing);

            if (disposing && (components != null))
            {
                components.Dispose ();
            }

            base.Dispose (disposing);
        }
        #endregion
    }
}
