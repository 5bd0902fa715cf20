/*
 * Loads recordings of acceleration on three axes, light, button state and temperature from a
 * line-based BIN dump or a CSV file into a date list and six channel lists. It then plots them on
 * WinForms charts, cuts them to a selection and writes them back out as CSV. Each file loader
 * builds or reads a "date,x,y,z,light,button,temp" row and hands it to ParseCSVFile, which appends
 * the date and every present value, scaled into 0..1. The checked flags pick which channels the
 * subset plot draws and which columns SaveCSVDataSubsetInfo and ConvertBinToCSVinRange fill.
 * Saving relies on a successful PlotDataSubsetGraph beforehand, because only it copies the loaded
 * header into the subset header the savers write first.
 */
using VelmeFen.GeneaLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms.DataVisualization.Charting;

namespace JalsaVio
{
    public class Viewer
    {
        #region Data

        #region Private
        /// <summary>
        /// Header text of the most recently loaded file. GetDataFromCSVFile builds it from the
        /// header rows, each followed by "\n", and GetDataFromBINFile takes it from the text
        /// PrepareCSVHeader collects. Both loaders set it to null first, so a load that fails early
        /// leaves it null or partly built.
        /// </summary>
        private string m_CompleteDataFileHeader;
        /// <summary>
        /// Copy of m_CompleteDataFileHeader, taken only after PlotDataSubsetGraph has added every
        /// point. SaveCSVDataSubsetInfo, ConvertBinToCSVinRange and SaveDataSubset write it as the
        /// first text of their output files.
        /// </summary>
        private string m_DataSubsetHeader;

        // variables to hold the data parsed from the CSV file
        private List<string> m_DateList = new List<string>();
        /// <summary>
        /// Channel lists filled alongside m_DateList. After a load through ParseCSVFile, entry i of
        /// each non-empty list belongs to m_DateList[i] and holds a value scaled into 0..1. A
        /// channel whose CSV field is empty gets no entry, so its list can stay empty while the
        /// others fill. The plot and check code treats an empty list as an absent channel and a
        /// non-empty list of another length as corrupted data.
        /// </summary>
        private List<double> m_AccXYValue = new List<double>();
        private List<double> m_AccYYValue = new List<double>();
        private List<double> m_AccZYValue = new List<double>();
        /// <summary>
        /// Light values are stored as the raw reading divided by 5000 and clamped, so a reading of
        /// 2500 becomes 0.5 and anything from 5000 up becomes 1.
        /// </summary>
        private List<double> m_LightMeterYValue = new List<double>();
        /// <summary>
        /// Button values are stored as ((raw * 2) + 5) / 8, so a raw 0 becomes 0.625 and a raw 1
        /// becomes 0.875. SaveDataSubset reverses this with ((v * 8) - 5) / 2.
        /// </summary>
        private List<double> m_ButtonStatusYValue = new List<double>();
        /// <summary>
        /// Temperature values are stored as the raw value divided by 70 and clamped to 0..1, so 21
        /// becomes 0.3. SaveDataSubset multiplies by 70 to get the reading back.
        /// </summary>
        private List<double> m_TempYValue = new List<double>();

        //variable to save whether the corresponding lines are selected
        private bool m_AccXChecked = false;
        /// <summary>
        /// These flags are read only when the subset chart is drawn, when CSV rows are written and
        /// in splitData. ParseCSVFile fills every channel present in the data whatever their state,
        /// and ClearAllInfo sets all six back to false.
        /// </summary>
        private bool m_AccYChecked = false;
        private bool m_AccZChecked = false;
        private bool m_LightMeterChecked = false;
        private bool m_ButtonStatusChecked = false;
        private bool m_TempChecked = false;

        // instance variable to get device information for calculation 
        DeviceData m_ObjdeviceData = new DeviceData();
        #endregion Private

        #region Public

        //This is decleared public so that it can be accessed any where else
        public List<string> DateList
        {
            // The getter hands out the list object itself, so a caller holding it sees every later
            // Clear and Add made by the load methods. The setter replaces the list that every
            // method in this class reads and fills.
            get { return m_DateList; }
            set { m_DateList = value; }
        }

        public List<double> AccXYValue
        {
            get { return m_AccXYValue; }
            set { m_AccXYValue = value; }
        }

        public List<double> AccYYValue
        {
            get { return m_AccYYValue; }
            set { m_AccYYValue = value; }
        }

        public List<double> AccZYValue
        {
            get { return m_AccZYValue; }
            set { m_AccZYValue = value; }
        }

        public List<double> LightMeterYValue
        {
            get { return m_LightMeterYValue; }
            set { m_LightMeterYValue = value; }
        }

        public List<double> ButtonStatusYValue
        {
            get { return m_ButtonStatusYValue; }
            set { m_ButtonStatusYValue = value; }
        }

        public List<double> TempYValue
        {
            get { return m_TempYValue; }
            set { m_TempYValue = value; }
        }

        /// <summary>
        /// Setting a flag does not touch data already loaded. It changes what the next subset plot
        /// draws and which columns the next flag-driven save fills.
        /// </summary>
        public bool AccXChecked
        {
            get { return m_AccXChecked; }
            set { m_AccXChecked = value; }
        }

        public bool AccYChecked
        {
            get { return m_AccYChecked; }
            set { m_AccYChecked = value; }
        }

        public bool AccZChecked
        {
            get { return m_AccZChecked; }
            set { m_AccZChecked = value; }
        }

        public bool LightMeterChecked
        {
            get { return m_LightMeterChecked; }
            set { m_LightMeterChecked = value; }
        }

        public bool ButtonStatusChecked
        {
            get { return m_ButtonStatusChecked; }
            set { m_ButtonStatusChecked = value; }
        }

        public bool TempChecked
        {
            get { return m_TempChecked; }
            set { m_TempChecked = value; }
        }

        #endregion Public

        #endregion Data

        #region Dump Download

        // Following methods are added / modified to generate data dump compatible with both CSV and Binary file
        // The resulted dump contains header files that were generated with the device
        #region Constant

        // Added to read device status BIN
        private const String BIN_DEVICE_STATUS = "Device Status";
        /// <summary>
        /// A "Device Status" line counts as recovered only if splitting it on ':' gives exactly two
        /// parts and the second equals this text exactly. A space after the colon therefore
        /// prevents a match.
        /// </summary>
        private const String BIN_STATUS_RECOVERED = "Recovered";

        // No of epoch for all data points to load all data at once in the data dump analysis
        // Any dump with lower than below criteria will be loaded entirely instead of going in the loop
        private const int m_NoOfPagesForAllDataPoints = 166;

        // Number of pages to skip for loading data per page in the data dump analysis
        private const int m_NoOfPagesForDataPerPage = 500 * 100;

        // 25 Min  to show average values
        private const int m_NoofPagesForDataPer5Page = 500 * 500;

        // No of points on each page of the GA3 CSV data
        private const int m_NoOfPointsPerPage = 300;

        // Max number of pages that add together on first iteration per one data point
        private const int m_MaxPagesPerDataPoint = 5;

        // Rows for a valid CSV header
        private const int m_ApplicationNameFieldRowNo = 5;
        /// <summary>
        /// A data row must split on ',' into this many fields plus one: the date followed by X, Y,
        /// Z, light, button and temperature.
        /// </summary>
        private const int m_RecordedDataRows = 6;

        // Epoch period in seconds
        private const int m_EpochPeriod = 15;
        #endregion Constant

        // Plot the graph within a given date range
        public eReturn GetDataForSelectedPortion(Chart dataAnalysisChart, double selectionStartPoint, double selectionEndPoint)
        {
            // Exports the chart's series into a DataSet and copies a range of rows back into the
            // lists. The selection points are treated as 1-based row positions, and the range is
            // inclusive at both ends. A start of 12 and an end of 4 become min 4 and max 12, so
            // rows 4 to 12, nine points, are copied. Equal start and end leave both bounds at 0
            // and produce NODATAPOINTFOUND.
            eReturn returnValue = eReturn.FAILURE;
            bool isDataPointAvailable = false;
            double minSelectedPoint = 0;
            double maxSelectedPoint = 0;
            // The tables are named after the series. For every row, the code reads column 0 as the
            // date and column 1 as the plotted value.
            DataSet dataSetToExport = dataAnalysisChart.DataManipulator.ExportSeriesValues();
            // The two points may arrive in either order; the smaller one becomes the lower bound.
            if (selectionStartPoint < selectionEndPoint)
            {
                minSelectedPoint = selectionStartPoint;
                maxSelectedPoint = selectionEndPoint;
            }
            else if (selectionStartPoint > selectionEndPoint)
            {
                minSelectedPoint = selectionEndPoint;
                maxSelectedPoint = selectionStartPoint;
            }
            // Two non-zero bounds count as a usable range; the only check against the row count is
            // the one below.
            if ((minSelectedPoint != 0) && (maxSelectedPoint != 0))
            {
                isDataPointAvailable = true;
            }
            else if ((minSelectedPoint == 0) && (maxSelectedPoint != 0) && (maxSelectedPoint != 1))
            {
                // A selection that starts at 0 is moved to start at row 1. A selection from 0 to 1
                // is left unmarked and so returns NODATAPOINTFOUND.
                minSelectedPoint = 1;
                isDataPointAvailable = true;
            }
            // With 100 rows, a min of 100 and a max of 101 is treated as no data.
            if (maxSelectedPoint == dataSetToExport.Tables[0].Rows.Count + 1 && minSelectedPoint == dataSetToExport.Tables[0].Rows.Count)
            {
                isDataPointAvailable = false;
            }
            if (isDataPointAvailable == true)
            {
                int dataValueRowCounter = 1;
                // used to clear list again for average value can calculate correctly
                m_AccXYValue.Clear();
                m_AccYYValue.Clear();
                m_AccZYValue.Clear();
                m_LightMeterYValue.Clear();
                m_ButtonStatusYValue.Clear();
                m_TempYValue.Clear();
                // m_DateList is refilled only from table 0. A channel with no series on the chart
                // therefore ends with an empty list while m_DateList holds the selected dates.
                m_DateList.Clear();
                // tableRowCounter is a table index. Each table is matched by name, and tables with
                // other names are ignored. Only table 0 adds dates, whichever of the six channels
                // it is, so m_DateList is filled once rather than once per series.
                for (int tableRowCounter = 0; tableRowCounter < dataSetToExport.Tables.Count; tableRowCounter++)
                {
                    String tableName = dataSetToExport.Tables[tableRowCounter].TableName;
                    switch (tableName)
                    {
                        case "AccX":
                            dataValueRowCounter = 1;
                            foreach (DataRow dataRow in dataSetToExport.Tables[tableRowCounter].Rows)
                            {
                                // Rows whose counter lies between the bounds are kept, so
                                // fractional bounds such as 3.4 to 7.8 take rows 4 to 7. Rows past
                                // the range are still walked through without being added.
                                if (dataValueRowCounter >= minSelectedPoint && dataValueRowCounter <= maxSelectedPoint)
                                {
                                    if (tableRowCounter == 0)
                                    {
                                        m_DateList.Add(Convert.ToString(dataRow.ItemArray[0]));
                                    }
                                    // The value is copied as plotted, already scaled into 0..1, so
                                    // no scaling is applied again.
                                    m_AccXYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                                }
                                else if (dataValueRowCounter == maxSelectedPoint)
                                {
                                    break;
                                }
                                dataValueRowCounter++;
                            }
                            break;
                        case "AccY":
                            dataValueRowCounter = 1;
                            foreach (DataRow dataRow in dataSetToExport.Tables[tableRowCounter].Rows)
                            {
                                if (dataValueRowCounter >= minSelectedPoint && dataValueRowCounter <= maxSelectedPoint)
                                {
                                    if (tableRowCounter == 0)
                                    {
                                        DateList.Add(Convert.ToString(dataRow.ItemArray[0]));
                                    }
                                    m_AccYYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                                }
                                else if (dataValueRowCounter == maxSelectedPoint)
                                {
                                    break;
                                }
                                dataValueRowCounter++;
                            }
                            break;
                        case "AccZ":
                            dataValueRowCounter = 1;
                            foreach (DataRow dataRow in dataSetToExport.Tables[tableRowCounter].Rows)
                            {
                                if (dataValueRowCounter >= minSelectedPoint && dataValueRowCounter <= maxSelectedPoint)
                                {
                                    if (tableRowCounter == 0)
                                    {
                                        DateList.Add(Convert.ToString(dataRow.ItemArray[0]));
                                    }
                                    m_AccZYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                                }
                                else if (dataValueRowCounter == maxSelectedPoint)
                                {
                                    break;
                                }
                                dataValueRowCounter++;
                            }
                            break;
                        case "LightMeter":
                            dataValueRowCounter = 1;
                            foreach (DataRow dataRow in dataSetToExport.Tables[tableRowCounter].Rows)
                            {
                                if (dataValueRowCounter >= minSelectedPoint && dataValueRowCounter <= maxSelectedPoint)
                                {
                                    if (tableRowCounter == 0)
                                    {
                                        DateList.Add(Convert.ToString(dataRow.ItemArray[0]));
                                    }
                                    m_LightMeterYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                                }
                                else if (dataValueRowCounter == maxSelectedPoint)
                                {
                                    break;
                                }
                                dataValueRowCounter++;
                            }
                            break;
                        case "ButtonStatus":
                            dataValueRowCounter = 1;
                            foreach (DataRow dataRow in dataSetToExport.Tables[tableRowCounter].Rows)
                            {
                                if (dataValueRowCounter >= minSelectedPoint && dataValueRowCounter <= maxSelectedPoint)
                                {
                                    if (tableRowCounter == 0)
                                    {
                                        DateList.Add(Convert.ToString(dataRow.ItemArray[0]));
                                    }
                                    m_ButtonStatusYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                                }
                                else if (dataValueRowCounter == maxSelectedPoint)
                                {
                                    break;
                                }
                                dataValueRowCounter++;
                            }
                            break;
                        case "Temp":
                            dataValueRowCounter = 1;
                            foreach (DataRow dataRow in dataSetToExport.Tables[tableRowCounter].Rows)
                            {
                                if (dataValueRowCounter >= minSelectedPoint && dataValueRowCounter <= maxSelectedPoint)
                                {
                                    if (tableRowCounter == 0)
                                    {
                                        DateList.Add(Convert.ToString(dataRow.ItemArray[0]));
                                    }
                                    m_TempYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                                }
                                else if (dataValueRowCounter == maxSelectedPoint)
                                {
                                    break;
                                }
                                dataValueRowCounter++;
                            }
                            break;
                    }
                }

                // SUCCESS is returned even if no table name matched, which leaves every list
                // empty.
                returnValue = eReturn.SUCCESS;
            }
            else
            {
                returnValue = eReturn.NODATAPOINTFOUND;
            }
            return returnValue;
        }

