/*
 * Shows one connected device's details, its stored trial and subject settings and its live sensor
 * readings in a user control, and keeps them updating while the control is visible. ActivateView
 * drives the flow. It fetches the device data once through DisplayDeviceCapbilities, which fills
 * the information boxes, the three settings tabs and the sensor grid, then resets the trace chart
 * and starts m_SensorOutputTimer. Each timer tick calls UpdateSensorValue, which fetches fresh
 * data for m_SelectedDeviceId, averages the accelerometer axes over a short rolling window and
 * hands scaled values to the shared DeviceCapabilities object for plotting. Hiding the control
 * stops the timer, and ClearDeviceCapabiltiesUI empties every field and forgets the selected
 * device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using VelmeFen.GeneaLibrary;
using System.Linq;

namespace JalsaVio
{
    public partial class DeviceCapabilitiesUI : UserControl
    {
        /// <summary>
        /// Used both to fetch device data and as the holder of the m_DataTrace* values that
        /// UpdateSensorValue sets just before calling PlotDataTraceGraph on it, so those fields and
        /// the plot call must stay in that order.
        /// </summary>
        private DeviceCapabilities m_DeviceCapabilitiesObject = new DeviceCapabilities();
        /// <summary>
        /// Helper for culture-aware number text, age and BMI; its methods are only called here, and
        /// their results are shown as returned.
        /// </summary>
        GeneralUtility m_GeneralUtility = new GeneralUtility();
        /// <summary>
        /// Device id read by every timer tick; ActivateView does not set it, so callers must assign
        /// SelectedDeviceId before activating a device view or the ticks query with a stale or null
        /// id.
        /// </summary>
        private string m_SelectedDeviceId = null;
        /// <summary>
        /// Same dark grey as the designer's panel and tab backgrounds, so owner-drawn tabs blend
        /// with the pages below them.
        /// </summary>
        private Color m_BackColour = Color.FromArgb(57, 57, 57);
        /// <summary>
        /// Passed unchanged to DeviceAccZAxisTempCompensated wherever the Z-axis value is shown or
        /// averaged, so grid text, the averaging window and the first sample all use the same
        /// compensated value.
        /// </summary>
        const float LIVE_TEMP_COMP = -0.0035f;
        /// <summary>
        /// Rolling window of recent accelerometer samples, one list per axis; the three lists are
        /// always added to and trimmed together, so they keep equal length (at most 10) and their
        /// averages describe the same samples.
        /// </summary>
        private RecordedData m_AvGData = new RecordedData();

        public DeviceCapabilitiesUI()
        {
            // The trace label starts with no text and sits behind the chart, so it takes no
            // visible space until something writes to it.
            InitializeComponent();
            m_DataTraceLabel.Text = null;
            m_DataTraceLabel.SendToBack();
        }

        public string SelectedDeviceId
        {
            get { return m_SelectedDeviceId; }
            set { m_SelectedDeviceId = value; }
        }
        #region UIEvents

        private void DeviceCapabilitiesUI_VisibleChanged(object sender, EventArgs e)
        {
            // Only the hide case is handled here; becoming visible does not restart the timer,
            // which is done by ActivateView.
            if (!Visible)
            {
                // Stopping the timer halts device polling while the control cannot be seen.
                m_SensorOutputTimer.Enabled = false;
            }
        }
        /// <summary>
        /// Shows the clicked row of the Sensor Info data grid in bold and all other rows in regular font
        /// </summary>
        private void SensorInfoDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when a column header is clicked, and that case changes nothing.
            int selectedRow = e.RowIndex;

            if (selectedRow != -1)
            {
                // A new bold Font is built from the grid's own font for the cells and the row
                // header, matching the initial bold state UpdateSensorInfo gives row 0.
                m_SensorInfoDataGrid.Rows[selectedRow].DefaultCellStyle.Font = new Font(m_SensorInfoDataGrid.Font, FontStyle.Bold);
                m_SensorInfoDataGrid.Rows[selectedRow].HeaderCell.Style.Font = new Font(m_SensorInfoDataGrid.Font, FontStyle.Bold);

                // Every other row is reset to regular, so exactly one row shows bold after each
                // click.
                for (int rowIndex = 0; rowIndex < m_SensorInfoDataGrid.Rows.Count; rowIndex++)

                    if (rowIndex != selectedRow)
                    {
                        m_SensorInfoDataGrid.Rows[rowIndex].DefaultCellStyle.Font = new Font(m_SensorInfoDataGrid.Font, FontStyle.Regular);
                        m_SensorInfoDataGrid.Rows[rowIndex].HeaderCell.Style.Font = new Font(m_SensorInfoDataGrid.Font, FontStyle.Regular);
                    }
            }
        }

        /// <summary>
        /// Refreshes the live sensor output on every timer tick
        /// </summary>
        private void m_SensorOutputTimer_Tick(object sender, EventArgs e)
        {
            // Each tick makes one fetch and one grid and chart update; the tick interval is
            // whatever the designer or caller gives the timer.
            UpdateSensorValue();
        }
        #endregion


        #region dataaccessmethods
        #region Publicmethods
        public void ActivateView(string selectedDevice)
        {
            // The HourGlass object lives for the whole activation, including the device fetch, and
            // is disposed when the using block ends.
            using (new HourGlass())
            {
                // Always opens on the first tab (Device Settings) whichever tab was showing
                // before.
                m_ExistingSettingsTabControl.SelectedIndex = 0;
                // With a device, the fields are filled first, then the chart series are created or
                // emptied, and only then is polling started, so the first tick never plots onto
                // stale points. With null, everything is cleared and the timer is stopped instead.
                if (selectedDevice != null)
                {
                    DisplayDeviceCapbilities(selectedDevice);
                    setDataTraceGraphProperties();
                    m_SensorOutputTimer.Enabled = true;
                }
                else
                {
                    ClearDeviceCapabiltiesUI();
                }
                // Shown in both cases, so a null device gives a visible but empty view.
                Show();
            }
        }
        private void ExistingSettingsTabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The first page's background is reset on every tab draw so it keeps the dark colour.
            m_ExistingSettingsTabControl.TabPages[0].BackColor = m_BackColour;
            
            try
            {
                Font tabFont;
                Brush backBrush, foreBrush;
                // The selected tab gets a dark fill and white text; other tabs get the system
                // control colour and the event's own fore colour.
                if (e.Index == m_ExistingSettingsTabControl.SelectedIndex)
                {
                    tabFont = new Font(e.Font, FontStyle.Regular);
                    backBrush = new SolidBrush(m_BackColour);
                    foreBrush = Brushes.White;
                }
                else
                {
                    tabFont = e.Font;
                    backBrush = new SolidBrush(SystemColors.Control);
                    foreBrush = new SolidBrush(e.ForeColor);
                }
                // The tab's text decides which fill shape is used, so renaming the Device Settings
                // page in the designer would change its drawing to the plain rectangle.
                string tabName = m_ExistingSettingsTabControl.TabPages[e.Index].Text;

                //If the tab name is Device Settings stretch the highlighted Device settings tab to include the margin given through the empty tab 
                if (tabName.Equals("Device Settings"))
                {

                    var format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    // The fill starts at x = 4 and runs Width − 4 from there in the graphics'
                    // coordinates rather than from e.Bounds.X, so this tab's highlight is placed
                    // from the left of the strip.
                    e.Graphics.FillRectangle(backBrush, 4, 0, e.Bounds.Width - 4, e.Bounds.Height);
                    Rectangle noRule = e.Bounds;
                    // The text rectangle is moved down 3 pixels and shortened by the same amount,
                    // so the centred caption sits lower in the tab.
                    noRule = new Rectangle(noRule.X, noRule.Y + 3, noRule.Width, noRule.Height - 3);
                    e.Graphics.DrawString(tabName, tabFont, foreBrush, noRule, format);
                    format.Dispose();
                }
                else
                {

                    var format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    e.Graphics.FillRectangle(backBrush, e.Bounds);
                    Rectangle noRule = e.Bounds;
                    noRule = new Rectangle(noRule.X, noRule.Y + 3, noRule.Width, noRule.Height - 3);
                    e.Graphics.DrawString(tabName, tabFont, foreBrush, noRule, format);
                    format.Dispose();
                }
                // Only objects created in this handler are disposed: the selected branch skips the
                // shared Brushes.White, and the unselected branch skips e.Font, which belongs to
                // the event.
                if (e.Index == m_ExistingSettingsTabControl.SelectedIndex)
                {
                    tabFont.Dispose();
                    backBrush.Dispose();
                }
                else
                {
                    backBrush.Dispose();
                    foreBrush.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any drawing exception is shown in a modal message box owned by this control and
                // is not rethrown.
                MessageBox.Show(this, ex.Message.ToString(), "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Privatemethods
        /// <summary>
        /// Collect different information of the device
        /// </summary>
        /// <param name="selectedDeviceId">Selected device id</param>
        public eReturn DisplayDeviceCapbilities(string selectedDeviceId)
        {
            eReturn Result = eReturn.FAILURE;
            DeviceData deviceObject = new DeviceData();
            // The out parameter replaces the DeviceData built above; the screen is filled only
            // when the call reports SUCCESS and returns a non-null object, otherwise FAILURE is
            // returned and the fields keep their old text.
            Result = m_DeviceCapabilitiesObject.GetDeviceCapabilitiesInfo(selectedDeviceId, out deviceObject);

            if (Result == eReturn.SUCCESS)
            {
                if (deviceObject != null)
                {
                    string deviceStatus = deviceObject.ObjDeviceStatusInfo.DeviceStatus;
                    // Fills the device information box, then the three settings tabs, then
                    // rebuilds the sensor grid, which also reseeds the averaging window with this
                    // first sample.
                    DisplayDeviceInformation(deviceObject);
                    DisplayExistingSettings(deviceObject);
                    UpdateSensorInfo(deviceObject);
                    Result = eReturn.SUCCESS;
                }
            }

            return Result;
        }

        /// <summary>
        /// Displays all the device relating details
        /// </summary>
        private void DisplayDeviceInformation(DeviceData deviceObject)
        {
            m_DeviceUSCTextBox.Text = deviceObject.ObjDeviceInfo.DeviceUniqueSerialCode;
            m_DeviceTypeTextBox.Text = deviceObject.ObjDeviceInfo.DeviceType;
            m_DeviceModelTextBox.Text = deviceObject.ObjDeviceInfo.DeviceModel;
            m_FirmwareVersionTextBox.Text = deviceObject.ObjDeviceInfo.FirmwareVersion;
            try
            {
                // Building a real DateTime checks the stored fields; an impossible value such as
                // month 0 or day 31 in April throws and falls to the catch, which formats the raw
                // numbers without checking them.
                DateTime deviceDateTime = new DateTime(deviceObject.ObjDeviceInfo.CalibrationDate.Year, deviceObject.ObjDeviceInfo.CalibrationDate.Month, deviceObject.ObjDeviceInfo.CalibrationDate.Date, deviceObject.ObjDeviceInfo.CalibrationDate.Hour, deviceObject.ObjDeviceInfo.CalibrationDate.Minute, deviceObject.ObjDeviceInfo.CalibrationDate.Second, deviceObject.ObjDeviceInfo.CalibrationDate.Millisecond);
                // In a custom format string ':' stands for the culture's time separator, so the
                // text can come out with another character; the code below changes it back to ':'.
                m_CalibrationDateTextBox.Text = deviceDateTime.ToString("yyyy-MM-dd HH:mm:ss:fff");
                //if system culture doesnt use ':" as TimeSeparator then replace it with normal ":"

                if (":" != CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator)
                {
                    m_CalibrationDateTextBox.Text = m_CalibrationDateTextBox.Text.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
                }
            }
            catch
            {
                // dateString starts as null because GetDateTimeFormat appends to it, and appending
                // to a null string in C# acts like appending to an empty one.
                string dateString = null;
                GetDateTimeFormat(deviceObject.ObjDeviceInfo.CalibrationDate, ref dateString);
                m_CalibrationDateTextBox.Text = dateString;
            }
            float memSize = 0.0f;
            // The stored size is divided by ten before display, for example a stored 80 shows as
            // "8 Gbyte" and 5 shows as "0.5 Gbyte"; the float's ToString uses the current
            // culture's decimal sign.
            memSize = (float)deviceObject.ObjDeviceInfo.MemorySize / 10.0f;

            m_MemorySizeTextBox.Text = memSize.ToString() + " Gbyte";
            m_BatterySizeTypeTextBox.Text = deviceObject.ObjDeviceInfo.BatterySizeAndType;
        }

        /// <summary>
        /// Updates with the existing settings
        /// </summary>
        private void DisplayExistingSettings(DeviceData deviceObject)
        {
            int measPeriodInDays = 0;
            int hours = 0;
            // The stored frequency is shown as its plain number; the designer's "Hz" label
            // supplies the unit.
            m_MeasurementFqTextBox.Text = deviceObject.ObjDeviceInfo.MeasurementFreq.ToString();
            // MeasurementPeriod is in hours and is split into whole days and leftover hours, for
            // example 168 gives "7 days" and 50 gives "2 days 2 hours".
            measPeriodInDays = deviceObject.ObjDeviceInfo.MeasurementPeriod / 24;
            if (deviceObject.ObjDeviceInfo.MeasurementPeriod % 24 == 0)
            {
                m_MeasurementPeriodTextBox.Text = measPeriodInDays.ToString() + " days";
            }
            else
            {
                hours = deviceObject.ObjDeviceInfo.MeasurementPeriod % 24;
                m_MeasurementPeriodTextBox.Text = measPeriodInDays.ToString() + " days " + hours.ToString() + " hours";
            }
            // Clearing the cached culture data makes the next DateTime.Now and separator lookups
            // use the machine's current time zone and regional settings rather than values cached
            // earlier.
            CultureInfo.CurrentCulture.ClearCachedData();
            m_PCTimeTextBox.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
            //if system culture doesnt use ':" as TimeSeparator then replace it with normal ":"
            if (":" != CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator)
            {
                m_PCTimeTextBox.Text = m_PCTimeTextBox.Text.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
            }

            try
            {
                // The device clock goes through the same DateTime check as the calibration date;
                // on failure the device time and device time zone boxes keep their previous text,
                // and a message is written to the main form's status strip.
                DateTime deviceDateTime = new DateTime(deviceObject.ObjDeviceStatusInfo.DeviceTime.Year, deviceObject.ObjDeviceStatusInfo.DeviceTime.Month, deviceObject.ObjDeviceStatusInfo.DeviceTime.Date, deviceObject.ObjDeviceStatusInfo.DeviceTime.Hour, deviceObject.ObjDeviceStatusInfo.DeviceTime.Minute, deviceObject.ObjDeviceStatusInfo.DeviceTime.Second, deviceObject.ObjDeviceStatusInfo.DeviceTime.Millisecond);
                m_CurrentDeviceTimeTextBox.Text = deviceDateTime.ToString("yyyy-MM-dd HH:mm:ss:fff");
                //if system culture doesnt use ':" as TimeSeparator then replace it with normal ":"

                if (":" != CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator)
                {
                    m_CurrentDeviceTimeTextBox.Text = m_CurrentDeviceTimeTextBox.Text.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, ":");
                }
                m_CurrentDeviceTimeZoneTextBox.Text = deviceObject.ObjDeviceInfo.TimeZone;
            }
            catch (Exception ex)
            {
                JalsaVioForm.m_StatusMessageLabelToolStrip.Text = "Unable to display existing Device time since it is not in a proper format";
            }

            //Time Zone Offeset
            TimeZone localZone = TimeZone.CurrentTimeZone;
            // The offset comes from the local zone at the present moment, so it includes any
            // daylight saving in effect now.
            DateTime currentDate = DateTime.Now;
            TimeSpan currentOffset = localZone.GetUtcOffset(currentDate);
            // TimeSpan text looks like "05:30:00" or "-08:00:00"; splitting on ':' puts the signed
            // hours in element 0 and the minutes in element 1.
            string timeDiff = currentOffset.ToString();
            string[] dateTime = timeDiff.Split(new char[] { ':' });
            
            // A negative offset already carries its '-', giving "GMT -08:00", while a positive one
            // needs an explicit '+', giving "GMT +05:30".
            if (timeDiff.Contains("-"))
            {
                m_PCTimeZoneTextBox.Text = "GMT " + dateTime[0] + ":" + dateTime[1];
            }
            else
            {
                m_PCTimeZoneTextBox.Text = "GMT +" + dateTime[0] + ":" + dateTime[1];
            }

            m_DeviceStatusTextBox.Text = deviceObject.ObjDeviceStatusInfo.DeviceStatus;
            m_StudyCentreTextBox.Text = deviceObject.ObjTrialInfo.StudyCentre;
            m_StudyCodeTextBox.Text = deviceObject.ObjTrialInfo.StudyCode;
            m_InvestigatorIDTextBox.Text = deviceObject.ObjTrialInfo.InvestigatorID;
            m_ExerciseTypeTextBox.Text = deviceObject.ObjTrialInfo.ExerciseType;
            m_TrialNotesTextBox.Text = deviceObject.ObjTrialInfo.TrialNotes;

            m_BodyLocationTextBox.Text = deviceObject.ObjSubjectInfo.BodyLocation;
            m_SubjectCodeTextBox.Text = deviceObject.ObjSubjectInfo.SubjectCode;
            string dateOfBirth = null;
            // A birth year of 1800 is treated as "no date recorded" and leaves the box empty.
            if (deviceObject.ObjSubjectInfo.DateOfBirth.Year == 1800)
            {
                dateOfBirth = null;
                m_DOBTextBox.Text = dateOfBirth;
            }
            else
            {
                // The age step below checks this box's text rather than the date, so the age is
                // shown only when a date was written here.
                m_DOBTextBox.Text = deviceObject.ObjSubjectInfo.DateOfBirth.ToString("yyyy-MM-dd");
            }

            //Calculate age 
            if (m_DOBTextBox.Text != "" && m_DOBTextBox.Text != null)
            {
                int age = 0;
                // Age comes from the helper using only the date part of the stored birth date.
                age =  m_GeneralUtility.CalculateAge(deviceObject.ObjSubjectInfo.DateOfBirth.Date);
                m_AgeTextBox.Text = age.ToString();
            }
            else
            {
                m_AgeTextBox.Text = null;
            }

            // A weight or height of exactly 0 means "not set" and leaves the box empty; setting a
            // TextBox's Text to null leaves it as an empty string, which the BMI check below
            // relies on.
            if (deviceObject.ObjSubjectInfo.Weight != 0.0f)
            {
                m_WeightTextBox.Text = deviceObject.ObjSubjectInfo.Weight.ToString();
            }
            else
            {
                m_WeightTextBox.Text = null;
            }

            if (deviceObject.ObjSubjectInfo.Height != 0.0f)
            {
                m_HeightTextBox.Text = deviceObject.ObjSubjectInfo.Height.ToString();
            }
            else
            {
                m_HeightTextBox.Text = null;
            }

            m_SexTextBox.Text = deviceObject.ObjSubjectInfo.Sex;

            //Calculate BMI
            if ((m_WeightTextBox.Text != "") && (m_HeightTextBox.Text != ""))
            {
                // BMI is worked out only when both weight and height boxes were filled, and it is
                // shown with two decimals, for example 22.857 becomes "22.86".
                float BMI = 0.0f;
                BMI = m_GeneralUtility.CalculateBMI(deviceObject.ObjSubjectInfo.Weight, deviceObject.ObjSubjectInfo.Height);
                m_BMITextBox.Text = BMI.ToString("#0.00");

            }
            else
            {
                m_BMITextBox.Text = null;
            }

            m_HandednessTextBox.Text = deviceObject.ObjSubjectInfo.Handedness;
            m_SubjectNotesTextBox.Text = deviceObject.ObjSubjectInfo.SubjectNotes;
        }

        private void UpdateSensorInfo(DeviceData deviceObject)
        {
            // The grid is rebuilt from scratch for each device; row positions are fixed: 0 to 2
            // for the accelerometer axes, 3 for the light meter, 4 for the button and 5 for
            // temperature. UpdateSensorValue writes into those same indices.
            m_SensorInfoDataGrid.Rows.Clear();
            string text = null;
            #region StaticInfo
            #region AccelaratoroX-axis
            //Add a row in the data grid for Accelarator X-axis range, resolution, units and current output
            m_SensorInfoDataGrid.Rows.Add();
            //Assign the name for the accelerator x-axis 
            m_SensorInfoDataGrid.Rows[0].HeaderCell.Value = "Acc X-axis";
            // Each row header colour matches its chart series colour set in
            // setDataTraceGraphProperties, so the grid doubles as the chart legend.
            m_SensorInfoDataGrid.Rows[0].HeaderCell.Style.ForeColor = Color.Crimson;
            //Make the data allignment as Middle Center in all the columns of the accelerator x-axis
            m_SensorInfoDataGrid.Rows[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The single accelerometer range string is trimmed and then used for all three axes.
            string AccerlatorXRange = deviceObject.ObjDeviceInfo.AccRange;
            AccerlatorXRange = AccerlatorXRange.Trim();

            //Acclerator X-axis Range
            m_SensorInfoDataGrid.Rows[0].Cells[0].Value = AccerlatorXRange;
            // Accelerator X-axis Units
            m_SensorInfoDataGrid.Rows[0].Cells[2].Value = deviceObject.ObjDeviceInfo.AccUnits.Replace(" ", string.Empty);

            #endregion
            #region Accelerator Y-axis
            m_SensorInfoDataGrid.Rows.Add();
            m_SensorInfoDataGrid.Rows[1].HeaderCell.Value = "Acc Y-axis";
            m_SensorInfoDataGrid.Rows[1].HeaderCell.Style.ForeColor = Color.LimeGreen;
            m_SensorInfoDataGrid.Rows[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            //Accelerator Y-axis Range
            m_SensorInfoDataGrid.Rows[1].Cells[0].Value = AccerlatorXRange;
            // Accelerator Y-axis Units
            m_SensorInfoDataGrid.Rows[1].Cells[2].Value = deviceObject.ObjDeviceInfo.AccUnits.Replace(" ", string.Empty);

            #endregion
            #region Accelerator Z-axis
            m_SensorInfoDataGrid.Rows.Add();
            m_SensorInfoDataGrid.Rows[2].HeaderCell.Value = "Acc Z-axis";
            m_SensorInfoDataGrid.Rows[2].HeaderCell.Style.ForeColor = Color.DeepSkyBlue;
            m_SensorInfoDataGrid.Rows[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            //Accelerator Z-axis Range
            m_SensorInfoDataGrid.Rows[2].Cells[0].Value = AccerlatorXRange;
            // Accelerator Z-axis Units
            m_SensorInfoDataGrid.Rows[2].Cells[2].Value = deviceObject.ObjDeviceInfo.AccUnits.Replace(" ", string.Empty);
            #endregion

            //Since the resolution doesnt change for the accelerator only once the resolution is accessed 
            m_AvGData.ArrXaxis.Clear();
            // The window is emptied and seeded with this fetch's reading, so the averages shown
            // after switching devices never mix in samples from the previous device.
            m_AvGData.ArrYaxis.Clear();
            m_AvGData.ArrZaxis.Clear();

            m_AvGData.ArrXaxis.Add(deviceObject.ObjDeviceStatusInfo.AccXaxis);
            m_AvGData.ArrYaxis.Add(deviceObject.ObjDeviceStatusInfo.AccYaxis);
            m_AvGData.ArrZaxis.Add(deviceObject.DeviceAccZAxisTempCompensated(LIVE_TEMP_COMP));
            //if system culture doesnt use '.' as NumberDecimalSeparator update the values accordingly
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
            {
                // With a non-'.' decimal separator, values go through GetValueAccordingToCulture.
                // The live values use 4 decimals.
                m_SensorInfoDataGrid.Rows[0].Cells[1].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceInfo.AccResolution).Trim();
                m_SensorInfoDataGrid.Rows[0].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceStatusInfo.AccXaxis, 4);
                m_SensorInfoDataGrid.Rows[1].Cells[1].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceInfo.AccResolution).Trim();
                m_SensorInfoDataGrid.Rows[1].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceStatusInfo.AccYaxis, 4);
                m_SensorInfoDataGrid.Rows[2].Cells[1].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceInfo.AccResolution).Trim();
                m_SensorInfoDataGrid.Rows[2].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.DeviceAccZAxisTempCompensated(LIVE_TEMP_COMP), 4);
            }
            else
            {
                // The resolution is stored as text with a '.' decimal sign, so it is parsed with
                // the invariant culture and shown with four decimals, for example "0.5" becomes
                // "0.5000".
                m_SensorInfoDataGrid.Rows[0].Cells[1].Value = Convert.ToDouble(deviceObject.ObjDeviceInfo.AccResolution, CultureInfo.InvariantCulture).ToString("#0.0000"); ;
                m_SensorInfoDataGrid.Rows[0].Cells[3].Value = deviceObject.ObjDeviceStatusInfo.AccXaxis.ToString("#0.0000");
                m_SensorInfoDataGrid.Rows[1].Cells[1].Value = Convert.ToDouble(deviceObject.ObjDeviceInfo.AccResolution, CultureInfo.InvariantCulture).ToString("#0.0000"); ;
                m_SensorInfoDataGrid.Rows[1].Cells[3].Value = deviceObject.ObjDeviceStatusInfo.AccYaxis.ToString("#0.0000");
                m_SensorInfoDataGrid.Rows[2].Cells[1].Value = Convert.ToDouble(deviceObject.ObjDeviceInfo.AccResolution, CultureInfo.InvariantCulture).ToString("#0.0000"); ;
                // The Z-axis live value is the temperature-compensated one, the same value that
                // was placed in the averaging window above.
                m_SensorInfoDataGrid.Rows[2].Cells[3].Value = deviceObject.DeviceAccZAxisTempCompensated(LIVE_TEMP_COMP).ToString("#0.0000");

            }
            #region LightMeter
            if (deviceObject.ObjDeviceInfo.LightSensorPresent)
            {
                m_SensorInfoDataGrid.Rows.Add();
                string rangeIndoor = deviceObject.ObjDeviceInfo.LightmeterRange;
               
                // Only the first 9 characters of the light meter range are kept, for example a
                // 20-character string keeps its characters 0 to 8; Remove needs the string to be
                // at least 9 characters long or it throws.
                int indexSpace = rangeIndoor.Length;
                text = rangeIndoor.Remove(9, indexSpace - 9);
                //Assign the name for the Lightmeter sensor 
                m_SensorInfoDataGrid.Rows[3].HeaderCell.Value = "Light Meter";
                m_SensorInfoDataGrid.Rows[3].HeaderCell.Style.ForeColor = Color.DeepPink;
                m_SensorInfoDataGrid.Rows[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //Lightmeter Range
                m_SensorInfoDataGrid.Rows[3].Cells[0].Value = text;
                //Lightmeter Resolution
                m_SensorInfoDataGrid.Rows[3].Cells[1].Value = deviceObject.ObjDeviceInfo.LightmeterResolution.Trim();
                // Lightmeter Units
                m_SensorInfoDataGrid.Rows[3].Cells[2].Value = deviceObject.ObjDeviceInfo.LightmeterUnits.Replace(" ", string.Empty);
                //Live Lightmeter Current Output 
                m_SensorInfoDataGrid.Rows[3].Cells[3].Value = Convert.ToInt16(deviceObject.ObjDeviceStatusInfo.LightMeter).ToString();
            }
            #endregion
            #endregion

            #region ButtonSensor
            if (deviceObject.ObjDeviceInfo.ButtonPresent)
            {
                // Rows 4 and 5 are fixed, so a missing light sensor leaves row 3 empty.
                while (m_SensorInfoDataGrid.Rows.Count <= 4)
                {
                    // Blank rows are added until index 4 exists, whatever sensors came before it.
                    m_SensorInfoDataGrid.Rows.Add();
                }
                //Assign the name for the Button sensor 
                m_SensorInfoDataGrid.Rows[4].HeaderCell.Value = "Button Status";
                m_SensorInfoDataGrid.Rows[4].HeaderCell.Style.ForeColor = Color.Goldenrod;
                m_SensorInfoDataGrid.Rows[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //Button Range
                m_SensorInfoDataGrid.Rows[4].Cells[0].Value = "1 or 0";
                //Live Button Current Output
                m_SensorInfoDataGrid.Rows[4].Cells[3].Value = deviceObject.ObjDeviceStatusInfo.ButtonStatus;
            }
            #endregion
            #region Temperature Sensor
            if (deviceObject.ObjDeviceInfo.TempSensorPresent)
            {
                // Rows are padded up to index 5, so without a button sensor row 4 stays as an
                // empty row above the temperature row.
                while (m_SensorInfoDataGrid.Rows.Count <= 5)
                {
                    m_SensorInfoDataGrid.Rows.Add();
                }
                string range = deviceObject.ObjDeviceInfo.TemperatureRange;
                int charIndex = range.Length;
                // Only the first 7 characters of the temperature range are kept; a shorter string
                // makes Remove throw.
                text = range.Remove(7, charIndex - 7);
                //Assign the name for the Temperature sensor 
                m_SensorInfoDataGrid.Rows[5].HeaderCell.Value = "Temperature";
                m_SensorInfoDataGrid.Rows[5].HeaderCell.Style.ForeColor = Color.MediumOrchid;
                m_SensorInfoDataGrid.Rows[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //Temp Range
                m_SensorInfoDataGrid.Rows[5].Cells[0].Value = text;
                // Temp Units
                m_SensorInfoDataGrid.Rows[5].Cells[2].Value = deviceObject.ObjDeviceInfo.TemperatureUnits.Replace(" ", string.Empty);
                //if system culture doesnt use '.' as NumberDecimalSeparator update the values accordingly
                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                {
                    //Temp Resolution
                    m_SensorInfoDataGrid.Rows[5].Cells[1].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceInfo.TemperatureResolution).Trim();
                    //Live Temperature Current Output 
                    m_SensorInfoDataGrid.Rows[5].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceStatusInfo.Temperature, 1).Trim();
                }
                else
                {
                    //Temp Resolution
                    m_SensorInfoDataGrid.Rows[5].Cells[1].Value = Convert.ToDouble(deviceObject.ObjDeviceInfo.TemperatureResolution, CultureInfo.InvariantCulture).ToString("#0.0"); ;
                    // Temperature resolution and reading are shown with one decimal, for example
                    // 23.46 shows as "23.5".
                    m_SensorInfoDataGrid.Rows[5].Cells[3].Value = deviceObject.ObjDeviceStatusInfo.Temperature.ToString("#0.0");
                }
            }

            #endregion

            //Make the appearance of the AccelaratorX-axis  selected initially
            m_SensorInfoDataGrid.Rows[0].DefaultCellStyle.Font = new Font(m_SensorInfoDataGrid.Font, FontStyle.Bold);
            // Row 0 starts bold, the same look SensorInfoDataGrid_CellClick gives a clicked row.
            m_SensorInfoDataGrid.Rows[0].HeaderCell.Style.Font = new Font(m_SensorInfoDataGrid.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Updates the sensor output values on the UI
        /// </summary>
        private void UpdateSensorValue()
        {
            DeviceData deviceObject = new DeviceData();
            // The full capability record is fetched again on every tick, and the sensor output is
            // read into it; if either call fails the tick leaves the grid and chart unchanged.
            eReturn caps = m_DeviceCapabilitiesObject.GetDeviceCapabilitiesInfo(m_SelectedDeviceId, out deviceObject);
            if ((caps == eReturn.SUCCESS) && (m_DeviceCapabilitiesObject.GetSensorOutputData(m_SelectedDeviceId, deviceObject) == eReturn.SUCCESS))
            {
                // Until 10 samples are held, new readings are appended; after that the oldest is
                // dropped before each append, so the average always covers the latest 10 ticks.
                // For example, with samples s1 to s10 held, the next tick drops s1 and averages s2
                // to s11.
                if (m_AvGData.ArrXaxis.Count < 10)
                {
                    m_AvGData.ArrXaxis.Add(deviceObject.ObjDeviceStatusInfo.AccXaxis);
                    m_AvGData.ArrYaxis.Add(deviceObject.ObjDeviceStatusInfo.AccYaxis);
                    m_AvGData.ArrZaxis.Add((deviceObject.DeviceAccZAxisTempCompensated(LIVE_TEMP_COMP)));
                }
                else
                {
                    m_AvGData.ArrXaxis.RemoveAt(0);
                    m_AvGData.ArrYaxis.RemoveAt(0);
                    m_AvGData.ArrZaxis.RemoveAt(0);
                    m_AvGData.ArrXaxis.Add(deviceObject.ObjDeviceStatusInfo.AccXaxis);
                    m_AvGData.ArrYaxis.Add(deviceObject.ObjDeviceStatusInfo.AccYaxis);
                    m_AvGData.ArrZaxis.Add((deviceObject.DeviceAccZAxisTempCompensated(LIVE_TEMP_COMP)));
                }

                //if system culture doesnt use '.' as NumberDecimalSeparator update the values accordingly
                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                {
                    // The current output column for the three axes shows the window average, not
                    // the latest single reading; the first, unaveraged value set in
                    // UpdateSensorInfo is overwritten on the first successful tick.
                    m_SensorInfoDataGrid.Rows[0].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture((m_AvGData.ArrXaxis.Average()), 4); ;
                    m_SensorInfoDataGrid.Rows[1].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture((m_AvGData.ArrYaxis.Average()), 4); ;
                    m_SensorInfoDataGrid.Rows[2].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture((m_AvGData.ArrZaxis.Average()), 4); ;

                }
                else
                {
                    m_SensorInfoDataGrid.Rows[0].Cells[3].Value = m_AvGData.ArrXaxis.Average().ToString("#0.0000");
                    m_SensorInfoDataGrid.Rows[1].Cells[3].Value = m_AvGData.ArrYaxis.Average().ToString("#0.0000");
                    m_SensorInfoDataGrid.Rows[2].Cells[3].Value = m_AvGData.ArrZaxis.Average().ToString("#0.0000");
                }

                // These writes assume rows 3, 4 and 5 exist whenever the matching sensor flag is
                // set, which UpdateSensorInfo makes true for the same device.
                if (deviceObject.ObjDeviceInfo.LightSensorPresent)
                {
                    m_SensorInfoDataGrid.Rows[3].Cells[3].Value = Convert.ToInt16(deviceObject.ObjDeviceStatusInfo.LightMeter).ToString();
                }
                if (deviceObject.ObjDeviceInfo.ButtonPresent)
                {
                    m_SensorInfoDataGrid.Rows[4].Cells[3].Value = deviceObject.ObjDeviceStatusInfo.ButtonStatus;
                }
                if (deviceObject.ObjDeviceInfo.TempSensorPresent)
                {
                    //if system culture doesnt use '.' as NumberDecimalSeparator update the values accordingly
                    if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                    {
                        m_SensorInfoDataGrid.Rows[5].Cells[3].Value = m_GeneralUtility.GetValueAccordingToCulture(deviceObject.ObjDeviceStatusInfo.Temperature, 1);
                    }
                    else
                    {
                        m_SensorInfoDataGrid.Rows[5].Cells[3].Value = deviceObject.ObjDeviceStatusInfo.Temperature.ToString("#0.0");
                    }
                }

                // The parts are joined without zero-padding, for example month 3, day 7, hour 9,
                // minute 5 give "-3-7 9:5"; this text is handed to the plotting object as the
                // sample's time label.
                string deviceTime = deviceObject.ObjDeviceStatusInfo.DeviceTime.Year + "-" + deviceObject.ObjDeviceStatusInfo.DeviceTime.Month + "-" + deviceObject.ObjDeviceStatusInfo.DeviceTime.Date + " " + deviceObject.ObjDeviceStatusInfo.DeviceTime.Hour + ":" + deviceObject.ObjDeviceStatusInfo.DeviceTime.Minute + ":" + deviceObject.ObjDeviceStatusInfo.DeviceTime.Second + ":" + deviceObject.ObjDeviceStatusInfo.DeviceTime.Millisecond;
                m_DeviceCapabilitiesObject.m_DataTraceDateList = deviceTime;
                // The normalised accelerometer values go to the chart, while the grid shows the
                // averaged raw values, so the two views are scaled differently.
                m_DeviceCapabilitiesObject.m_DataTraceAccXYValue = deviceObject.DeviceAccXAxisNormalised;
                m_DeviceCapabilitiesObject.m_DataTraceAccYYValue = deviceObject.DeviceAccYAxisNormalised;
                m_DeviceCapabilitiesObject.m_DataTraceAccZYValue = deviceObject.DeviceAccZAxisNormalised;

                // Light is scaled by 5000 and clamped to 0..1, for example 2500 plots at 0.5 and
                // 7000 is capped at 1.
                m_DeviceCapabilitiesObject.m_DataTraceLightMeterYValue = deviceObject.ObjDeviceStatusInfo.LightMeter / 5000f;
                if (m_DeviceCapabilitiesObject.m_DataTraceLightMeterYValue < 0)
                {
                    m_DeviceCapabilitiesObject.m_DataTraceLightMeterYValue = 0;
                }
                else if (m_DeviceCapabilitiesObject.m_DataTraceLightMeterYValue > 1)
                {
                    m_DeviceCapabilitiesObject.m_DataTraceLightMeterYValue = 1;
                }
                // ButtonStatus is text and is parsed with the invariant culture, so a non-numeric
                // status throws here.
                double value = Convert.ToDouble(deviceObject.ObjDeviceStatusInfo.ButtonStatus, CultureInfo.InvariantCulture);
                //Button values 1 and 0 are mapped to 0.875 and 0.625 to show the graph properly
                m_DeviceCapabilitiesObject.m_DataTraceButtonStatusYValue = ((value * 2) + 5) / 8;
                // Clamping keeps values outside 0 and 1 inside the plot, for example a status of 2
                // would give 9/8 and is capped at 1.
                if (m_DeviceCapabilitiesObject.m_DataTraceButtonStatusYValue < 0)
                {
                    m_DeviceCapabilitiesObject.m_DataTraceButtonStatusYValue = 0;
                }
                else if (m_DeviceCapabilitiesObject.m_DataTraceButtonStatusYValue > 1)
                {
                    m_DeviceCapabilitiesObject.m_DataTraceButtonStatusYValue = 1;
                }

                // Temperature is scaled against 70 and clamped to 0..1, so 70 or more plots at the
                // top and anything below 0 plots at the bottom.
                m_DeviceCapabilitiesObject.m_DataTraceTempYValue = deviceObject.ObjDeviceStatusInfo.Temperature / 70;
                if (m_DeviceCapabilitiesObject.m_DataTraceTempYValue < 0)
                {
                    m_DeviceCapabilitiesObject.m_DataTraceTempYValue = 0;
                }
                else if (m_DeviceCapabilitiesObject.m_DataTraceTempYValue > 1)
                {
                    m_DeviceCapabilitiesObject.m_DataTraceTempYValue = 1;
                }

                // Plotting reads all the m_DataTrace* fields just set, so any new trace value must
                // be assigned before this call.
                m_DeviceCapabilitiesObject.PlotDataTraceGraph(m_DataTraceGraph);

            }

        }

        public void setDataTraceGraphProperties()
        {
            string seriesName = null;
            // The X axis is fixed to 0..60 with no margin, so the visible trace covers up to 60
            // points on a fixed scale.
            m_DataTraceGraph.ChartAreas["DataTraceChartArea"].AxisX.IsMarginVisible = false;
            m_DataTraceGraph.ChartAreas["DataTraceChartArea"].AxisX.Maximum = 60.0;
            // Series are created only when the chart has none, which happens on the first
            // activation and again after ClearDeviceCapabiltiesUI empties the Series collection.
            // The series names below are the keys used for the point clearing at the end of this
            // method.
            if (m_DataTraceGraph.Series.Count == 0)
            {

                //Add series
                seriesName = "AccX";
                // Each series colour matches the row header colour of the same sensor in the grid.
                m_DataTraceGraph.Series.Add(seriesName);

                //set the specified parameters for the series
                m_DataTraceGraph.Series[seriesName].ChartType = SeriesChartType.Line;
                m_DataTraceGraph.Series[seriesName].BorderWidth = 1;
                m_DataTraceGraph.Series[seriesName].Color = Color.Crimson;
                m_DataTraceGraph.Series[seriesName].Enabled = true;

                //Add series
                seriesName = "AccY";
                m_DataTraceGraph.Series.Add(seriesName);

                //set the specified parameters for the series
                m_DataTraceGraph.Series[seriesName].ChartType = SeriesChartType.Line;
                m_DataTraceGraph.Series[seriesName].BorderWidth = 1;
                m_DataTraceGraph.Series[seriesName].Color = Color.LimeGreen;
                m_DataTraceGraph.Series[seriesName].Enabled = true;


                //Add series
                seriesName = "AccZ";
                m_DataTraceGraph.Series.Add(seriesName);

                //set the specified parameters for the series
                m_DataTraceGraph.Series[seriesName].ChartType = SeriesChartType.Line;
                m_DataTraceGraph.Series[seriesName].BorderWidth = 1;
                m_DataTraceGraph.Series[seriesName].Color = Color.DeepSkyBlue;
                m_DataTraceGraph.Series[seriesName].Enabled = true;

                //Add series
                seriesName = "LightMeter";
                m_DataTraceGraph.Series.Add(seriesName);

                //set the specified parameters for the series
                m_DataTraceGraph.Series[seriesName].ChartType = SeriesChartType.Line;
                m_DataTraceGraph.Series[seriesName].BorderWidth = 1;
                m_DataTraceGraph.Series[seriesName].Color = Color.DeepPink;


                //Add series
                seriesName = "ButtonStatus";
                m_DataTraceGraph.Series.Add(seriesName);

                //set the specified parameters for the series
                m_DataTraceGraph.Series[seriesName].ChartType = SeriesChartType.Line;
                m_DataTraceGraph.Series[seriesName].BorderWidth = 1;
                m_DataTraceGraph.Series[seriesName].Color = Color.Goldenrod;
                m_DataTraceGraph.Series[seriesName].Enabled = true;

                //Add series
                seriesName = "Temp";
                m_DataTraceGraph.Series.Add(seriesName);

                //set the specified parameters for the series
                m_DataTraceGraph.Series[seriesName].ChartType = SeriesChartType.Line;
                m_DataTraceGraph.Series[seriesName].BorderWidth = 1;
                m_DataTraceGraph.Series[seriesName].Color = Color.MediumOrchid;
                m_DataTraceGraph.Series[seriesName].Enabled = true;

                //Custom axix lables for data trace graph
                m_DataTraceGraph.ChartAreas["DataTraceChartArea"].AxisY.CustomLabels.Add(0, 0.1, "Min");
                // Two custom Y-axis labels replace numeric ticks: "Min" over the range 0 to 0.1
                // and "Max" over the range 0 to 2.
                m_DataTraceGraph.ChartAreas["DataTraceChartArea"].AxisY.CustomLabels.Add(0, 2, "Max");
            }

            // Clearing old points on every activation starts a newly selected device's trace from
            // an empty chart while keeping the series settings.
            if (m_DataTraceGraph.Series["AccX"].Points.Count != 0)
            {
                m_DataTraceGraph.Series["AccX"].Points.Clear();
            }
            if (m_DataTraceGraph.Series["AccY"].Points.Count != 0)
            {
                m_DataTraceGraph.Series["AccY"].Points.Clear();
            }
            if (m_DataTraceGraph.Series["AccZ"].Points.Count != 0)
            {
                m_DataTraceGraph.Series["AccZ"].Points.Clear();
            }
            if (m_DataTraceGraph.Series["LightMeter"].Points.Count != 0)
            {
                m_DataTraceGraph.Series["LightMeter"].Points.Clear();
            }
            if (m_DataTraceGraph.Series["ButtonStatus"].Points.Count != 0)
            {
                m_DataTraceGraph.Series["ButtonStatus"].Points.Clear();
            }
            if (m_DataTraceGraph.Series["Temp"].Points.Count != 0)
            {
                m_DataTraceGraph.Series["Temp"].Points.Clear();
            }
        }

        #endregion

        #region clear
        public void ClearDeviceCapabiltiesUI()
        {
            m_DeviceUSCTextBox.Text = null;
            m_DeviceTypeTextBox.Text = null;
            m_DeviceModelTextBox.Text = null;
            m_FirmwareVersionTextBox.Text = null;
            m_CalibrationDateTextBox.Text = null;
            m_MemorySizeTextBox.Text = null;
            m_BatterySizeTypeTextBox.Text = null;


            m_MeasurementFqTextBox.Text = null;
            m_MeasurementPeriodTextBox.Text = null;
            m_PCTimeTextBox.Text = null;
            m_CurrentDeviceTimeTextBox.Text = null;
            m_CurrentDeviceTimeZoneTextBox.Text = null;
            m_PCTimeZoneTextBox.Text = null;
            m_DeviceStatusTextBox.Text = null;

            m_StudyCentreTextBox.Text = null;
            m_StudyCodeTextBox.Text = null;
            m_InvestigatorIDTextBox.Text = null;
            m_ExerciseTypeTextBox.Text = null;
            m_TrialNotesTextBox.Text = null;

            m_BodyLocationTextBox.Text = null;
            m_SubjectCodeTextBox.Text = null;
            m_AgeTextBox.Text = null;
            m_WeightTextBox.Text = null;
            m_HeightTextBox.Text = null;
            m_SexTextBox.Text = null;
            m_BMITextBox.Text = null;
            m_HandednessTextBox.Text = null;
            m_SubjectNotesTextBox.Text = null;
            m_DOBTextBox.Text = null;

            // Rows are removed rather than blanked, so UpdateSensorInfo must run again before any
            // code indexes grid rows.
            m_SensorInfoDataGrid.Rows.Clear();

            // Removing the series makes the next setDataTraceGraphProperties call rebuild them,
            // including the custom labels.
            m_DataTraceGraph.Series.Clear();
            m_DataTraceLabel.Text = null; 
            // Stopping the timer and nulling the id means no tick can poll a device after the view
            // is cleared.
            m_SensorOutputTimer.Enabled = false;
            m_SelectedDeviceId = null;
        }
        #endregion

        /// <summary>
        /// Builds the date text by hand for values DateTime rejects: year padded to 4 digits,
        /// month, day, hour, minute and second to 2, and milliseconds to 3. The date and time are
        /// joined with ':', for example year 98, month 3, day 7, 9:05:00 and 42 ms give
        /// "0098-03-07:09:05:00:042".
        /// </summary>
        eReturn GetDateTimeFormat(PageTime pageTime, ref string dateString)
        {
            if ((pageTime.Year).ToString().Length < 4)
            {
                // A short year is prefixed with zeros appended to whatever dateString already
                // holds; the four-digit branch below assigns instead, so any prior content is
                // replaced only in that case.
                int diff = 4 - (pageTime.Year).ToString().Length;
                for (int i = 0; i < diff; i++)
                {
                    dateString += "0";
                }
                dateString += (pageTime.Year).ToString();
                dateString += "-";
            }
            else
            {
                dateString = (pageTime.Year).ToString();
                dateString += "-";
            }

            if ((pageTime.Month).ToString().Length < 2)
            {
                dateString += "0";
                dateString += (pageTime.Month).ToString();
                dateString += "-";
            }
            else
            {
                dateString += (pageTime.Month).ToString();
                dateString += "-";
            }

            // The day is followed by ':' rather than a space, matching the all-colon time layout
            // used elsewhere on this screen.
            if ((pageTime.Date).ToString().Length < 2)
            {
                dateString += "0";
                dateString += (pageTime.Date).ToString();
                dateString += ":";
            }
            else
            {
                dateString += pageTime.Date.ToString();
                dateString += ":";
            }

            if ((pageTime.Hour).ToString().Length < 2)
            {
                dateString += "0";
                dateString += (pageTime.Hour).ToString();
                dateString += ":";
            }
            else
            {
                dateString += pageTime.Hour.ToString();
                dateString += ":";
            }

            if ((pageTime.Minute).ToString().Length < 2)
            {
                dateString += "0";
                dateString += (pageTime.Minute).ToString();
                dateString += ":";
            }
            else
            {
                dateString += pageTime.Minute.ToString();
                dateString += ":";
            }

            if ((pageTime.Second).ToString().Length < 2)
            {
                dateString += "0";
                dateString += (pageTime.Second).ToString();
                dateString += ":";
            }
            else
            {
                dateString += pageTime.Second.ToString();
                dateString += ":";
            }

            // Milliseconds are padded to three digits, for example 7 becomes "007" and 42 becomes
            // "042".
            if ((pageTime.Millisecond).ToString().Length < 3)
            {
                int diff = 3 - (pageTime.Millisecond).ToString().Length;
                for (int i = 0; i < diff; i++)
                {
                    dateString += "0";
                }
                dateString += pageTime.Millisecond.ToString();
            }
            else
            {
                dateString += pageTime.Millisecond.ToString();
            }

            // Always reports SUCCESS; the only caller ignores the return value and reads the text
            // from the ref parameter.
            return eReturn.SUCCESS;
        }
    }

    #endregion
}