        public eReturn GetStartAndEndDateFromGraph(Chart dataAnalysisChart, double selectionStartPoint, double selectionEndPoint, ref string strStartEndDate_o)
        {
            // Uses the same selection rules as GetDataForSelectedPortion but reads only the dates
            // of table 0 and leaves the lists alone. It writes "first#last" into
            // strStartEndDate_o: with rows 3 to 5 selected, the result is the date of row 3, a
            // '#', then the date of row 5.
            bool isDataPointAvailable = false;
            double minSelectedPoint = 0;
            double maxSelectedPoint = 0;
            DataSet dataSetToExport = dataAnalysisChart.DataManipulator.ExportSeriesValues();
            if (selectionStartPoint < selectionEndPoint)
            {
                minSelectedPoint = selectionStartPoint;
                maxSelectedPoint = selectionEndPoint;
            }
            else if (selectionStartPoint > selectionEndPoint)
            {
                minSelectedPoint = selectionEndPoint;
                maxSelectedPoint = selectionStartPoint;
            }
            if ((minSelectedPoint != 0) && (maxSelectedPoint != 0))
            {
                isDataPointAvailable = true;
            }
            else if ((minSelectedPoint == 0) && (maxSelectedPoint != 0) && (maxSelectedPoint != 1))
            {
                minSelectedPoint = 1;
                isDataPointAvailable = true;
            }
            if (maxSelectedPoint == dataSetToExport.Tables[0].Rows.Count + 1 && minSelectedPoint == dataSetToExport.Tables[0].Rows.Count)
            {
                isDataPointAvailable = false;
            }
            if (isDataPointAvailable == true)
            {
                int dataValueRowCounter = 1;
                String strEndDate = "";
                // With no tables at all there is no date to report.
                if (dataSetToExport.Tables.Count > 0)
                {
                    dataValueRowCounter = 1;
                    // True until the first row inside the range has been seen. That row gives the
                    // start date, and every later row in range overwrites strEndDate, so the last
                    // one wins.
                    bool bFirstDateAdded = true;
                    foreach (DataRow dataRow in dataSetToExport.Tables[0].Rows)
                    {
                        if (dataValueRowCounter >= minSelectedPoint && dataValueRowCounter <= maxSelectedPoint)
                        {
                            if (bFirstDateAdded)
                            {
                                // The caller's string is overwritten here, before it is known
                                // whether an end date exists.
                                strStartEndDate_o = Convert.ToString(dataRow.ItemArray[0]);
                                bFirstDateAdded = false;
                            }
                            else
                                strEndDate = Convert.ToString(dataRow.ItemArray[0]);
                        }
                        else if (dataValueRowCounter == maxSelectedPoint)
                        {
                            break;
                        }
                        dataValueRowCounter++;
                    }
                    // A range covering a single row gives no end date, so NODATAPOINTFOUND is
                    // returned even though strStartEndDate_o already holds that row's date.
                    if ("" == strEndDate)
                    {
                        return eReturn.NODATAPOINTFOUND;
                    }
                    // The '#' joins the two dates so the caller can split them apart again.
                    strStartEndDate_o += "#" + strEndDate;
                }
                else
                {
                    return eReturn.NODATAPOINTFOUND;
                }
            }
            else
            {
                return eReturn.NODATAPOINTFOUND;
            }
            return eReturn.SUCCESS;
        }

        // Override the method for charting that loads the graph with saved data; doesn't check the checkbox
        public eReturn PlotDataSubsetGraph(Chart dataSubsetChart)
        {
            // Redraws the subset chart from the current lists, adding one line series in a fixed
            // colour for each checked flag. The flags, not the list counts, decide which series
            // exist. A checked channel whose list is shorter than m_DateList therefore raises an
            // index exception while points are added, which is returned as DATABINDEXCEPTION. On
            // success the loaded file header is copied into m_DataSubsetHeader for the save
            // methods.
            eReturn returnValue = eReturn.FAILURE;
            if (m_DateList.Count != 0)
            {
                // Series are cleared first so that points from an earlier plot do not remain and
                // no series name is added twice.
                dataSubsetChart.Series.Clear();
                String graphname = null;

                if (m_AccXChecked == true)
                {
                    graphname = "AccX";
                    dataSubsetChart.Series.Add(graphname);
                    dataSubsetChart.Series[graphname].ChartType = SeriesChartType.Line;
                    dataSubsetChart.Series[graphname].BorderWidth = 1;
                    dataSubsetChart.Series[graphname].Color = Color.Crimson;
                    dataSubsetChart.Series[graphname].Enabled = true;
                }
                if (m_AccYChecked == true)
                {
                    graphname = "AccY";
                    dataSubsetChart.Series.Add(graphname);
                    dataSubsetChart.Series[graphname].ChartType = SeriesChartType.Line;
                    dataSubsetChart.Series[graphname].BorderWidth = 1;
                    dataSubsetChart.Series[graphname].Color = Color.LimeGreen;
                    dataSubsetChart.Series[graphname].Enabled = true;
                }
                if (m_AccZChecked == true)
                {
                    graphname = "AccZ";
                    dataSubsetChart.Series.Add(graphname);
                    dataSubsetChart.Series[graphname].ChartType = SeriesChartType.Line;
                    dataSubsetChart.Series[graphname].BorderWidth = 1;
                    dataSubsetChart.Series[graphname].Color = Color.DeepSkyBlue;
                    dataSubsetChart.Series[graphname].Enabled = true;
                }

                if (m_LightMeterChecked == true)
                {
                    graphname = "LightMeter";
                    dataSubsetChart.Series.Add(graphname);
                    dataSubsetChart.Series[graphname].ChartType = SeriesChartType.Line;
                    dataSubsetChart.Series[graphname].BorderWidth = 1;
                    dataSubsetChart.Series[graphname].Color = Color.DeepPink;
                    dataSubsetChart.Series[graphname].Enabled = true;
                }

                if (m_ButtonStatusChecked == true)
                {
                    graphname = "ButtonStatus";
                    dataSubsetChart.Series.Add(graphname);
                    dataSubsetChart.Series[graphname].ChartType = SeriesChartType.Line;
                    dataSubsetChart.Series[graphname].BorderWidth = 1;
                    dataSubsetChart.Series[graphname].Color = Color.Goldenrod;
                    dataSubsetChart.Series[graphname].Enabled = true;
                }

                if (m_TempChecked == true)
                {
                    graphname = "Temp";
                    dataSubsetChart.Series.Add(graphname);
                    dataSubsetChart.Series[graphname].ChartType = SeriesChartType.Line;
                    dataSubsetChart.Series[graphname].BorderWidth = 1;
                    dataSubsetChart.Series[graphname].Color = Color.MediumOrchid;
                    dataSubsetChart.Series[graphname].Enabled = true;
                }
                // The chart area must be named "DataSubsetChartArea". Hiding the X margin lets the
                // first and last points sit on the ends of the axis.
                dataSubsetChart.ChartAreas["DataSubsetChartArea"].AxisX.IsMarginVisible = false;
                dataSubsetChart.ChartAreas["DataSubsetChartArea"].BorderDashStyle = ChartDashStyle.Solid;
                try
                {
                    // Every series gets one point per date, with the date string as X. The range
                    // and save methods later read column 0 of the exported tables as a date in
                    // this same form.
                    for (int dateRunner = 0; dateRunner < m_DateList.Count; dateRunner++)
                    {
                        if (m_AccXChecked == true)
                            dataSubsetChart.Series["AccX"].Points.AddXY(m_DateList[dateRunner], m_AccXYValue[dateRunner]);
                        if (m_AccYChecked == true)
                            dataSubsetChart.Series["AccY"].Points.AddXY(m_DateList[dateRunner], m_AccYYValue[dateRunner]);
                        if (m_AccZChecked == true)
                            dataSubsetChart.Series["AccZ"].Points.AddXY(m_DateList[dateRunner], m_AccZYValue[dateRunner]);
                        if (m_LightMeterChecked == true)
                            dataSubsetChart.Series["LightMeter"].Points.AddXY(m_DateList[dateRunner], m_LightMeterYValue[dateRunner]);
                        if (m_ButtonStatusChecked == true)
                            dataSubsetChart.Series["ButtonStatus"].Points.AddXY(m_DateList[dateRunner], m_ButtonStatusYValue[dateRunner]);
                        if (m_TempChecked == true)
                            dataSubsetChart.Series["Temp"].Points.AddXY(m_DateList[dateRunner], m_TempYValue[dateRunner]);
                    }
                    // The header is copied only after all points were added, so a failed plot
                    // keeps the previous subset header.
                    m_DataSubsetHeader = null;
                    m_DataSubsetHeader = m_CompleteDataFileHeader;
                    returnValue = eReturn.SUCCESS;
                }
                catch (Exception)
                {
                    returnValue = eReturn.DATABINDEXCEPTION;
                }
            }
            else
            {
                // An empty date list means nothing has been loaded.
                returnValue = eReturn.INVALID_CSV_FILE;
            }
            return returnValue;
        }

        // Method for charting that loads the graph with saved data; Throws an error for inconsistent data in the file.
        public eReturn PlotDataAnalysisGraph(Chart dataAnalysisChart)
        {
            // Redraws the analysis chart, adding a series for each channel whose list is
            // non-empty, in the same colours as the subset chart. A non-empty list whose length
            // differs from m_DateList marks the result CORRUPTED_CSV_FILE. Every series already
            // added is then removed. For example, with 900 dates, 900 X values and 899 Y values,
            // the AccX series is added, AccY is rejected and the chart ends up empty.
            eReturn returnValue = eReturn.FAILURE;
            if (m_DateList.Count != 0)
            {
                dataAnalysisChart.Series.Clear();
                String graphname = null;

                if (m_AccXYValue.Count != 0)
                {
                    if (m_AccXYValue.Count == m_DateList.Count)
                    {
                        graphname = "AccX";
                        dataAnalysisChart.Series.Add(graphname);
                        dataAnalysisChart.Series[graphname].ChartType = SeriesChartType.Line;
                        dataAnalysisChart.Series[graphname].BorderWidth = 1;
                        dataAnalysisChart.Series[graphname].Color = Color.Crimson;
                        dataAnalysisChart.Series[graphname].Enabled = true;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                if (m_AccYYValue.Count != 0)
                {
                    if (m_AccYYValue.Count == m_DateList.Count)
                    {
                        graphname = "AccY";
                        dataAnalysisChart.Series.Add(graphname);
                        dataAnalysisChart.Series[graphname].ChartType = SeriesChartType.Line;
                        dataAnalysisChart.Series[graphname].BorderWidth = 1;
                        dataAnalysisChart.Series[graphname].Color = Color.LimeGreen;
                        dataAnalysisChart.Series[graphname].Enabled = true;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                if (m_AccZYValue.Count != 0)
                {
                    if (m_AccZYValue.Count == m_DateList.Count)
                    {
                        graphname = "AccZ";
                        dataAnalysisChart.Series.Add(graphname);
                        dataAnalysisChart.Series[graphname].ChartType = SeriesChartType.Line;
                        dataAnalysisChart.Series[graphname].BorderWidth = 1;
                        dataAnalysisChart.Series[graphname].Color = Color.DeepSkyBlue;
                        dataAnalysisChart.Series[graphname].Enabled = true;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                if (m_LightMeterYValue.Count != 0)
                {
                    if (m_LightMeterYValue.Count == m_DateList.Count)
                    {
                        graphname = "LightMeter";
                        dataAnalysisChart.Series.Add(graphname);
                        dataAnalysisChart.Series[graphname].ChartType = SeriesChartType.Line;
                        dataAnalysisChart.Series[graphname].BorderWidth = 1;
                        dataAnalysisChart.Series[graphname].Color = Color.DeepPink;
                        dataAnalysisChart.Series[graphname].Enabled = true;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                if (m_ButtonStatusYValue.Count != 0)
                {
                    if (m_ButtonStatusYValue.Count == m_DateList.Count)
                    {
                        graphname = "ButtonStatus";
                        dataAnalysisChart.Series.Add(graphname);
                        dataAnalysisChart.Series[graphname].ChartType = SeriesChartType.Line;
                        dataAnalysisChart.Series[graphname].BorderWidth = 1;
                        dataAnalysisChart.Series[graphname].Color = Color.Goldenrod;
                        dataAnalysisChart.Series[graphname].Enabled = true;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                if (m_TempYValue.Count != 0)
                {
                    if (m_TempYValue.Count == m_DateList.Count)
                    {
                        graphname = "Temp";
                        dataAnalysisChart.Series.Add(graphname);
                        dataAnalysisChart.Series[graphname].ChartType = SeriesChartType.Line;
                        dataAnalysisChart.Series[graphname].BorderWidth = 1;
                        dataAnalysisChart.Series[graphname].Color = Color.MediumOrchid;
                        dataAnalysisChart.Series[graphname].Enabled = true;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                // Points are added only when every non-empty list matched the date count, so no
                // half-built chart is left on screen.
                if (returnValue != eReturn.CORRUPTED_CSV_FILE)
                {
                    // The chart area must be named "m_DataAnalysisChartArea"; the X labels are
                    // fitted automatically to the space.
                    dataAnalysisChart.ChartAreas["m_DataAnalysisChartArea"].AxisX.IsMarginVisible = false;
                    dataAnalysisChart.ChartAreas["m_DataAnalysisChartArea"].AxisX.IsLabelAutoFit = true;
                    try
                    {
                        // chart X axe value
                        for (int dateRunner = 0; dateRunner < m_DateList.Count; dateRunner++)
                        {
                            // The same count test as above chooses the series here, so every
                            // series name used was added earlier.
                            if (m_AccXYValue.Count != 0)
                                dataAnalysisChart.Series["AccX"].Points.AddXY(m_DateList[dateRunner], m_AccXYValue[dateRunner]);
                            if (m_AccYYValue.Count != 0)
                                dataAnalysisChart.Series["AccY"].Points.AddXY(m_DateList[dateRunner], m_AccYYValue[dateRunner]);
                            if (m_AccZYValue.Count != 0)
                                dataAnalysisChart.Series["AccZ"].Points.AddXY(m_DateList[dateRunner], m_AccZYValue[dateRunner]);
                            if (m_LightMeterYValue.Count != 0)
                                dataAnalysisChart.Series["LightMeter"].Points.AddXY(m_DateList[dateRunner], m_LightMeterYValue[dateRunner]);
                            if (m_ButtonStatusYValue.Count != 0)
                                dataAnalysisChart.Series["ButtonStatus"].Points.AddXY(m_DateList[dateRunner], m_ButtonStatusYValue[dateRunner]);
                            if (m_TempYValue.Count != 0)
                                dataAnalysisChart.Series["Temp"].Points.AddXY(m_DateList[dateRunner], m_TempYValue[dateRunner]);
                        }
                        // SUCCESS is set only after the points of every channel were added.
                        returnValue = eReturn.SUCCESS;
                    }
                    catch (Exception)
                    {
                        returnValue = eReturn.DATABINDEXCEPTION;
                    }
                }
                else
                {
                    // The series added before a length mismatch was found are removed here.
                    if (dataAnalysisChart.Series.Count != 0)
                    {
                        dataAnalysisChart.Series.Clear();
                    }
                }
            }
            else
            {
                returnValue = eReturn.INVALID_CSV_FILE;
            }
            return returnValue;
        }

        // Called when the user loads a file to analyse
        // This method uses checkboxes on the asnalysis form to for the corresponding variables
        // The method was commented and changed to be compatible with binary file. Since added functionalities
        // attachmnt with the analysis form as a form helper
        public eReturn GetDataFromBINFile(string binFilePath_i)
        {
            // Opens the BIN file and lets DataConverter.PrepareCSVHeader read the header from the
            // same reader, filling m_ObjdeviceData and the data size. The reader is then handed to
            // ReadAllPageInfo, which continues from where header reading stopped. The lists are
            // cleared only after the header has been read, so a file that fails before that point
            // leaves the previous data untouched. X, Y, Z and the dates must then all be present
            // and of equal length, or CORRUPTED_CSV_FILE is returned.
            eReturn returnValue = eReturn.FAILURE;
            // The header is reset before the file is opened, so even a failed open leaves no stale
            // header.
            m_CompleteDataFileHeader = null;
            StreamReader reader = null;
            // try to open the BIN file for reading
            try
            {
                // Only IOException and its subclasses, such as FileNotFoundException, are caught
                // and reported as FILE_IN_USE. Other exceptions from the constructor reach the
                // caller.
                reader = new StreamReader(binFilePath_i);
                returnValue = eReturn.SUCCESS;
            }
            catch (IOException)
            {
                returnValue = eReturn.FILE_IN_USE;
            }

            // if the file was successfully opened, start processing
            if (returnValue == eReturn.SUCCESS)
            {
                // Reset so that only PrepareCSVHeader's own result can report success from here
                // on.
                returnValue = eReturn.FAILURE;
                DataConverter dataConverter = new DataConverter();
                StringBuilder csvHeaderData = new StringBuilder();
                // Filled by PrepareCSVHeader and used only to work out how many pages to skip.
                long dataSize = 0;
                try
                {
                    //getting header info from the file and storing it in the string builder
                    returnValue = dataConverter.PrepareCSVHeader(reader, m_ObjdeviceData, ref csvHeaderData, ref dataSize);
                }
                catch (IOException)
                {
                    // An IOException while the header is read is reported with the OUT_OF_MEMORY
                    // code.
                    returnValue = eReturn.OUT_OF_MEMORY;
                }

                if (returnValue == eReturn.SUCCESS)
                {
                    // clear the list variables only if all previous operations are successful, so that
                    // loaded data will not get corrupted
                    m_DateList.Clear();
                    m_AccXYValue.Clear();
                    m_AccYYValue.Clear();
                    m_AccZYValue.Clear();
                    m_LightMeterYValue.Clear();
                    m_ButtonStatusYValue.Clear();
                    m_TempYValue.Clear();
                    try
                    {
                        // The header is kept from here on, even if reading the pages fails
                        // afterwards.
                        m_CompleteDataFileHeader = csvHeaderData.ToString();
                        // The data size divided by 700, with integer division, gives the page skip
                        // count. A size of 3500 gives 5, so ReadAllPageInfo takes one sample per
                        // visited page and skips lines between pages. Any size under 700 gives 0,
                        // so every decoded sample of every page is loaded.
                        long pagesSkipCount = dataSize / 700;
                        // load all pages from bin file Analyse
                        returnValue = ReadAllPageInfo(reader, pagesSkipCount);
                        // The reader is closed before each early return; the finally block below
                        // also closes it.
                        if (returnValue != eReturn.SUCCESS)
                        {
                            reader.Close();
                            reader.Dispose();
                            return returnValue;
                        }
                        // This is the checking point whether all necessary data are availabale by the end of reading all the
                        // data in BIN file. Since it does not check if the data are correct
                        if (m_AccXYValue.Count == 0 ||
                            m_AccYYValue.Count == 0 ||
                            m_AccZYValue.Count == 0 ||
                            m_DateList.Count == 0)
                        {
                            // one of the essential data(x,y,z) is unavailable, the file might be corrupted
                            reader.Close();
                            reader.Dispose();
                            return eReturn.CORRUPTED_CSV_FILE;
                        }
                        else if (m_AccXYValue.Count != m_AccYYValue.Count ||
                                m_AccYYValue.Count != m_AccZYValue.Count ||
                                m_AccYYValue.Count != m_DateList.Count)
                        {
                            // essential data(x, y, z) are of different lengths, the file might be corrupted
                            reader.Close();
                            reader.Dispose();
                            return eReturn.CORRUPTED_CSV_FILE;
                        }
                    }
                    catch (Exception)
                    {
                        // Any other exception gives FAILURE, and the lists may then hold whatever
                        // was parsed before it.
                        returnValue = eReturn.FAILURE;
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
            return returnValue;
        }

        // Invoked internally to read all the pages in BIN file to plot data in the graph or written the data in CSV file
        private eReturn ReadAllPageInfo(StreamReader reader_i, long lPageSkipCount_i)
        {
            // Reads the pages that follow the header. For each page it collects the Temperature
            // line, the Page Time (the time of the first sample) and the Measurement Frequency. It
            // then reads the hex line under them, decodes 6-byte samples with
            // DeviceCapabilities.ParseRecordedData and sends each resulting line to ParseCSVFile,
            // which fills the lists. With a non-zero skip count, only the first sample of a page
            // is taken and SkipPageinfo passes over lines before the next page. Any exception,
            // such as a page reached with no Temperature line read yet, ends the read with
            // CORRUPTED_BIN_FILE.
            eReturn status = eReturn.FAILURE;
            try
            {
                // used to skip unnecessary line until we reach our desire
                bool bMatchingTemp = true;
                // Holds the last Temperature line split on ':'. It is not reset between pages, so
                // a page without its own Temperature line reuses the previous page's value.
                String[] sArrayData = null;
                string data = "";

                String strLine = null, strData = null;
                // Milliseconds between samples, worked out from the Measurement Frequency value: a
                // value of 100 gives 1000 / 100 = 10 ms.
                double dFrequency = 0.0;
                // Each pass of the outer loop consumes one line before the page header lines are
                // scanned; the line read here is not examined.
                while ((strLine = reader_i.ReadLine()) != null)
                {
                    data = "";
                    // False after a page was read with a non-zero skip count, so lines are skipped
                    // before the next page header is searched for.
                    if (!bMatchingTemp)
                    {
                        // The result of SkipPageinfo is not checked. If the file ends during
                        // skipping, the next ReadLine returns null and the loops stop.
                        SkipPageinfo(reader_i, lPageSkipCount_i);
                        bMatchingTemp = true;
                    }
                    // If a page has no Page Time line, its samples are stamped with the default
                    // DateTime value.
                    DateTime dtTime = new DateTime(); // create an empty instance
                    while ((strLine = reader_i.ReadLine()) != "Measurement Frequency" &&
                        strLine != null)
                    {
                        // The scan stops on a line that is exactly "Measurement Frequency". A line
                        // that merely contains it, with a value after a ':', is handled by the
                        // branch below, which reads the frequency and breaks out.
                        if (strLine.Contains("Temperature"))
                        {
                            sArrayData = strLine.Split(':');
                        }
                        else if (strLine.Contains("Measurement Frequency"))
                        {
                            String[] sArrayTempData = strLine.Split(':');
                            dFrequency = 1000 / (Convert.ToDouble(sArrayTempData[1], CultureInfo.InvariantCulture));
                            break;
                        }
                        else if (strLine.Contains("Page Time"))
                        {
                            String[] sArrayPageTimeData = strLine.Split(':');
                            // Splitting on ':' must give five parts: the label, the date with the
                            // hour after a space, then minutes, seconds and milliseconds. Any
                            // other shape makes the whole read return CORRUPTED_BIN_FILE.
                            if (sArrayPageTimeData.Length == 5)
                            {
                                data += sArrayPageTimeData[1] + ":" +
                                        sArrayPageTimeData[2] + ":" +
                                        sArrayPageTimeData[3] + ":" +
                                        sArrayPageTimeData[4] + ",";
                                // The second part splits on a space into date and hour, and the
                                // date splits on '-' into year, month and day.
                                String[] sarrDate = sArrayPageTimeData[1].Split(' ');
                                String[] sarrActualDate = sarrDate[0].Split('-');
                                dtTime = new DateTime(Convert.ToInt16(sarrActualDate[0]),
                                                        Convert.ToInt16(sarrActualDate[1]),
                                                        Convert.ToInt16(sarrActualDate[2]),
                                                        Convert.ToInt16(sarrDate[1]),
                                                        Convert.ToInt16(sArrayPageTimeData[2]),
                                                        Convert.ToInt16(sArrayPageTimeData[3]),
                                                        Convert.ToInt16(sArrayPageTimeData[4]));
                            }
                            else
                            {
                                return eReturn.CORRUPTED_BIN_FILE;
                            }
                        }
                    }
                    // The file ends after the last page.
                    if (strLine == null)
                    {
                        // If the file ends while page header lines are being read, the read stops
                        // with the status left by the last parsed sample. A file with no pages
                        // returns FAILURE.
                        break;
                    }

                    // The line right after the Measurement Frequency line holds the page data as
                    // hex text, two characters per byte.
                    strData = reader_i.ReadLine();

                    byte[] btData = null;
                    // An odd number of hex characters cannot form whole bytes.
                    if (strData.Length % 2 != 0)
                    {
                        return eReturn.CORRUPTED_BIN_FILE;
                    }
                    btData = DataConverter.StringToByteArray(strData);
                    DeviceCapabilities objDeviceCap = new DeviceCapabilities();
                    // The loop copies 6 bytes for a sample and then jumps 30 more, a stride of 36
                    // bytes, so only every sixth sample of the page is decoded. If fewer than 6
                    // bytes remain at a stride position, the indexing fails and the outer catch
                    // reports CORRUPTED_BIN_FILE.
                    for (int btDataCounter = 0; btDataCounter < btData.Length; )
                    {
                        // Add each 6 bytes to separate array
                        byte[] btTempData = new byte[6];
                        for (int iDataByteCounter = 0; iDataByteCounter < 6; iDataByteCounter++)
                        {
                            btTempData[iDataByteCounter] = btData[btDataCounter];
                            btDataCounter++;
                        }
                        btDataCounter += 50 - 20;
                        // Get Datatime for each 5 second

                        data = dtTime.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        //Data contains ':' in Hungarian-Hungary culture, it is required to convert to ':'
                        if (CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator != ":")
                        {
                           data=  data.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
                        }
                        data += ",";


                        // ParseRecordedData appends the sample's decoded values to data, using the
                        // calibration held in m_ObjdeviceData. ParseCSVFile accepts the finished
                        // line only if it has exactly seven comma-separated fields.
                        objDeviceCap.ParseRecordedData(btTempData, m_ObjdeviceData, ref data);
                        // The temperature is the text after the ':' of the Temperature line,
                        // appended as it stands; ParseCSVFile scales it.
                        data = data + "," + sArrayData[1];
                        // A line that ParseCSVFile rejects ends the read with its status.
                        status = ParseCSVFile(data);
                        if (status != eReturn.SUCCESS)
                        {
                            return status;
                        }
                        // With a skip count, one sample per page is enough.
                        if (lPageSkipCount_i > 0)
                        {
                            break;
                        }
                        // The read position moved over six samples, so the time moves on by six
                        // sample periods.
                        dtTime = dtTime.AddMilliseconds(dFrequency * 6);
                    }
                    // Marks that lines must be skipped before the next page is read.
                    if (lPageSkipCount_i != 0)
                    {
                        bMatchingTemp = false;
                    }
                }

            }
            catch (Exception)
            {
                // A page that cannot be read is not a successful load.
                status = eReturn.CORRUPTED_BIN_FILE;
            }

            return status;
        }

       public eReturn ConvertBinToCSVinRange(String binFilePath_i, String csvFilePath_i, out uint recoveredDataBlocks)
        {
            // Writes the BIN pages that cover the time range of m_DateList to a CSV file at full
            // resolution. The range runs from the first to the last entry of m_DateList. The
            // header saved in m_DataSubsetHeader is written first, and calibration values are
            // picked from the first 60 lines. Every page whose Page Time is at or after the start
            // and before the end is then decoded into 300 lines, one per sample. Columns of
            // unchecked channels stay empty. recoveredDataBlocks counts the written pages marked
            // as recovered.
            eReturn returnValue = eReturn.FAILURE;
            recoveredDataBlocks = 0;
            // used to get Calibration Information
            DeviceData objData = new DeviceData();

            // For time
            StreamReader binFileReader = null;
            StreamWriter csvFileWriter = null;
            GeneralUtility generalUtility = new GeneralUtility();
            // m_DateList must hold at least one entry in the form "yyyy-MM-dd HH:mm:ss:fff". An
            // empty list throws here, before any file is opened.
            String[] strSD = m_DateList[0].Split(' ');
            String[] szD = strSD[0].Split('-');
            // The time part splits on ':' into four parts: hour, minute, second and millisecond.
            String[] szT = strSD[1].Split(':');
            DateTime startTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
            // The last date closes the window; pages starting at or after it are not written.
            strSD = m_DateList[m_DateList.Count - 1].Split(' ');
            szD = strSD[0].Split('-');
            szT = strSD[1].Split(':');
            DateTime endTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
            //Exception is already handled before call this function
            // check supplied file name
            if (binFilePath_i == null || csvFilePath_i == null)
            {
                return eReturn.FAILURE;
            }
            if (File.Exists(binFilePath_i) == false)
            {
                return eReturn.FILE_DOESNOT_EXIST;
            }
            // try to open the BIN file for reading (read only)
            try
            {
                binFileReader = new StreamReader(binFilePath_i);
                if (binFileReader == null)
                {
                    return eReturn.FAILURE;
                }
                // The CSV file is created, or overwritten if it exists, as soon as it is opened.
                csvFileWriter = new StreamWriter(csvFilePath_i);
                if (csvFileWriter == null)
                {
                    binFileReader.Close();
                    return eReturn.FAILURE;
                }
            }
            catch (Exception)
            {
                // If either open throws, whichever stream was opened is closed and
                // FILE_IO_EXCEPTION is returned.
                if (binFileReader != null)
                {
                    binFileReader.Close();
                }
                if (csvFileWriter != null)
                {
                    csvFileWriter.Close();
                }
                return eReturn.FILE_IO_EXCEPTION;
            }

            // Save header
            try
            {
                // The header goes out before any page has been checked, so the file has content
                // even if no page is written later.
                csvFileWriter.Write(m_DataSubsetHeader);
                //getting calibration info from the file
                for (int commentCounter = 0; commentCounter < 60; commentCounter++)
                {
                    // The BIN file is expected to have at least 60 lines before its pages. Each
                    // line is tested against the labels in the order below, and the first match
                    // wins.
                    String strData = binFileReader.ReadLine();
                    if (strData.Contains("x gain"))
                    {
                        String[] sArrayData = strData.Split(':');
                        // The number after the first ':' is parsed with the current culture;
                        // surrounding spaces are allowed.
                        objData.ObjCalibInfo.Xgain = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("x offset"))
                    {
                        String[] sArrayData = strData.Split(':');
                        objData.ObjCalibInfo.Xoffset = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("y gain"))
                    {
                        String[] sArrayData = strData.Split(':');
                        objData.ObjCalibInfo.Ygain = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("y offset"))
                    {
                        String[] sArrayData = strData.Split(':');
                        objData.ObjCalibInfo.Yoffset = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("z gain"))
                    {
                        String[] sArrayData = strData.Split(':');
                        objData.ObjCalibInfo.Zgain = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("z offset"))
                    {
                        String[] sArrayData = strData.Split(':');
                        objData.ObjCalibInfo.Zoffset = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("Volts"))
                    {
                        String[] sArrayData = strData.Split(':');
                        objData.ObjCalibInfo.Volts = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("Lux"))
                    {
                        String[] sArrayData = strData.Split(':');
                        objData.ObjCalibInfo.Lux = Convert.ToInt16(sArrayData[1]);
                    }
                    else if (strData.Contains("Device Type"))
                    {
                        String[] sArrayData = strData.Split(':');
                        // The device type is stored as the text after the ':', unchanged.
                        objData.ObjDeviceInfo.DeviceType = sArrayData[1];
                    }
                }

                String strData1 = null;

                // decoding algorithm instance variable
                DeviceCapabilities objDeviceCap = new DeviceCapabilities();
                // calibration parameters for the device, which is needed to normalise the data
                CalibrationInformation objCalibInformation = new CalibrationInformation();

                // set this flag to true when the start and end times are read from the settings
                bool m_bStartTime = false;

                // Time of the sample being written. Each Page Time line resets it, and it advances
                // by one interval after every written sample.
                DateTime pageStartTime = new DateTime();

                //loop to read all the pages one by one
                while ((strData1 = binFileReader.ReadLine()) != null)
                {
                    // These are reset for every page, so a page without its own Temperature or
                    // Measurement Frequency line cannot borrow the previous page's value.
                    String[] sArrayData = null;
                    String[] sArrayDataFrequency = null;
                    float dTemperature = 0;
                    // The frequency read from the page; it is turned into a whole-millisecond
                    // interval below.
                    double dFrequency = 0.0;
                    // process data file
                    bool bRecovered = false;
                    // skip confusing lines
                    while ((strData1 = binFileReader.ReadLine()) != "Measurement Frequency" ||
                        strData1 != null)
                    {
                        // The while condition above holds for every line. The loop therefore ends
                        // only through a break: at the end of the file, on a Measurement Frequency
                        // line, or on a Page Time line that does not split into five parts.
                        if (strData1 == null)
                        {
                            break;
                        }
                        else if (strData1.Contains("Temperature"))
                        {
                            sArrayData = strData1.Split(':');
                        }
                        else if (strData1.Contains("Measurement Frequency"))
                        {
                            // Part 1 of this split is the frequency value used below.
                            sArrayDataFrequency = strData1.Split(':');
                            break;
                        }
                        else if (strData1.Contains("Page Time"))
                        {
                            String[] sArrayPageTimeData = strData1.Split(':');
                            // A malformed Page Time line ends the scan of this page's header lines
                            // before its Measurement Frequency line is reached.
                            if (sArrayPageTimeData.Length != 5)
                            {
                                break;
                            }
                            String[] sArrayDate = sArrayPageTimeData[1].Split(' ');
                            String[] sArrayActualDate = sArrayDate[0].Split('-');
                            pageStartTime = new DateTime(Convert.ToInt16(sArrayActualDate[0]),
                                                  Convert.ToInt16(sArrayActualDate[1]),
                                                  Convert.ToInt16(sArrayActualDate[2]),
                                                  Convert.ToInt16(sArrayDate[1]),
                                                  Convert.ToInt16(sArrayPageTimeData[2]),
                                                  Convert.ToInt16(sArrayPageTimeData[3]),
                                                  Convert.ToInt16(sArrayPageTimeData[4]));
                            //filter to get the files in the time window
                            if (m_bStartTime == false)
                            {
                                // Pages before the window are passed over. The scan carries on
                                // through their header lines, the check below the loop does not
                                // decode them, and their hex line is consumed by the outer loop's
                                // ReadLine.
                                if (pageStartTime < startTime)
                                {
                                    continue;
                                }
                                // The first page at or after the start opens the window; later
                                // pages are not compared with the start again.
                                m_bStartTime = true;
                            }
                            // The end is exclusive. With a window from 10:00:00 to 10:05:00, a
                            // page starting at 10:05:00 ends the conversion. This return keeps the
                            // output file and reports SUCCESS.
                            if (m_bStartTime == true && pageStartTime >= endTime)
                            {
                                csvFileWriter.Close();
                                binFileReader.Close();
                                return eReturn.SUCCESS;
                            }
                        }
                        else if (strData1.StartsWith(BIN_DEVICE_STATUS))
                        {
                            String[] deviceStatus = strData1.Split(':');
                            // Sets the flag for the page whose header is being read; it is used
                            // once that page's samples are written.
                            bRecovered = (deviceStatus.Length == 2 && deviceStatus[1] == BIN_STATUS_RECOVERED);
                        }
                    }
                    // Pages before the window reach here with the flag still false and are not
                    // decoded.
                    if (m_bStartTime == true)
                    {
                        // A page in the window without a Temperature or Measurement Frequency line
                        // stops the loop with CORRUPTED_BIN_FILE, which leads to the output being
                        // deleted.
                        if (sArrayDataFrequency != null && sArrayData != null)
                        {
                            try
                            {
                                // When the current culture's decimal separator is not '.',
                                // GeneralUtility.ConvertCulture reads the numbers; otherwise they
                                // are parsed with InvariantCulture.
                                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                                {
                                    dTemperature = (float)generalUtility.ConvertCulture(sArrayData[1]);
                                    dFrequency = generalUtility.ConvertCulture(sArrayDataFrequency[1]);
                                }
                                else
                                {
                                    dTemperature = (float)Convert.ToDouble(sArrayData[1], CultureInfo.InvariantCulture);
                                    dFrequency = Convert.ToDouble(sArrayDataFrequency[1], CultureInfo.InvariantCulture);
                                }

                                // The sample interval in whole milliseconds, truncated. A
                                // frequency of 100 gives 10 ms. A frequency of 30 gives 33.33, so
                                // 33 ms, which makes 300 samples span 9900 ms instead of 10000.
                                Int32 iTimerDifference = (Int32)((1.0f / (float)dFrequency) * 1000);
                                // The line after the Measurement Frequency line holds the page
                                // data as hex text.
                                String strHexPageData = binFileReader.ReadLine();
                                byte[] btData = null;
                                if (strHexPageData.Length % 2 == 0)
                                {
                                    btData = DataConverter.StringToByteArray(strHexPageData);
                                    returnValue = eReturn.SUCCESS;
                                }
                                else
                                {
                                    returnValue = eReturn.CORRUPTED_BIN_FILE;
                                }

                                if (returnValue == eReturn.SUCCESS)
                                {
                                    int btDataCounter = 0;
                                    // A page must carry at least 300 samples of 6 bytes, which is
                                    // 1800 bytes. Extra bytes are ignored. A shorter page closes
                                    // the writer, deletes the output and stops with
                                    // CORRUPTED_BIN_FILE.
                                    if (btData.Length >= m_NoOfPointsPerPage * 6)
                                    {
                                        // One page of CSV text is built here before any of it is
                                        // written.
                                        StringBuilder csvWriterData = new StringBuilder();

                                        try
                                        {
                                            // Unlike ReadAllPageInfo, samples are read back to
                                            // back with no stride, so every sample of the page is
                                            // written.
                                            for (int recordsLoadRunner = 0; recordsLoadRunner < m_NoOfPointsPerPage; recordsLoadRunner++)
                                            {
                                                // Add each 6 bytes to separate array
                                                byte[] btTempData = new byte[6];
                                                for (int iDataByteCounter = 0; iDataByteCounter < 6; iDataByteCounter++)
                                                {
                                                    btTempData[iDataByteCounter] = btData[btDataCounter];
                                                    btDataCounter++;
                                                }
                                                // Get Datatime for each 5 sec
                                                objDeviceCap.ParseAndPackRecordedData(btTempData, objData);
                                                // The temperature list is filled once per sample so
                                                // that it stays index-aligned with the axis lists
                                                // that ParseAndPackRecordedData appends to.
                                                objData.ObjRecordedData.ArrTemperature.Add(dTemperature);
                                                String date = "";
                                                // Each line is stamped with pageStartTime, which
                                                // advances after every sample, in the same date form
                                                // ParseCSVFile expects.
                                                date = pageStartTime.ToString("yyyy-MM-dd HH:mm:ss:fff");
                                                //Data contains ':' in Hungarian-Hungary culture, it is required to convert to ':'
                                                if (CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator != ":")
                                                {
                                                    date = date.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
                                                }
                                                csvWriterData.Append(date);
                                                csvWriterData.Append(',');
                                                // A comma follows every column whether or not its
                                                // channel is checked, so each line keeps seven
                                                // fields. With only X checked, a line is the date,
                                                // the X value and five empty fields.
                                                if (m_AccXChecked == true)
                                                {
                                                    // Axis values and temperature are written through
                                                    // ConvertCultureToDot; light and button values are
                                                    // appended with the StringBuilder's default
                                                    // formatting.
                                                    csvWriterData.Append(generalUtility.ConvertCultureToDot(objData.ObjRecordedData.ArrXaxis[recordsLoadRunner], 4));
                                                }
                                                csvWriterData.Append(',');
                                                if (m_AccYChecked == true)
                                                {
                                                    csvWriterData.Append(generalUtility.ConvertCultureToDot(objData.ObjRecordedData.ArrYaxis[recordsLoadRunner], 4));
                                                }
                                                csvWriterData.Append(',');
                                                if (m_AccZChecked == true)
                                                {
                                                    csvWriterData.Append(generalUtility.ConvertCultureToDot(objData.ObjRecordedData.ArrZaxis[recordsLoadRunner], 4));
                                                }
                                                csvWriterData.Append(',');
                                                if (m_LightMeterChecked == true)
                                                {
                                                    csvWriterData.Append(objData.ObjRecordedData.ArrLightMeter[recordsLoadRunner]);
                                                }
                                                csvWriterData.Append(',');
                                                if (m_ButtonStatusChecked == true)
                                                {
                                                    csvWriterData.Append(objData.ObjRecordedData.ArrButtonStatus[recordsLoadRunner]);
                                                }
                                                csvWriterData.Append(',');
                                                if (m_TempChecked == true)
                                                {
                                                    csvWriterData.Append(generalUtility.ConvertCultureToDot(objData.ObjRecordedData.ArrTemperature[recordsLoadRunner], 1));
                                                }
                                                csvWriterData.Append("\r\n");
                                                pageStartTime = pageStartTime.AddMilliseconds(iTimerDifference);
                                                returnValue = eReturn.SUCCESS;
                                            }
                                            if (bRecovered)
                                            {
                                                // Note : It doesn't mean that the actual pages recovered is 300
                                                // It is just 300 to match the Data Recovery Wizard message to the user
                                                // when he tries to load any recovered data
                                                ++recoveredDataBlocks;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            binFileReader.Close();
                                            csvFileWriter.Close();
                                            return eReturn.INVALID_CSV_FILE;
                                        }
                                        // The page is written only after all 300 lines were built,
                                        // so a sample that throws leaves no part of its page in
                                        // the file.
                                        csvFileWriter.Write(csvWriterData);
                                        csvWriterData.Remove(0, csvWriterData.Length);

                                        // clear recoded data
                                        objData.ObjRecordedData.ArrTemperature.Clear();
                                        // Each sample is read back at index recordsLoadRunner.
                                        // Without this clearing, the next page would write the
                                        // first page's values again.
                                        objData.ObjRecordedData.ArrLightMeter.Clear();
                                        objData.ObjRecordedData.ArrButtonStatus.Clear();
                                        objData.ObjRecordedData.ArrXaxis.Clear();
                                        objData.ObjRecordedData.ArrYaxis.Clear();
                                        objData.ObjRecordedData.ArrZaxis.Clear();
                                    }
                                    else
                                    {
                                        // The writer lets go of the file before it is deleted.
                                        csvFileWriter.Close();
                                        // The output file is removed so that no partial conversion
                                        // remains.
                                        File.Delete(csvFilePath_i);
                                        returnValue = eReturn.CORRUPTED_BIN_FILE;
                                        break;
                                    }
                                }
                                // continue skips the CORRUPTED_BIN_FILE assignment below. That
                                // assignment is reached only when a page in the window lacks its
                                // Temperature or frequency line.
                                continue;
                            }
                            catch (Exception)
                            {
                                binFileReader.Close();
                                csvFileWriter.Close();
                                return eReturn.INVALID_CSV_FILE;
                            }
                        }
                        returnValue = eReturn.CORRUPTED_BIN_FILE;
                        break;
                    }
                }
                if (returnValue != eReturn.CORRUPTED_BIN_FILE)
                {
                    csvFileWriter.Close();
                }
                binFileReader.Close();
                csvFileWriter.Close();
                // Any result other than SUCCESS after the page loop deletes the output. If no page
                // fell inside the window, the result is still the FAILURE set at the start, so a
                // file holding only the header is deleted too.
                if (returnValue != eReturn.SUCCESS)
                {
                    File.Delete(csvFilePath_i);
                }
            }
            catch (IOException )
            {
                // An IOException while reading or writing is reported as OUT_OF_MEMORY; the output
                // file is not deleted on this path.
                returnValue = eReturn.OUT_OF_MEMORY;
                if (binFileReader != null)
                {
                    binFileReader.Close();
                }
                if (csvFileWriter != null)
                {
                    try
                    {
                        csvFileWriter.Close();
                    }
                    catch
                    {
                        returnValue = eReturn.OUT_OF_MEMORY;
                    }
                }
            }
            if (binFileReader != null)
            {
                binFileReader.Close();
            }
            return returnValue;
        }

        // Invoked internally for BIN file analysis. Commented and modified to make it compatible with BIN file
        private eReturn SkipPageinfo(StreamReader reader_i, long lPageSkipCount_i)
        {
            // For a skip count n, ((n - 1) * 10) + 9 lines are skipped: 1 skips 9 lines, 5 skips
            // 49, and 0 gives -1 and skips nothing. NO_PAGE_AVAILABLE is returned if the file ends
            // first. The callers in this class ignore the result, and their next ReadLine then
            // returns null.
            long lineSkipCount = ((lPageSkipCount_i - 1) * 10) + 9;
            // Line Skt = [(PageCount-1)*10]+9
            for (int lineCounter = 0; lineCounter < lineSkipCount; lineCounter++)
            {
                if (reader_i.ReadLine() == null)
                {
                    return eReturn.NO_PAGE_AVAILABLE;
                }
            }
            return eReturn.SUCCESS;
        }
       //called while recovery
        public eReturn PrepareDataSubsetInfo(String binFilePath_i, DateTime StartDate_i, DateTime EndDate_i, out uint recoveredDataBlocks)
        {
            // Reloads the lists from a BIN file for the range StartDate_i to EndDate_i, thinning
            // long ranges to about 50,000 points. After 59 header lines it passes over lines until
            // a Page Time at or after the start. For each page it then reads the Temperature, Page
            // Time and Device Status lines up to the Measurement Frequency line, decodes the hex
            // line's samples and sends each through ParseCSVFile. Decoding uses m_ObjdeviceData as
            // an earlier GetDataFromBINFile left it, because this method reads no calibration of
            // its own.
            eReturn returnValue = eReturn.FAILURE;
            recoveredDataBlocks = 0;
            StreamReader reader = null;
            // try to open the BIN file for reading
            try
            {
                reader = new StreamReader(binFilePath_i);
                returnValue = eReturn.SUCCESS;
            }
            catch (IOException)
            {
                returnValue = eReturn.FILE_IN_USE;
            }

            GeneralUtility generalUtility = new GeneralUtility();
            if (returnValue == eReturn.SUCCESS)
            {
                // Skip header
                for (int commentCounter = 0; commentCounter < 59; commentCounter++)
                {
                    // Exactly 59 lines are taken as the header without being examined.
                    reader.ReadLine();
                }

                // Number of samples the range spans, worked out once from the first Measurement
                // Frequency line in range; 0 means it has not been worked out yet.
                double dTotalvolume = 0; // epochs to show
                // One sample in every iSkip is kept; 0 or 1 keeps them all.
                int iSkip = 0; // epoch skip value
                // Milliseconds between samples once the frequency has been read.
                double dFrequency = 0.0;

                // used to get Calibration Information
                DeviceData objData = new DeviceData();
                if (returnValue == eReturn.SUCCESS)
                {
                    // clear the list variables only if all previous operations are successful, so that
                    // loaded data will not get corrupted
                    m_DateList.Clear();
                    m_AccXYValue.Clear();
                    m_AccYYValue.Clear();
                    m_AccZYValue.Clear();
                    m_LightMeterYValue.Clear();
                    m_ButtonStatusYValue.Clear();
                    m_TempYValue.Clear();

                    try
                    {
                        // set this flag to true when the start and end times are read from the settings
                        bool m_bStartTime = false;
                        // Temperature line of the page, split on ':'. It is not reset between
                        // pages.
                        String[] sArrayData = null;
                        string data = "";

                        String strData = null;
                        DateTime dtTime = new DateTime();
                        // Holds how far the byte position ran past the end of a page while
                        // thinning, so whole pages can be skipped before the next one is read.
                        int iDataCounter = 0;
                        // Each outer pass reads one line. Until the start is found, that line is
                        // searched for a Page Time; afterwards it is read past without being
                        // examined.
                        while ((strData = reader.ReadLine()) != null)
                        {
                            // An overshoot larger than one page of 1800 bytes skips iDataCounter /
                            // 1800 pages. For example, an overshoot of 4200 bytes skips 2 pages,
                            // which is 19 lines in SkipPageinfo. The counter is reassigned only
                            // while a later page is decoded, so the skip repeats on each pass
                            // until then.
                            if (iDataCounter > m_NoOfPointsPerPage * 6)
                            {
                                long lPageSkipCount = iDataCounter / (m_NoOfPointsPerPage * 6);
                                SkipPageinfo(reader, lPageSkipCount);
                            }

                            if (m_bStartTime == false)
                            {

                                if (strData.Contains("Page Time"))
                                {
                                    String[] sArrayPageTimeData = strData.Split(':');
                                    if (sArrayPageTimeData.Length != 5)
                                    {
                                        // A malformed Page Time line ends the scan; the status is
                                        // still SUCCESS from opening the file, with whatever was
                                        // loaded.
                                        break;
                                    }
                                    String[] sarrDate = sArrayPageTimeData[1].Split(' ');
                                    String[] sarrActualDate = sarrDate[0].Split('-');
                                    dtTime = new DateTime(Convert.ToInt16(sarrActualDate[0]), Convert.ToInt16(sarrActualDate[1]),
                                        Convert.ToInt16(sarrActualDate[2]), Convert.ToInt16(sarrDate[1]), Convert.ToInt16(sArrayPageTimeData[2]),
                                        Convert.ToInt16(sArrayPageTimeData[3]), Convert.ToInt16(sArrayPageTimeData[4]));

                                    // data starts with the page time; ParseRecordedData later
                                    // appends the sample values to it.
                                    data = dtTime.ToString("yyyy-MM-dd HH:mm:ss:fff");
                                    //Data contains ':' in Hungarian-Hungary culture, it is required to convert to ':'
                                    if (CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator != ":")
                                    {
                                        data=  data.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
                                    }
                                    data += ",";

                                    // The start is compared with the time of each page's first
                                    // sample, so a range that begins inside a page starts loading
                                    // at the next page.
                                    if (dtTime < StartDate_i) // add data point on the inclusive start time
                                    {
                                        // Last sampled data of the device might have same date-time stamp which wrongly
                                        // invokes the recovery mechanism and adds entire sapmpled data to the recovery file
                                        // often giving an error when user load saved data/analyse from recovery file
                                        continue;
                                    }
                                    else
                                    {
                                        m_bStartTime = true;
                                    }
                                }
                                else
                                {
                                    // Lines before the first matching Page Time are skipped one at
                                    // a time.
                                    continue;
                                }
                            }

                            // skip lines until the page data
                            while ((strData = reader.ReadLine()) != "Measurement Frequency" &&
                                strData != null)
                            {
                                if (strData.Contains("Temperature"))
                                {
                                    sArrayData = strData.Split(':');
                                }
                                else if (strData.Contains("Measurement Frequency"))
                                {
                                    if (0 == dTotalvolume)
                                    {
                                        TimeSpan TotalTime = EndDate_i - StartDate_i;
                                        String[] sArrayDataFrequency = strData.Split(':');
                                        dFrequency = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(sArrayDataFrequency[1]),
                                                                                    CultureInfo.InvariantCulture);
                                        // Turns the frequency into milliseconds per sample: 100
                                        // gives 10.
                                        dFrequency = 1000 / (dFrequency);

                                        // For example, a one-hour range at a frequency of 100
                                        // gives 3,600,000 ms / 10 = 360,000 samples. That exceeds
                                        // 50,000, so iSkip = round(7.2) = 7 and every seventh
                                        // sample is kept, about 51,400 points.
                                        dTotalvolume = TotalTime.TotalMilliseconds / (dFrequency);
                                        if (dTotalvolume > m_NoOfPagesForDataPerPage)
                                        {
                                            iSkip = (int)Math.Round(dTotalvolume / m_NoOfPagesForDataPerPage);
                                        }
                                    }
                                    break;
                                }
                                else if (strData.Contains("Page Time"))
                                {
                                    // A malformed Page Time here ends the load with SUCCESS,
                                    // keeping the points read so far.
                                    if (ParseDateTime(strData, out dtTime) != eReturn.SUCCESS)
                                    {
                                        reader.Close();
                                        return eReturn.SUCCESS;
                                    }

                                    data = dtTime.ToString("yyyy-MM-dd HH:mm:ss:fff");
                                    //Data contains ':' in Hungarian-Hungary culture, it is required to convert to ':'
                                    if (CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator != ":")
                                    {
                                        data=  data.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
                                    }
                                    data += ",";
                                    // The end is compared with each page's start. A page starting
                                    // exactly at EndDate_i is still loaded in full, including
                                    // samples past EndDate_i.
                                    if (dtTime > EndDate_i)
                                    {
                                        reader.Close();
                                        return eReturn.SUCCESS;
                                    }
                                }
                                else if (strData.StartsWith(BIN_DEVICE_STATUS))
                                {
                                    String[] deviceStatus = strData.Split(':');
                                    // Recovered pages are counted only among the pages whose
                                    // header is read after the start was found.
                                    if (deviceStatus.Length == 2 && deviceStatus[1] == BIN_STATUS_RECOVERED)
                                ++recoveredDataBlocks;
                                }
                            }

                            // The file ends after the last page.
                            if (strData == null)
                            {
                                break;
                            }

                            // The line after the Measurement Frequency line holds the page data as
                            // hex text.
                            String strHexPageData = reader.ReadLine();
                            byte[] btData = null;
                            if (strHexPageData.Length % 2 != 0)
                            {
                                reader.Close();
                                return eReturn.CORRUPTED_BIN_FILE;
                            }
                            btData = DataConverter.StringToByteArray(strHexPageData);

                            // A page shorter than 1800 bytes is passed over without an error.
                            int btDataCounter = 0;
                            // to skip two data points

                            if (btData.Length >= m_NoOfPointsPerPage * 6)
                            {
                                // decoding algorithm instance variable
                                DeviceCapabilities objDeviceCap = new DeviceCapabilities();

                                for (Int32 recordsLoadRunner = 0; recordsLoadRunner < m_NoOfPointsPerPage; recordsLoadRunner++)
                                {
                                    // Add each 6 bytes to separate array
                                    byte[] btTempData = new byte[6];
                                    for (Int32 iDataByteCounter = 0; iDataByteCounter < 6; iDataByteCounter++)
                                    {
                                        btTempData[iDataByteCounter] = btData[btDataCounter];
                                        btDataCounter++;
                                    }

                                    // ParseRecordedData appends this sample's values to data,
                                    // which already starts with the sample time.
                                    objDeviceCap.ParseRecordedData(btTempData, m_ObjdeviceData, ref data);
                                    // A page reached without any Temperature line read leaves
                                    // sArrayData null, so this throws and the catch below reports
                                    // CORRUPTED_BIN_FILE.
                                    data = data + "," + sArrayData[1];
                                    returnValue = ParseCSVFile(data);//problem in the middle when data is corrupted and exits. reads only till they are able to
                                    if (returnValue != eReturn.SUCCESS)
                                    {
                                        reader.Close();
                                        return returnValue;
                                    }

                                    // While thinning, the byte position and the loop index both
                                    // jump by iSkip - 1 samples and the time by iSkip intervals.
                                    // With iSkip 7, the samples at 0, 7, 14 and so on up to 294
                                    // are kept, which is 43 from a page of 300.
                                    if (iSkip > 1)
                                    {
                                        // Avoid to much option to suffer a lot per iteration
                                        btDataCounter += (iSkip - 1) * 6;
                                        recordsLoadRunner += iSkip - 1;
                                        iDataCounter = btDataCounter;
                                        // When the position passes the end of the page, the
                                        // overshoot is kept in iDataCounter and decoding moves on
                                        // to the next page.
                                        if (btDataCounter > m_NoOfPointsPerPage * 6)
                                        {
                                            iDataCounter = (iDataCounter - (m_NoOfPointsPerPage * 6));
                                            break;
                                        }

                                        dtTime = dtTime.AddMilliseconds((dFrequency * iSkip));
                                    }
                                    else
                                    {
                                        // Without thinning, the time moves on by one interval per
                                        // sample.
                                        dtTime = dtTime.AddMilliseconds(dFrequency);
                                    }

                                    data = dtTime.ToString("yyyy-MM-dd HH:mm:ss:fff");
                                    //Data contains ':' in Hungarian-Hungary culture, it is required to convert to ':'
                                    if (CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator != ":")
                                    {
                                        data= data.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
                                    }
                                    data += ",";
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A page that cannot be read, such as one without a temperature line, is
                        // not a successful load.
                        returnValue = eReturn.CORRUPTED_BIN_FILE;
                    }
                }
            }
            if (reader != null)
            {
                reader.Close();
            }
            return returnValue;
        }


        // Invoked internally to convert and parse string date to date time system of C# library
        private eReturn ParseDateTime(string InputDateTime_i, out DateTime Datetime_o)
        {
            // Splits a Page Time line on ':'. It must give five parts: the label, the date with
            // the hour after a space, minutes, seconds and milliseconds. Otherwise the out value
            // is DateTime(0) and FAILURE is returned. A non-numeric part makes Convert.ToInt16
            // throw, and that exception is not caught here.
            String[] sArrayPageTimeData = InputDateTime_i.Split(':');
            if (sArrayPageTimeData.Length != 5)
            {
                Datetime_o = new DateTime(0);
                return eReturn.FAILURE;
            }
            String[] sarrDate = sArrayPageTimeData[1].Split(' ');
            String[] sarrActualDate = sarrDate[0].Split('-');
            Datetime_o = new DateTime(Convert.ToInt16(sarrActualDate[0]), Convert.ToInt16(sarrActualDate[1]),
                Convert.ToInt16(sarrActualDate[2]), Convert.ToInt16(sarrDate[1]), Convert.ToInt16(sArrayPageTimeData[2]),
                Convert.ToInt16(sArrayPageTimeData[3]), Convert.ToInt16(sArrayPageTimeData[4]));
            return eReturn.SUCCESS;
        }

        // Called when the user loads a file to analyse
        // This method uses checkboxes on the asnalysis form to for the corresponding variables
        // The method was commented and changed to be compatible with binary file. Since added functionalities
        // attachmnt with the analysis form as a form helper
        public eReturn GetDataFromCSVFile(string csvFilePath, int recordedDataColumnNo)
        {
            // Loads a CSV file into the lists, thinning large files. CalculateNoOfRecordedPages
            // first counts the lines on a separate read and turns the data rows into pages of 300.
            // The first recordedDataColumnNo - 1 rows are copied into m_CompleteDataFileHeader;
            // the row at index 5 must pass a version check, and a "Device Type" row sets the
            // device type used to scale the axes. The page count then picks the reading: every row
            // up to 166 pages, one row per page up to 50,000 pages, and one row in 1500 up to
            // 250,000 pages.
            eReturn returnValue = eReturn.FAILURE;
            float noOfRecordedPages = 0;
            m_CompleteDataFileHeader = null;
            StreamReader reader = null;
            // try to open the CSV file for reading
            try
            {
                reader = new StreamReader(csvFilePath);
                returnValue = eReturn.SUCCESS;
            }
            catch (IOException)
            {
                returnValue = eReturn.FILE_IN_USE;
            }

            // if the file was successfully opened, start processing
            if (returnValue == eReturn.SUCCESS)
            {
                returnValue = eReturn.FAILURE;
                String data = null;
                string strHeaderTemp = null;

                //calculate the number of pages in the CSV file
                returnValue = CalculateNoOfRecordedPages(csvFilePath, recordedDataColumnNo, out noOfRecordedPages);

                if (returnValue == eReturn.SUCCESS)
                {
                    // clear the list variables only if all previous operations are successful, so that
                    // loaded data will not get corrupted
                    m_DateList.Clear();
                    m_AccXYValue.Clear();
                    m_AccYYValue.Clear();
                    m_AccZYValue.Clear();
                    m_LightMeterYValue.Clear();
                    m_ButtonStatusYValue.Clear();
                    m_TempYValue.Clear();
                    try
                    {
                        // storing header data from the file
                        for (int recordedDataColumnRunner = 0; recordedDataColumnRunner < recordedDataColumnNo - 1; recordedDataColumnRunner++)
                        {
                            // A file with fewer lines than the header gives null here; the call
                            // below then throws and ends in FAILURE through the catch.
                            String tmpString = reader.ReadLine();
                            // A "Device Type" row is tested before the row index, so it is kept as
                            // header and sets the device type even at index 5.
                            if (tmpString.StartsWith("Device Type"))
                            {
                                string[] detectedDevice = tmpString.Split(',');
                                if (detectedDevice.Length > 1)
                                    m_ObjdeviceData.ObjDeviceInfo.DeviceType = detectedDevice[1];//Preserve Device Type

                                m_CompleteDataFileHeader += tmpString;
                            }
                            else if (recordedDataColumnRunner == m_ApplicationNameFieldRowNo)
                            {
                                //Check feasibility of device type for each file-type
                                strHeaderTemp = tmpString;
                                // The row at index 5 must split on ',' into exactly two fields,
                                // and VersionInfo.TestApplicationTitleVersion must not return a
                                // negative value for the second. Otherwise INVALID_CSV_FILE is
                                // returned, and the finally block still closes the reader.
                                String[] strHeaderIndividual = strHeaderTemp.Split(',');
                                //Don't allow to process, if VERSION DOESN'T MATCH TO THIS TOOL.
                                if (strHeaderIndividual.Length != 2 || VersionInfo.TestApplicationTitleVersion(strHeaderIndividual[1]) < 0)
                                {
                                    returnValue = eReturn.INVALID_CSV_FILE;
                                    return returnValue;
                                }
                                m_CompleteDataFileHeader += tmpString;
                            }
                            else
                            {
                                //Add All the rows of header in this file.
                                m_CompleteDataFileHeader += tmpString;
                            }
                            // Each header row ends with "\n", so the saved header keeps one row
                            // per line.
                            m_CompleteDataFileHeader += "\n";
                        }

                        //Algo to load data points in the graph and supporting evaluation
                        if (noOfRecordedPages <= m_NoOfPagesForAllDataPoints)
                        {
                            // Reading stops at the end of the file or at the first empty line.
                            while (((data = reader.ReadLine()) != null) &&
                                (data != ""))
                            {
                                returnValue = ParseCSVFile(data);
                                // In this branch only the two format codes stop the loop. A row
                                // that fails in some other way is passed over, and the final
                                // status is that of the last row read.
                                if ((returnValue == eReturn.CSV_FORMAT_NOT_SUPPORTED) ||
                                    (returnValue == eReturn.CORRUPTED_CSV_FILE))
                                {
                                    break;
                                }
                            }
                        }
                        else if (noOfRecordedPages <= m_NoOfPagesForDataPerPage)
                        {
                            while (((data = reader.ReadLine()) != null) &&
                                    (data != ""))
                            {
                                returnValue = ParseCSVFile(data);
                                if ((returnValue == eReturn.CSV_FORMAT_NOT_SUPPORTED) ||
                                    (returnValue != eReturn.SUCCESS))
                                {
                                    break;
                                }
                                // 299 lines are skipped after each parsed row. With 300,000 data
                                // rows, which is 1000 pages, the rows at positions 1, 301, 601 and
                                // so on are loaded, 1000 points in all.
                                for (int recordsLoadRunner = 1; recordsLoadRunner < m_NoOfPointsPerPage; recordsLoadRunner++)
                                {
                                    reader.ReadLine();
                                }
                            }
                        }
                        else if (noOfRecordedPages <= m_NoofPagesForDataPer5Page)
                        {
                            // 5 pages of 300 rows make 1500 rows per point, so 1499 lines are
                            // skipped after each parsed row.
                            Int32 lnoOfPageToSkip = m_MaxPagesPerDataPoint * m_NoOfPointsPerPage;
                            while (((data = reader.ReadLine()) != null) &&
                                    (data != ""))
                            {
                                returnValue = ParseCSVFile(data);
                                if ((returnValue == eReturn.CSV_FORMAT_NOT_SUPPORTED) ||
                                    (returnValue != eReturn.SUCCESS))
                                {
                                    break;
                                }
                                for (Int32 recordsLoadRunner = 1; recordsLoadRunner < lnoOfPageToSkip; recordsLoadRunner++)
                                {
                                    reader.ReadLine();
                                }
                            }
                        }

                        // Each channel list must be empty or exactly as long as m_DateList; any
                        // other length marks the file corrupted.
                        if (returnValue == eReturn.SUCCESS)
                        {
                            if (m_DateList.Count != 0)
                            {
                                // check that data retrieved from the file obeys the expected properties
                                if (m_AccXYValue.Count != 0 && m_AccXYValue.Count != m_DateList.Count)
                                {
                                    // if m_AccXYValue is not empty but is not in sync with the date list, then probably data
                                    // has been corrupted
                                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                                }
                                if (m_AccYYValue.Count != 0 && m_AccYYValue.Count != m_DateList.Count)
                                {
                                    // if m_AccYYValue is not empty but is not in sync with the date list, then probably data
                                    // has been corrupted
                                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                                }
                                if (m_AccZYValue.Count != 0 && m_AccZYValue.Count != m_DateList.Count)
                                {
                                    // if m_AccZYValue is not empty but is not in sync with the date list, then probably data
                                    // has been corrupted
                                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                                }
                                if (m_TempYValue.Count != 0 && m_TempYValue.Count != m_DateList.Count)
                                {
                                    // if m_TempYValue is not empty but is not in sync with the date list, then probably data
                                    // has been corrupted
                                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                                }
                                if (m_ButtonStatusYValue.Count != 0 && m_ButtonStatusYValue.Count != m_DateList.Count)
                                {
                                    // if m_ButtonStatusYValue is not empty but is not in sync with the date list, then probably data
                                    // has been corrupted
                                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                                }
                                if (m_LightMeterYValue.Count != 0 && m_LightMeterYValue.Count != m_DateList.Count)
                                {
                                    // item values are not correct
                                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        returnValue = eReturn.FAILURE;
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }
            return returnValue;
        }

        public eReturn PrepareCSVDataSubsetInfo(string csvFilePath, DateTime StartDate_i, DateTime EndDate_i)
        {
            // Reloads the lists from a CSV file for the range StartDate_i to EndDate_i, both
            // inclusive. The first 100 lines are treated as header, and the sample period is taken
            // from a "Measurement Frequency" row among them. Each data row's seven fields and date
            // format are then checked. Rows in range go through ParseCSVFile, iSkip lines are
            // skipped after each one, and the first row after the end stops the scan.
            eReturn returnValue = eReturn.FAILURE;
            StreamReader reader = null;
            // try to open the CSV file for reading
            try
            {
                reader = new StreamReader(csvFilePath);
                returnValue = eReturn.SUCCESS;
            }
            catch (IOException)
            {
                returnValue = eReturn.FILE_IN_USE;
            }

            // if the file was successfully opened, start processing
            if (returnValue == eReturn.SUCCESS)
            {
                returnValue = eReturn.FAILURE;
                String strData = null;

                // Without a frequency row the period stays at 1 ms.
                int iPeriod = 1; // seconds

                // skip header
                for (int i = 0; i < 100; i++)
                {
                    // The file must have at least 100 lines; a shorter one makes this call throw,
                    // outside the try block.
                    String strTempData = reader.ReadLine();
                    if (strTempData.Contains("Measurement Frequency"))
                    {
                        String[] sArrayData = strTempData.Split(',');
                        if (2 == sArrayData.Length)
                        {
                            String[] arrData = sArrayData[1].Split(' ');
                            // The second field is split on spaces and its first word is read as
                            // the frequency, so 100 gives a period of 10 ms. iSkip below is (range
                            // in ms / period) / 100000 with integer division. A one-hour range at
                            // 10 ms is 360,000 rows, giving 3, so every fourth row is loaded.
                            // Ranges under 100,000 rows keep every row.
                            iPeriod = (int)(1000 / Convert.ToDouble(arrData[0], CultureInfo.InvariantCulture));
                        }
                    }
                }

                // how many epoch to jump to reach the end date
                int iSkip = (int)(EndDate_i.Subtract(StartDate_i).TotalMilliseconds / (iPeriod)) / 100000;

                // clear the list variables only if all previous operations are successful, so that
                // loaded data will not get corrupted
                m_DateList.Clear();
                m_AccXYValue.Clear();
                m_AccYYValue.Clear();
                m_AccZYValue.Clear();
                m_LightMeterYValue.Clear();
                m_ButtonStatusYValue.Clear();
                m_TempYValue.Clear();
                try
                {
                    // set this flag to true when the start and end times are read from the settings
                    bool m_bStartTime = false;

                    // A blank line or the end of the file ends the scan.
                    while (((strData = reader.ReadLine()) != null) &&
                        (strData != ""))
                    {
                        String[] strArrayData = strData.Split(',');
                        // A row that does not split into seven fields stops the scan with
                        // CORRUPTED_CSV_FILE. So does a row whose date does not split into date
                        // and time, year-month-day, and four time parts.
                        if (strArrayData.Length != (m_RecordedDataRows + 1))
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        String[] strDataData = strArrayData[0].Split(' ');
                        if (strDataData.Length != 2)
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        String[] strActualData = strDataData[0].Split('-');
                        if (strActualData.Length != 3)
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        String[] strTime = strDataData[1].Split(':');
                        if (strTime.Length != 4)
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        // create DateTime object with date and time values
                        DateTime tempDate = new DateTime(Convert.ToInt16(strActualData[0]),
                                                            Convert.ToInt16(strActualData[1]),
                                                            Convert.ToInt16(strActualData[2]),
                                                            Convert.ToInt16(strTime[0]),
                                                            Convert.ToInt16(strTime[1]),
                                                            Convert.ToInt16(strTime[2]),
                                                            Convert.ToInt16(strTime[3]));


                         // The first row at or after the start opens the range; later rows are not
                         // compared with the start again.
                         if (m_bStartTime == false)
                        {
                            if (tempDate < StartDate_i)
                            {
                                //For filtering the data over the selective time period(start date).
                                continue;
                            }
                            else
                            {
                                m_bStartTime = true;
                            }
                        }
                        // A row equal to the end time is still loaded.
                        if (tempDate > EndDate_i)
                        {
                            //For filtering the data over the selective time period(end date).
                            break;
                        }

                        // The full row is parsed whatever the flags, so every channel present in
                        // the file is loaded.
                        returnValue = ParseCSVFile(strData);
                        if ((returnValue == eReturn.CSV_FORMAT_NOT_SUPPORTED) ||
                            (returnValue == eReturn.CORRUPTED_CSV_FILE))
                        {
                            break;
                        }

                        // The skipped lines are not checked; if the file ends during skipping,
                        // reading stops.
                        for (int i = 0; i < iSkip; i++)
                        {
                            if (reader.ReadLine() == null)
                                break;
                        }
                    }

                    // If no row fell within the range, the status is still the FAILURE set before
                    // reading.
                    if (returnValue == eReturn.SUCCESS)
                    {
                        if (m_DateList.Count != 0)
                        {
                            // check that data retrieved from the file obeys the expected properties
                            if (m_AccXYValue.Count != 0 && m_AccXYValue.Count != m_DateList.Count)
                            {
                                // if m_AccXYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_AccYYValue.Count != 0 && m_AccYYValue.Count != m_DateList.Count)
                            {
                                // if m_AccYYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_AccZYValue.Count != 0 && m_AccZYValue.Count != m_DateList.Count)
                            {
                                // if m_AccZYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_TempYValue.Count != 0 && m_TempYValue.Count != m_DateList.Count)
                            {
                                // if m_TempYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_ButtonStatusYValue.Count != 0 && m_ButtonStatusYValue.Count != m_DateList.Count)
                            {
                                // if m_ButtonStatusYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_LightMeterYValue.Count != 0 && m_LightMeterYValue.Count != m_DateList.Count)
                            {
                                // item values are not correct
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    returnValue = eReturn.FAILURE;
                }
                finally
                {
                    reader.Close();
                }
            }
            return returnValue;
        }

        // Invoked internally to filter unmatch data!
        private eReturn splitData(ref String strTempData)
        {
            // Rebuilds a seven-field row, keeping only the checked channels and emptying the rest
            // so that column positions stay the same. For example, "d,1,2,3,4,5,6" with only X and
            // temperature checked becomes "d,1,,,,,6". A row that does not split into seven fields
            // is left unchanged and INVALID_CSV_FILE is returned.
            String[] arrTemp = strTempData.Split(',');
            if (m_RecordedDataRows + 1 != arrTemp.Length)
            {
                return eReturn.INVALID_CSV_FILE;
            }

            // The date is always kept.
            strTempData = arrTemp[0] + ",";
            if (m_AccXChecked == true)
            {
                strTempData += arrTemp[1] + ",";
            }
            else
            {
                strTempData += ",";
            }
            if (m_AccYChecked == true)
            {
                strTempData += arrTemp[2] + ",";
            }
            else
            {
                strTempData += ",";
            }
            if (m_AccZChecked == true)
            {
                strTempData += arrTemp[3] + ",";
            }
            else
            {
                strTempData += ",";
            }
            if (m_LightMeterChecked == true)
            {
                strTempData += arrTemp[4] + ",";
            }
            else
            {
                strTempData += ",";
            }
            if (m_ButtonStatusChecked == true)
            {
                strTempData += arrTemp[5] + ",";
            }
            else
            {
                strTempData += ",";
            }
            if (m_TempChecked == true)
            {
                // The last field takes no comma after it, so the line keeps its seven fields.
                strTempData += arrTemp[6];
            }
            return eReturn.SUCCESS;
        }

        // Save the displayed data to a CSV file.
        // This method takes the start time and end time from the user and uses them to save data in the csv file
        public eReturn SaveCSVDataSubsetInfo(string csvInputFilePath, string csvOutputFilePath)
        {
            // Copies from one CSV file to a new one the rows whose time lies between the first and
            // last entries of m_DateList, both inclusive. It writes m_DataSubsetHeader first,
            // skips the first 100 input lines as header and checks each row like
            // PrepareCSVDataSubsetInfo. Rows are written as they stand when all six flags are set,
            // and through splitData otherwise. A failure leaves the partly written output file in
            // place.
            eReturn returnValue = eReturn.FAILURE;
            StreamReader reader = null;
            StreamWriter writer = null;
            //get the start time and end time from the text box on the view form
            if (m_DateList.Count <= 1)
            {
                // Fewer than two dates cannot describe a range.
                return eReturn.CORRUPTED_CSV_FILE;
            }
            String[] strSD = m_DateList[0].Split(' ');
            String[] szD = strSD[0].Split('-');
            String[] szT = strSD[1].Split(':');
            DateTime startTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
            strSD = m_DateList[m_DateList.Count - 1].Split(' ');
            szD = strSD[0].Split('-');
            szT = strSD[1].Split(':');
            DateTime endTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
            // try to open the CSV file for reading
            try
            {
                reader = new StreamReader(csvInputFilePath);
                // The output file is created, or overwritten, here, before any row is checked.
                writer = new StreamWriter(csvOutputFilePath);
                returnValue = eReturn.SUCCESS;
            }
            catch (IOException)
            {
                returnValue = eReturn.FILE_IN_USE;
            }
            // if the file was successfully opened, start processing
            if (returnValue == eReturn.SUCCESS)
            {
                returnValue = eReturn.FAILURE;
                String strData = null;
                // m_DataSubsetHeader is set by PlotDataSubsetGraph, which must have run before
                // this method.
                if (m_DataSubsetHeader.Length == 0)
                {
                    reader.Close();
                    writer.Close();
                    return eReturn.CORRUPTED_CSV_FILE;
                }
                writer.Write(m_DataSubsetHeader);
                // skip unnecessary data information
                for (int i = 0; i < 100; i++)
                {
                    // The first 100 input lines are dropped without being examined; the output
                    // header comes from m_DataSubsetHeader instead.
                    reader.ReadLine();
                }

                try
                {
                    // true when every data column is selected, so the lines can be copied as they are
                    bool bAllChecked = m_AccXChecked && m_AccYChecked && m_AccZChecked &&
                        m_ButtonStatusChecked && m_LightMeterChecked && m_TempChecked;
                    // set this flag to true when the start and end times are read from the settings
                    bool m_bStartTime = false;
                    while (((strData = reader.ReadLine()) != null) && (strData != ""))
                    {
                        String[] strArrayData = strData.Split(',');
                        if (m_RecordedDataRows+1 != strArrayData.Length)
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        String[] strDataData = strArrayData[0].Split(' ');
                        if (strDataData.Length != 2)
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        String[] strActualData = strDataData[0].Split('-');
                        if (strActualData.Length != 3)
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        String[] strTime = strDataData[1].Split(':');
                        if (strTime.Length != 4)
                        {
                            returnValue = eReturn.CORRUPTED_CSV_FILE;
                            break;
                        }
                        // create DateTime object with date and time values
                        DateTime tempDate = new DateTime(Convert.ToInt16(strActualData[0]),
                                                            Convert.ToInt16(strActualData[1]),
                                                            Convert.ToInt16(strActualData[2]),
                                                            Convert.ToInt16(strTime[0]),
                                                            Convert.ToInt16(strTime[1]),
                                                            Convert.ToInt16(strTime[2]),
                                                            Convert.ToInt16(strTime[3]));
                        if (m_bStartTime == false)
                        {
                            if (tempDate < startTime)
                            {
                                continue;
                            }
                            else
                            {
                                m_bStartTime = true;
                            }
                        }
                        // A row equal to the end time is still written. The first row after it
                        // ends the copy with SUCCESS.
                        if (tempDate > endTime)
                        {
                            returnValue = eReturn.SUCCESS;
                            break;
                        }
                        // splitData keeps the seven-field layout, so the output has the same
                        // columns as the input.
                        if (!bAllChecked)
                        {
                            splitData(ref strData);
                        }
                        writer.WriteLine(strData);
                    }
                    // The file ended within the range: every row up to its end is written.
                    if (m_bStartTime && (strData == null || strData == ""))
                    {
                        returnValue = eReturn.SUCCESS;
                    }

                    // These checks look at the lists loaded earlier, which this method does not
                    // change. They can turn a finished copy into CORRUPTED_CSV_FILE even though
                    // the file has already been written.
                    if (returnValue == eReturn.SUCCESS)
                    {
                        if (m_DateList.Count != 0)
                        {
                            // check that data retrieved from the file obeys the expected properties
                            if (m_AccXYValue.Count != 0 && m_AccXYValue.Count != m_DateList.Count)
                            {
                                // if m_AccXYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_AccYYValue.Count != 0 && m_AccYYValue.Count != m_DateList.Count)
                            {
                                // if m_AccYYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_AccZYValue.Count != 0 && m_AccZYValue.Count != m_DateList.Count)
                            {
                                // if m_AccZYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_TempYValue.Count != 0 && m_TempYValue.Count != m_DateList.Count)
                            {
                                // if m_TempYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_ButtonStatusYValue.Count != 0 && m_ButtonStatusYValue.Count != m_DateList.Count)
                            {
                                // if m_ButtonStatusYValue is not empty but is not in sync with the date list, then probably data
                                // has been corrupted
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                            if (m_LightMeterYValue.Count != 0 && m_LightMeterYValue.Count != m_DateList.Count)
                            {
                                // item values are not correct
                                returnValue = eReturn.CORRUPTED_CSV_FILE;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    returnValue = eReturn.FAILURE;
                }
                finally
                {
                    reader.Close();
                    writer.Close();
                }
            }
            return returnValue;
        }

        // Yet another csv parser!!!
        // This method parses the data and populates the list variables
        private eReturn ParseCSVFile(string data)
        {
            // Checks one "date,x,y,z,light,button,temp" row and appends its values to the lists.
            // More than seven fields gives CSV_FORMAT_NOT_SUPPORTED, and fewer gives
            // CORRUPTED_CSV_FILE. Each non-empty field is scaled into 0..1 and clamped, while an
            // empty field adds nothing to its list. Any exception is swallowed and FAILURE is
            // returned.
            eReturn returnValue = eReturn.FAILURE;
            try
            {
                double xyvalue = 0, usevalue = 0;
                string[] strArrData = data.Split(',');
                int arrSize = 0;
                string[] strArrStart = strArrData[0].Split('-');
                // The date field must split on '-' into three parts and on ':' into four, which a
                // "yyyy-MM-dd HH:mm:ss:fff" date does.
                string[] strArrEnd = strArrData[0].Split(':');
                //check there are 6 entries corresponding to each
                arrSize = strArrData.Length - 1;

                if (arrSize == 6)
                {
                    if ((strArrData[0] != "") &&
                        (strArrData[0] != null) &&
                        (strArrStart.Length == 3) &&
                        (strArrEnd.Length == 4))
                    {
                        //add date in the list
                        m_DateList.Add(strArrData[0]);

                        // The date is added before any value is converted. A field that fails to
                        // convert therefore leaves m_DateList one entry longer than the channel
                        // lists, and the length checks in the load methods then report
                        // CORRUPTED_CSV_FILE.
                        GeneralUtility generalUtility = new GeneralUtility();
                        if ((strArrData[1] != null) && (strArrData[1] != ""))
                        {
                            // GeneralUtility.GetValueAccordingToCulture prepares the text, which
                            // is then parsed with InvariantCulture.
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[1]),
                                CultureInfo.InvariantCulture); // acceleration value of x axis
                            // The axis value is scaled through m_ObjdeviceData.ObjDeviceInfo, the
                            // device information kept from the load, and then clamped: below 0
                            // becomes 0 and above 1 becomes 1.
                            usevalue = m_ObjdeviceData.ObjDeviceInfo.NormaliseAxisValue((float)xyvalue);
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            m_AccXYValue.Add(usevalue);
                        }
                        if ((strArrData[2] != null) && (strArrData[2] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[2]),
                                CultureInfo.InvariantCulture);// Acceleration value of y axis
                            //Norm the value
                            usevalue = m_ObjdeviceData.ObjDeviceInfo.NormaliseAxisValue((float)xyvalue);
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            m_AccYYValue.Add(usevalue);

                        }
                        if ((strArrData[3] != null) && (strArrData[3] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[3]),
                                CultureInfo.InvariantCulture); // acceleration value of z axis
                            //Norm the value
                            usevalue = m_ObjdeviceData.ObjDeviceInfo.NormaliseAxisValue((float)xyvalue);
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            m_AccZYValue.Add(usevalue);

                        }
                        //Get light meter data in the list
                        if ((strArrData[4] != null) && (strArrData[4] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[4]),
                                CultureInfo.InvariantCulture);
                            // A light reading of 2500 gives 0.5, and 6000 gives 1.2, which is
                            // clamped to 1.
                            usevalue = xyvalue / 5000;
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            m_LightMeterYValue.Add(usevalue);
                        }
                        //Get button Data in the file
                        if ((strArrData[5] != null) && (strArrData[5] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[5]),
                                CultureInfo.InvariantCulture);
                            // A button value of 0 gives 0.625 and 1 gives 0.875.
                            usevalue = ((xyvalue * 2) + 5) / 8;
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            m_ButtonStatusYValue.Add(usevalue);
                        }
                        //Get temperarture for Csv file
                        if ((strArrData[6] != null) && (strArrData[6] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[6]),
                                CultureInfo.InvariantCulture);
                            // A temperature of 35 gives 0.5, and anything above 70 is clamped to
                            // 1.
                            usevalue = xyvalue / 70;
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            m_TempYValue.Add(usevalue);
                        }
                        returnValue = eReturn.SUCCESS;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                else if (arrSize > 6)
                {
                    // A row with extra fields comes from a layout this parser does not read.
                    returnValue = eReturn.CSV_FORMAT_NOT_SUPPORTED;
                }
                else
                {
                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                }
            }
            catch (Exception)
            {

            }
            return returnValue;
        }

        // Generates a normalised output CSV line from the data

        private eReturn ParseCSVFileToString(string data, ref string outData)
        {
            // Applies the same checks and scaling as ParseCSVFile but builds the scaled row in
            // outData instead of adding to the lists. An empty field is written as a zero default
            // ("0.0000" for an axis, "0" for light or button, "0.0" for temperature), so the
            // result always has seven fields.
            eReturn returnValue = eReturn.FAILURE;
            try
            {
                double xyvalue = 0, usevalue = 0;
                string[] strArrData = data.Split(',');
                int arrSize = 0;
                string[] strArrStart = strArrData[0].Split('-');
                string[] strArrEnd = strArrData[0].Split(':');
                //check there are 6 entrys corresponding to axis
                arrSize = strArrData.Length - 1;

                if (arrSize == 6)
                {
                    if ((strArrData[0] != "") &&
                        (strArrData[0] != null) &&
                        (strArrStart.Length == 3) &&
                        (strArrEnd.Length == 4))
                    {
                        //add date in the list
                        outData = strArrData[0] ;
                        GeneralUtility generalUtility = new GeneralUtility();
                        if ((strArrData[1] != null) && (strArrData[1] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[1]),
                                CultureInfo.InvariantCulture); // acceleration value of x axis
                            usevalue = m_ObjdeviceData.ObjDeviceInfo.NormaliseAxisValue((float)xyvalue);
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            outData = outData + "," + generalUtility.ConvertCultureToDot(usevalue, 4);
                        }
                        else
                        {
                            outData = outData + ",0.0000" ;
                        }
                        if ((strArrData[2] != null) && (strArrData[2] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[2]),
                                CultureInfo.InvariantCulture);// Acceleration value of y axis
                            //Norm the value
                            usevalue = m_ObjdeviceData.ObjDeviceInfo.NormaliseAxisValue((float)xyvalue);
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            outData = outData + "," + generalUtility.ConvertCultureToDot(usevalue, 4);
                        }
                        else
                        {
                            outData = outData + ",0.0000";
                        }
                        if ((strArrData[3] != null) && (strArrData[3] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[3]),
                                CultureInfo.InvariantCulture); // acceleration value of z axis
                            //Norm the value
                            usevalue = m_ObjdeviceData.ObjDeviceInfo.NormaliseAxisValue((float)xyvalue);
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            outData = outData + "," + generalUtility.ConvertCultureToDot(usevalue, 4);
                        }
                        else
                        {
                            outData = outData + ",0.0000";
                        }


                        //Get light meter data in the list
                        if ((strArrData[4] != null) && (strArrData[4] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[4]),
                                CultureInfo.InvariantCulture);
                            usevalue = xyvalue / 5000;
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            outData = outData +  "," + ((long)usevalue).ToString();
                        }
                        else
                        {
                            outData = outData + ",0";
                        }
                        //Get button Data in the file
                        if ((strArrData[5] != null) && (strArrData[5] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[5]),
                                CultureInfo.InvariantCulture);
                            usevalue = ((xyvalue * 2) + 5) / 8;
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }

                            outData = outData +  "," + ((long)usevalue).ToString();
                        }
                        else
                        {
                            outData = outData + ",0";
                        }
                        //Get temperarture for Csv file
                        if ((strArrData[6] != null) && (strArrData[6] != ""))
                        {
                            xyvalue = Convert.ToDouble(generalUtility.GetValueAccordingToCulture(strArrData[6]),
                                CultureInfo.InvariantCulture);
                            usevalue = xyvalue / 70;
                            if (usevalue < 0)
                            {
                                usevalue = 0;
                            }
                            else if (usevalue > 1)
                            {
                                usevalue = 1;
                            }
                            outData = outData + "," + generalUtility.ConvertCultureToDot(usevalue, 1);
                        }
                        else
                        {
                            outData = outData + ",0.0";
                        }
                        returnValue = eReturn.SUCCESS;
                    }
                    else
                    {
                        returnValue = eReturn.CORRUPTED_CSV_FILE;
                    }
                }
                else if (arrSize > 6)
                {
                    returnValue = eReturn.CSV_FORMAT_NOT_SUPPORTED;
                }
                else
                {
                    returnValue = eReturn.CORRUPTED_CSV_FILE;
                }
            }
            catch (Exception)
            {

            }
            return returnValue;
        }
        #endregion

        #region Record count
        // measure the number of pages that will need to be processed from the entire dataset
        private eReturn CalculateNoOfRecordedPages(string csvFilePath, int noOfCsvHeaderRows, out float noOfRecordedPages)
        {
            // Counts the file's lines on its own reader and reports (lines - header rows) / 300 as
            // a fractional page count.
            eReturn returnValue = eReturn.FAILURE;
            int noOfLines = 0; // number of lines read from the corresponding file
            //use generic algorithm to get number of the lines if the data is too big in the device
            try
            {
                using (TextReader reader = File.OpenText(csvFilePath))
                {
                    while (reader.ReadLine() != null)
                    {
                        ++noOfLines; // counter to calculate the number of lines read so far
                        if (noOfLines > 15000000)
                        {
                            // Counting stops past 15,000,000 lines and the count is set to
                            // 60,000,000. With 100 header rows that gives (60,000,000 - 100) /
                            // 300, about 199,999.7 pages, which falls in the one-row-in-1500
                            // branch of GetDataFromCSVFile.
                            noOfLines = 60000000;
                            break;
                        }
                    }
                }
                returnValue = eReturn.SUCCESS;
            }
            catch (Exception)
            {
                returnValue = eReturn.FAILURE;
            }
            // A file shorter than its header gives a negative count, which falls into the
            // read-every-row branch.
            Int32 iHeaderRowCount = noOfLines - noOfCsvHeaderRows; // number of lines to process
            noOfRecordedPages = iHeaderRowCount / (float)m_NoOfPointsPerPage; // calculate number of pages
            return returnValue;
        }
        private eReturn CalculateNoOfCSVRecorded(string csvFilePath, out long noOfRecords)
        {
            // Counts every line and subtracts 100, the header length the other CSV methods assume.
            // A file with fewer than 100 lines gives a negative count, and after an exception the
            // partial count minus 100 is still set.
            eReturn returnValue = eReturn.FAILURE;
            noOfRecords = 0;
            //use generic algorithm to get number of the lines if the data is too big in the device
            try
            {
                using (TextReader reader = File.OpenText(csvFilePath))
                {
                    while (reader.ReadLine() != null)
                    {
                        ++noOfRecords; // counter to calculate the number of lines read so far
                    }
                    reader.Close();
                }
                returnValue = eReturn.SUCCESS;
            }
            catch (Exception)
            {
                returnValue = eReturn.FAILURE;
            }
            noOfRecords = noOfRecords - 100; // No of records
            return returnValue;
        }
        #endregion

        public eReturn GetDataToGenerateGraph(Chart dataAnalysisChart, String startDateTime, String stopDateTime)
        {
            // Refills the lists with the chart points whose date lies between two times given as
            // text, both inclusive; Convert.ToDateTime parses them under the current culture.
            // m_DateList takes its dates from the first exported table. Each channel list takes
            // values from its own table when a series of that name exists, and channels without a
            // series end empty. The values are the plotted ones, already scaled into 0..1.
            eReturn returnValue = eReturn.FAILURE;

            DateTime objStartTime = Convert.ToDateTime(startDateTime);
            DateTime objEndTime = Convert.ToDateTime(stopDateTime);
            DataSet dataSetToExport = dataAnalysisChart.DataManipulator.ExportSeriesValues();

            // FindByName returns null for a missing series, and the null checks below use that to
            // skip the channel.
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp = dataAnalysisChart.Series.FindByName("AccX");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_1 = dataAnalysisChart.Series.FindByName("AccY");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_2 = dataAnalysisChart.Series.FindByName("AccZ");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_3 = dataAnalysisChart.Series.FindByName("LightMeter");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_4 = dataAnalysisChart.Series.FindByName("ButtonStatus");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_5 = dataAnalysisChart.Series.FindByName("Temp");
            // used to clear list again for average value can calculate correctly
            m_AccXYValue.Clear();
            m_AccYYValue.Clear();
            m_AccZYValue.Clear();
            m_LightMeterYValue.Clear();
            m_ButtonStatusYValue.Clear();
            m_TempYValue.Clear();
            m_DateList.Clear();
            // With no series at all, FAILURE is returned after the lists were cleared.
            if (dataSetToExport.Tables.Count != 0)
            {
                Char[] cArraySeparator1 = { ' ' };
                Char[] cArraySeparator2 = { '-' };
                Char[] cArraySeparator3 = { ':' };
                DateTime eTime;
                String[] szDT;
                String[] szD;
                String[] szT;
                foreach (DataRow dataRow in dataSetToExport.Tables[0].Rows)
                {
                    // Column 0 is split on space, '-' and ':' into year, month, day, hour, minute,
                    // second and millisecond.
                    szDT = Convert.ToString(dataRow.ItemArray[0]).Split(cArraySeparator1);
                    szD = szDT[0].Split(cArraySeparator2);
                    szT = szDT[1].Split(cArraySeparator3);

                    eTime = new DateTime(Convert.ToInt32(szD[0]), Convert.ToInt32(szD[1]), Convert.ToInt32(szD[2]), Convert.ToInt32(szT[0]), Convert.ToInt32(szT[1]), Convert.ToInt32(szT[2]), Convert.ToInt32(szT[3]));
                    if (eTime >= objStartTime && eTime <= objEndTime)
                    {
                        m_DateList.Add(Convert.ToString(dataRow.ItemArray[0]));
                    }
                }
                if (objSeriesTemp != null)
                {
                    // Each table is filtered by its own dates, so list lengths match m_DateList
                    // only while all series share the same dates.
                    foreach (DataRow dataRow in dataSetToExport.Tables["AccX"].Rows)
                    {
                        szDT = Convert.ToString(dataRow.ItemArray[0]).Split(cArraySeparator1);
                        szD = szDT[0].Split(cArraySeparator2);
                        szT = szDT[1].Split(cArraySeparator3);
                        eTime = new DateTime(Convert.ToInt32(szD[0]), Convert.ToInt32(szD[1]), Convert.ToInt32(szD[2]), Convert.ToInt32(szT[0]), Convert.ToInt32(szT[1]), Convert.ToInt32(szT[2]), Convert.ToInt32(szT[3]));
                        if (eTime >= objStartTime && eTime <= objEndTime)
                        {
                            m_AccXYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                        }
                    }
                }
                if (objSeriesTemp_1 != null)
                {
                    foreach (DataRow dataRow in dataSetToExport.Tables["AccY"].Rows)
                    {
                        szDT = Convert.ToString(dataRow.ItemArray[0]).Split(cArraySeparator1);
                        szD = szDT[0].Split(cArraySeparator2);
                        szT = szDT[1].Split(cArraySeparator3);
                        eTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
                        if (eTime >= objStartTime && eTime <= objEndTime)
                        {
                            m_AccYYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                        }
                    }
                }
                if (objSeriesTemp_2 != null)
                {
                    foreach (DataRow dataRow in dataSetToExport.Tables["AccZ"].Rows)
                    {
                        szDT = Convert.ToString(dataRow.ItemArray[0]).Split(cArraySeparator1);
                        szD = szDT[0].Split(cArraySeparator2);
                        szT = szDT[1].Split(cArraySeparator3);
                        eTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
                        if (eTime >= objStartTime && eTime <= objEndTime)
                        {
                            m_AccZYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                        }
                    }
                }
                if (objSeriesTemp_3 != null)
                {
                    foreach (DataRow dataRow in dataSetToExport.Tables["LightMeter"].Rows)
                    {
                        szDT = Convert.ToString(dataRow.ItemArray[0]).Split(cArraySeparator1);
                        szD = szDT[0].Split(cArraySeparator2);
                        szT = szDT[1].Split(cArraySeparator3);
                        eTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
                        if (eTime >= objStartTime && eTime <= objEndTime)
                        {
                            m_LightMeterYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                        }
                    }
                }
                if (objSeriesTemp_4 != null)
                {
                    foreach (DataRow dataRow in dataSetToExport.Tables["ButtonStatus"].Rows)
                    {
                        szDT = Convert.ToString(dataRow.ItemArray[0]).Split(cArraySeparator1);
                        szD = szDT[0].Split(cArraySeparator2);
                        szT = szDT[1].Split(cArraySeparator3);
                        eTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
                        if (eTime >= objStartTime && eTime <= objEndTime)
                        {
                            m_ButtonStatusYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                        }
                    }
                }

                if (objSeriesTemp_5 != null)
                {
                    foreach (DataRow dataRow in dataSetToExport.Tables["Temp"].Rows)
                    {
                        szDT = Convert.ToString(dataRow.ItemArray[0]).Split(cArraySeparator1);
                        szD = szDT[0].Split(cArraySeparator2);
                        szT = szDT[1].Split(cArraySeparator3);
                        eTime = new DateTime(Convert.ToInt16(szD[0]), Convert.ToInt16(szD[1]), Convert.ToInt16(szD[2]), Convert.ToInt16(szT[0]), Convert.ToInt16(szT[1]), Convert.ToInt16(szT[2]), Convert.ToInt16(szT[3]));
                        if (eTime >= objStartTime && eTime <= objEndTime)
                        {
                            m_TempYValue.Add(Convert.ToDouble(dataRow.ItemArray[1], CultureInfo.InvariantCulture));
                        }
                    }
                }
                // SUCCESS is returned even when no point falls in the range.
                returnValue = eReturn.SUCCESS;
            }
            else
            {
                returnValue = eReturn.FAILURE;
            }
            return returnValue;
        }

        public eReturn SaveDataSubset(Chart dataSubsetChart, String saveFilePath)
        {
            // Writes the subset header, then rows in one of two ways. If m_AccXYValue holds a
            // different number of values than the chart's first table, the lists are written one
            // row per X value, scaled as stored. Otherwise the chart's points are unscaled back to
            // reading units and averaged over 15-second epochs, one line per epoch. In the first
            // way only channels with a series get a column; the second way always writes seven
            // columns.
            eReturn returnValue = eReturn.FAILURE;

            // The output file is created before the try block, so a failure to open it reaches the
            // caller; the header is written before any data is checked.
            StreamWriter streamWriter = new StreamWriter(saveFilePath);
            streamWriter.Write(m_DataSubsetHeader);

            DataSet dataSetToExport = dataSubsetChart.DataManipulator.ExportSeriesValues();

            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp = dataSubsetChart.Series.FindByName("AccX");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_1 = dataSubsetChart.Series.FindByName("AccY");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_2 = dataSubsetChart.Series.FindByName("AccZ");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_3 = dataSubsetChart.Series.FindByName("LightMeter");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_4 = dataSubsetChart.Series.FindByName("ButtonStatus");
            System.Windows.Forms.DataVisualization.Charting.Series objSeriesTemp_5 = dataSubsetChart.Series.FindByName("Temp");

            GeneralUtility generalUtility = new GeneralUtility();
            // Table 0 must exist, so the chart needs at least one series.
            int rowCounter = dataSetToExport.Tables[0].Rows.Count;
            try
            {
                // If any data is already loaded and being analysed

                if (m_AccXYValue.Count != rowCounter)
                {
                    for (int iTraverse = 0; iTraverse < m_AccXYValue.Count; iTraverse++)
                    {
                        String strData = "";
                        // Each row takes the date at the same index, so m_DateList must be at
                        // least as long as m_AccXYValue.
                        strData = m_DateList[iTraverse];
                        if (objSeriesTemp != null)
                        {
                            // The row has one value per series present, so a missing channel
                            // shifts the later columns left, unlike the seven-column layout of the
                            // other save methods.
                            strData = strData + "," + generalUtility.ConvertCultureToDot(m_AccXYValue[iTraverse], 4);
                        }
                        if (objSeriesTemp_1 != null)
                        {
                            strData = strData + "," + generalUtility.ConvertCultureToDot(m_AccYYValue[iTraverse], 4);
                        }
                        if (objSeriesTemp_2 != null)
                        {
                            strData = strData + "," + generalUtility.ConvertCultureToDot(m_AccZYValue[iTraverse], 4);
                        }
                        if (objSeriesTemp_3 != null)
                        {
                            strData = strData + "," + Convert.ToString((long)m_LightMeterYValue[iTraverse]);
                        }
                        if (objSeriesTemp_4 != null)
                        {
                            strData = strData + "," + Convert.ToString((long)m_ButtonStatusYValue[iTraverse]);
                        }
                        if (objSeriesTemp_5 != null)
                        {
                            strData = strData + "," + generalUtility.ConvertCultureToDot(m_TempYValue[iTraverse], 1);
                        }
                        streamWriter.WriteLine(strData);
                    }
                    returnValue = eReturn.SUCCESS;
                }
                else
                {
                    // Temp values
                    Double dVal = 0;
                    string szData = null;
                    Double dValTemp = 0;
                    bool m_bStartTime = false;
                    DateTime pStartTime = new DateTime(), tempDateTime;
                    StringBuilder strParsedData = new StringBuilder();
                    // A separate DeviceData carrying the loaded device type is used to unscale the
                    // axis values, so the shared m_ObjdeviceData is not filled with epoch data.
                    DeviceData objDeviceData = new DeviceData();
                    objDeviceData.ObjDeviceInfo.DeviceType = m_ObjdeviceData.ObjDeviceInfo.DeviceType;

                    for (int iTraverse = 0; iTraverse < rowCounter; iTraverse++)
                    {

                        szData = dataSetToExport.Tables[0].Rows[iTraverse].ItemArray[0].ToString();
                        string[] dateTime = szData.Split(' ');
                        string[] date = dateTime[0].Split('-');
                        string[] time = dateTime[1].Split(':');
                        tempDateTime = new DateTime(Convert.ToInt16(date[0]), Convert.ToInt16(date[1]),
                                    Convert.ToInt16(date[2]), Convert.ToInt16(time[0]), Convert.ToInt16(time[1]),
                                    Convert.ToInt16(time[2]), Convert.ToInt16(time[3]));

                        if (objSeriesTemp != null)
                        {
                            dVal = Convert.ToDouble(dataSetToExport.Tables["AccX"].Rows[iTraverse].ItemArray[1], CultureInfo.InvariantCulture);
                            // DenormaliseAxisValue turns the plotted 0..1 value back into an axis
                            // reading.
                            dValTemp = objDeviceData.ObjDeviceInfo.DenormaliseAxisValue((float)dVal);
                            objDeviceData.ObjRecordedData.ArrXaxis.Add((float)dValTemp);
                        }
                        if (objSeriesTemp_1 != null)
                        {
                            dVal = Convert.ToDouble(dataSetToExport.Tables["AccY"].Rows[iTraverse].ItemArray[1], CultureInfo.InvariantCulture);
                            dValTemp = objDeviceData.ObjDeviceInfo.DenormaliseAxisValue((float)dVal);
                            objDeviceData.ObjRecordedData.ArrYaxis.Add((float)dValTemp);
                        }
                        if (objSeriesTemp_2 != null)
                        {
                            dVal = Convert.ToDouble(dataSetToExport.Tables["AccZ"].Rows[iTraverse].ItemArray[1], CultureInfo.InvariantCulture);
                            dValTemp = objDeviceData.ObjDeviceInfo.DenormaliseAxisValue((float)dVal);
                            objDeviceData.ObjRecordedData.ArrZaxis.Add((float)dValTemp);
                        }
                        if (objSeriesTemp_3 != null)
                        {
                            dVal = Convert.ToDouble(dataSetToExport.Tables["LightMeter"].Rows[iTraverse].ItemArray[1], CultureInfo.InvariantCulture);
                            // A plotted light value of 0.5 gives 2500, stored as a ushort.
                            dValTemp = dVal * 5000;
                            objDeviceData.ObjRecordedData.ArrLightMeter.Add((ushort)dValTemp);
                        }
                        if (objSeriesTemp_4 != null)
                        {
                            dVal = Convert.ToDouble(dataSetToExport.Tables["ButtonStatus"].Rows[iTraverse].ItemArray[1], CultureInfo.InvariantCulture);
                            // A plotted 0.875 gives (7 - 5) / 2 = 1, stored as the text "1"; 0.625
                            // gives "0".
                            dValTemp = ((dVal * 8) - 5) / 2;
                            objDeviceData.ObjRecordedData.ArrButtonStatus.Add(dValTemp.ToString());

                        }
                        if (objSeriesTemp_5 != null)
                        {
                            dVal = Convert.ToDouble(dataSetToExport.Tables["Temp"].Rows[iTraverse].ItemArray[1], CultureInfo.InvariantCulture);
                            // A plotted 0.3 gives 21.
                            dValTemp = dVal * 70;
                            objDeviceData.ObjRecordedData.ArrTemperature.Add((float)dValTemp);
                        }
                        //start time
                        if (m_bStartTime == false)
                        {
                            // The first row sets the first boundary to its own time, so it closes
                            // an epoch at once and is written alone. After each write the boundary
                            // moves 15 seconds past the closing row. With rows every 5 s from t,
                            // the first line holds row t and the next closes at t+15, averaging
                            // the rows at t+5, t+10 and t+15. Rows after the last boundary are not
                            // written.
                            pStartTime = tempDateTime;
                            m_bStartTime = true;
                        }

                        // A row at or after the epoch boundary closes the epoch. The accumulated
                        // values are averaged and written as one line, stamped with this row's
                        // time. A channel that is not plotted averages to 0.
                        if (tempDateTime >= pStartTime)
                        {
                            // DefaultIfEmpty gives one 0 for an empty list, so Average does not
                            // throw when that channel has no series.
                            float xAverage = objDeviceData.ObjRecordedData.ArrXaxis.DefaultIfEmpty().Average();
                            float yAverage = objDeviceData.ObjRecordedData.ArrYaxis.DefaultIfEmpty().Average();
                            float zAverage = objDeviceData.ObjRecordedData.ArrZaxis.DefaultIfEmpty().Average();
                            float temperatureAverage = objDeviceData.ObjRecordedData.ArrTemperature.DefaultIfEmpty().Average();
                            Int32 iCount = 0;
                            // The button column is the number of rows in the epoch whose value
                            // came back as exactly "1", not an average.
                            foreach (string value in objDeviceData.ObjRecordedData.ArrButtonStatus)
                            {
                                if ("1" == value)
                                {
                                    iCount++;
                                }
                            }
                            // The light readings of the epoch are summed here and divided by their
                            // count below.
                            Int32 iLightMeterAvg = 0;
                            foreach (ushort value in objDeviceData.ObjRecordedData.ArrLightMeter)
                            {
                                iLightMeterAvg += value;
                            }
                            // Integer division truncates, so the average light level is a whole
                            // number.
                            iLightMeterAvg /= Math.Max(1, objDeviceData.ObjRecordedData.ArrLightMeter.Count);

                            // When the decimal separator is not '.', ConvertCultureToDot writes
                            // the numbers. Otherwise the fixed formats "#0.0000" and "#0.0" are
                            // used, so 0.5 is written as "0.5000".
                            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                            {
                                streamWriter.WriteLine("{0},{1},{2},{3},{4},{5},{6}", szData, generalUtility.ConvertCultureToDot(xAverage, 4), generalUtility.ConvertCultureToDot(yAverage, 4),
                                    generalUtility.ConvertCultureToDot(zAverage, 4), iLightMeterAvg, iCount.ToString(), generalUtility.ConvertCultureToDot(temperatureAverage, 1));
                            }
                            else
                            {
                                streamWriter.WriteLine("{0},{1},{2},{3},{4},{5},{6}", szData, xAverage.ToString("#0.0000"), yAverage.ToString("#0.0000"),
                                   zAverage.ToString("#0.0000"), iLightMeterAvg, iCount.ToString(), temperatureAverage.ToString("#0.0"));
                            }

                            // The lists are cleared so that each epoch averages only its own rows.
                            objDeviceData.ObjRecordedData.ArrXaxis.Clear();
                            objDeviceData.ObjRecordedData.ArrYaxis.Clear();
                            objDeviceData.ObjRecordedData.ArrZaxis.Clear();
                            objDeviceData.ObjRecordedData.ArrLightMeter.Clear();
                            objDeviceData.ObjRecordedData.ArrButtonStatus.Clear();
                            objDeviceData.ObjRecordedData.ArrTemperature.Clear();

                            pStartTime = tempDateTime.AddSeconds(m_EpochPeriod);
                        }
                    }
                    returnValue = eReturn.SUCCESS;
                }
            }
            catch (Exception)
            {
                returnValue = eReturn.FAILURE;
            }
            finally
            {
                try
                {
                    // A failure while closing replaces any earlier result with OUT_OF_MEMORY.
                    streamWriter.Close();
                }
                catch
                {
                    returnValue = eReturn.OUT_OF_MEMORY;
                }

            }
            return returnValue;
        }

        public void ClearAllInfo()
        {
            //AccX
            m_AccXChecked = false;
            // Resets all flags and the six channel lists. m_DateList, m_CompleteDataFileHeader and
            // m_DataSubsetHeader keep their contents, so a later PlotDataAnalysisGraph finds dates
            // but draws no series.
            m_AccXYValue.Clear();

            //AccY
            m_AccYChecked = false;
            m_AccYYValue.Clear();

            //AccZ
            m_AccZChecked = false;
            m_AccZYValue.Clear();

            //LightMeter
            m_LightMeterChecked = false;

            //ButtonStatus
            m_ButtonStatusChecked = false;

            //Temp
            m_TempChecked = false;

            //others
            m_LightMeterYValue.Clear();
            m_ButtonStatusYValue.Clear();
            m_TempYValue.Clear();
        }
    }
}
