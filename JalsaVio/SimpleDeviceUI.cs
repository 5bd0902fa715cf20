/*
 * Shows the stored simple-mode defaults (frequency, period, start mode, study centre) beside a
 * live local clock, and erases and configures the connected devices on a BackgroundWorker.
 * ActivateView is the entry point for showing it. It starts the clock, shows the subject fields
 * only when the device table holds exactly one device, and enables the button only when devices
 * exist, no other device operation is active and no configuration is running. A click validates
 * the defaults, asks for confirmation, checks batteries, captures a DeviceData and the device ID
 * list, starts the worker and shows a modal progress dialog. ConfigDoWork and ConfigThreadFinished
 * share those captured fields; ConfigThreadFinished reports the outcome, clears the subject fields
 * and re-enables the button.
 */
namespace JalsaVio
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using JalsaVio.GUI;

    public class SimpleDeviceUI : UserControl
    {
        #region Member variables & constants

        /// <summary>
        /// Background worker running the erase and configure operation
        /// </summary>
        private BackgroundWorker workerThread;

        /// <summary>
        /// Battery status threshold for display of battery warning - units are percent
        /// </summary>
        private const int BATTERY_THRESHOLD = 80;
        #region Controls

        /// <summary>
        /// Configure button on the UI
        /// </summary>
        private Button m_btnConfigure;

        /// <summary>
        /// Group box to contain the subject parameters - only visible when a single device is connected
        /// </summary>
        private GroupBox m_groupSubjectInfo;

        /// <summary>
        /// Label for body location drop down box
        /// </summary>
        private Label m_labelBodyLocation;

        /// <summary>
        /// Combo Box for drop down list of body locations
        /// </summary>
        private ComboBox m_BodyLocationComboBox;
        #endregion
       
        /// <summary>
        /// Configure device data
        /// </summary>
        private DeviceData configDevData;

        /// <summary>
        /// IDs of the devices to configure, copied from ConnectedDeviceIDs at click time so the
        /// worker thread walks a fixed list; its Count also sizes the progress dialog.
        /// </summary>
        private List<string> configDevList;

        /// <summary>
        /// Created empty for each run and handed to EraseAndConfigure; ConfigThreadFinished reports
        /// every entry it holds afterwards as a failed device.
        /// </summary>
        private List<string> devsNotConfigured;

        #endregion

        #region Controls

        private IContainer components;
        private GroupBox m_groupDeviceSetup;
        private Label m_LocalPCTimeZoneLabel;
        private Label m_labelWriteRecFQ;
        private Label m_LocalPCTimeLabel;
        private Label label1;
        private Label m_labelMsmtPeriod;
        /// <summary>
        /// Interval is not set in InitializeComponent, so while enabled it ticks at the WinForms
        /// default of 100 ms.
        /// </summary>
        private Timer m_timerLocalPCTimer;
        private Label label2;
        private Label m_labelPeriod;
        private Label m_labelFrequency;
        private Label m_labelStartMode;
        private TextBox m_textBoxSubjectCode;
        private Label label3;
        private Label m_labelStudyCentre;
        private Label label4;
        private Label m_labelFreqUnsupported;

        #endregion

        #region Constructors

        public SimpleDeviceUI()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the two labels showing the current local computer time and its timezone.
        /// </summary>
        private void m_timerLocalPCTimer_Tick(object sender, EventArgs e)
        {
            // The pattern separates seconds from milliseconds with a colon, giving hours, minutes,
            // seconds and three millisecond digits.
            m_LocalPCTimeLabel.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
            m_LocalPCTimeZoneLabel.Text = GeneralUtility.TimeZoneString;
        }

        /// <summary>
        /// Stops updating the local computer time and timezone labels when the control is hidden.
        /// </summary>
        private void SimpleDeviceUI_VisibleChanged(object sender, EventArgs e)
        {
            // Becoming visible again does not restart the clock; only ActivateView enables the
            // timer.
            if (!Visible)
            {
                m_timerLocalPCTimer.Enabled = false;
            }
        }
        
        #endregion

        #region Internal Methods

        /// <summary>
        /// Call this to show the control. The wait cursor stays on while it recomputes visibility,
        /// button state and the defaults, and then it calls Show.
        /// </summary>
        public void ActivateView()
        {
            using (new HourGlass())
            {
                // enable timer for LocalPCTime
                m_timerLocalPCTimer.Enabled = true;

                // Subject fields apply only to a single device. GetConfigData reads them under the
                // same test, so with zero or several devices they are ignored.
                if (DataManager.dataManager.deviceIDTable.Count == 1)
                {
                    m_groupSubjectInfo.Visible = true;
                }
                else
                {
                    m_groupSubjectInfo.Visible = false;
                }
       
                // Before we allow configuration we check if the device is not in the middle
                // of an operation such as reading out or what not.
                if (DataManager.dataManager.deviceIDTable.Count > 0 && !ConnectionManager.ConnectionManagerInstance.IsDeviceOperationActive())
                {
                    // A configuration still running from an earlier click keeps the button
                    // disabled.
                    m_btnConfigure.Enabled = !IsConfigActive();
                }
                else
                {
                    m_btnConfigure.Enabled = false;
                }
      
                // update the UI with trial information stored in the current defaults
                UpdateFromDefaults();
                Show();
            }
        }

        /// <summary>
        /// Fill trial settings UI elements from defaults
        /// </summary>
        public void UpdateFromDefaults()
        {
            // Zero or negative means no frequency has been chosen. Otherwise 12.5 shows as 12.50
            // Hz, because the letters in the pattern are copied literally.
            if (Properties.Settings.Default.SimpleFrequency > 0.0f)
            {
                m_labelFrequency.Text = Properties.Settings.Default.SimpleFrequency.ToString("0.00 Hz");
            }
            else
            {
                m_labelFrequency.Text = "Not Set";  
            }
            m_labelPeriod.Text = GeneralUtility.FormatPeriod(Properties.Settings.Default.SimplePeriod);
            m_labelStartMode.Text = DeviceSettingsInfo.StartModeString(Properties.Settings.Default.SimpleStartMode, (FutureDateType)Properties.Settings.Default.SimpleFutureDate, Properties.Settings.Default.SimpleFutureTime);
            m_labelStudyCentre.Text = Properties.Settings.Default.SimpleStudyCentre;

            // This is the same check ValidateParameters makes before configuring, so the red
            // warning means configuration will be refused.
            if (!DataManager.dataManager.TestMeasurementFreqValid(Properties.Settings.Default.SimpleFrequency))
            {
                m_labelFreqUnsupported.Visible = true;
            }
            else
            {
                m_labelFreqUnsupported.Visible = false;
            }
        }

        /// <summary>
        /// return only Alpha-Numerics and Decimal point and space
        /// </summary>
        private void m_textBoxSubjectCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow digits, letters, decimal point, space and backspace
            if (char.IsDigit(e.KeyChar) || char.IsLetter(e.KeyChar) || (e.KeyChar == '.') || (e.KeyChar == ' ') || (e.KeyChar == 8))
            {
                // Leaving Handled false lets the TextBox insert the character. char.IsLetter also
                // accepts non-ASCII letters, and the designer caps the text at 20 characters.
                e.Handled = false;
            }
            else
            {
                // Setting Handled discards the key, so any other printable character never reaches
                // the text.
                e.Handled = true;
            }
        }

        /// <summary>
        /// ValidateParameters - Set the parameters over which we wish to erase and configure devices
        /// </summary>
        private void ValidateParameters()
        {
            // Failures are thrown as plain exceptions; m_btnConfigure_Click catches them and shows
            // their message before any device is touched.
            if (!DataManager.dataManager.TestMeasurementFreqValid(Properties.Settings.Default.SimpleFrequency))    
            {
                throw new Exception("Measurement frequency is not supported by one or more of the plugged-in devices");
            }

            // if recording start time is custom, make sure start time is after current time
            if (Properties.Settings.Default.SimpleStartMode == (byte)DeviceStartType.CustomDateTime)
            {
                // make sure the start time is at least 1 min into the future
                TimeSpan diff = DeviceSettingsInfo.CalcFutureTime((FutureDateType)Properties.Settings.Default.SimpleFutureDate, Properties.Settings.Default.SimpleFutureTime) - DateTime.Now;
                // A start 30 seconds ahead gives 30 < 60 and is refused; a time already past gives
                // a negative difference and is refused too.
                if (diff.TotalSeconds < 60)
                {
                    throw new Exception("Start time is before current time");
                }
            }
        }

        /// <summary>
        /// Checks the battery status of the connected devices and display a warning message if below threshold
        /// </summary>
        private bool CheckDeviceStatus()
        {
            List<string> devsBelowThreshold = new List<string>();
            foreach(DeviceData deviceData in DataManager.dataManager.ConnectedDevices)
            {
                // Any device scoring below 80 percent is listed: a score of 79 warns, but 80 does
                // not.
                if(StatusUpdater.CalculateBatteryStatus(deviceData.ObjDeviceStatusInfo.BatteryVoltage)  < BATTERY_THRESHOLD)
                {
                    devsBelowThreshold.Add(deviceData.ObjDeviceInfo.DeviceUniqueSerialCode);
                }
            }
            // warn of low device battery status
            if (devsBelowThreshold.Count > 0)
            {
                // Only an explicit No cancels; with no low devices the dialog is skipped and the
                // method returns true.
                if (MessageBox.Show(string.Format("Battery Status is less than {0:d}% for devices: {1}\n\nDo you still wish to continue?", BATTERY_THRESHOLD, string.Join(", ", devsBelowThreshold.ToArray())), "VelmeFen PC Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// GetConfigData - Get the configuration parameters from the UI and place them into a temporary DeviceData object
        /// </summary>
        /// <return>DeviceData object containing the configuration settings</return>
        private DeviceData GetConfigData()
        {
            // Populate device data with desired settings
            DeviceData devData = new DeviceData();
            devData.ObjDeviceInfo.MeasurementFreq = Properties.Settings.Default.SimpleFrequency;
            devData.ObjDeviceInfo.MeasurementPeriod = Properties.Settings.Default.SimplePeriod;
            // One timestamp feeds both ConfigTime and SetConfigTime, so the two always agree.
            DateTime setConfigTime = DateTime.Now;
            devData.ObjDeviceInfo.ConfigTime = new PageTime(setConfigTime);
            devData.ObjDeviceInfo.SetConfigTime = setConfigTime;
            devData.ObjDeviceInfo.TimeZone = GeneralUtility.TimeZoneString;
            devData.ObjDeviceInfo.StartMode = DeviceSettingsInfo.StartModeString(Properties.Settings.Default.SimpleStartMode);
            // StartTime is set only for the custom start mode; other modes leave it unset here.
            if (Properties.Settings.Default.SimpleStartMode == (byte)DeviceStartType.CustomDateTime)
            {
                devData.ObjDeviceInfo.StartTime = new PageTime(
                    DeviceSettingsInfo.CalcFutureTime((FutureDateType)Properties.Settings.Default.SimpleFutureDate, Properties.Settings.Default.SimpleFutureTime));
            }
            devData.ObjTrialInfo.StudyCentre = Properties.Settings.Default.SimpleStudyCentre;
            
            // if, we have only one device selected in the device drop down, then get all the body location, and subjecting info and place it into device data)
            if (DataManager.dataManager.deviceIDTable.Count == 1)
            {
                // Text is empty when nothing is selected, and a single space when the first entry
                // is picked.
                devData.ObjSubjectInfo.BodyLocation = m_BodyLocationComboBox.Text;
                devData.ObjSubjectInfo.SubjectCode = m_textBoxSubjectCode.Text;
            }
            return devData;
        }
                
        #endregion

        #region User Interaction Handling

        /// <summary>
        /// Erase and Configure button
        /// </summary>
        private void m_btnConfigure_Click(object sender, EventArgs e)
        {
            // Guards against starting a second run while the worker is busy.
            if (IsConfigActive())
            {
                return;
            }

            ConfigProgressForm progressForm = null;
            try
            {
                // Order matters: validation can throw, then the user must confirm, then the
                // battery check may cancel, and only after that is any shared state changed or the
                // worker started.
                ValidateParameters();

                // confirm erase and configure if required
                if (MessageBox.Show(string.Format(Properties.Resources.PromptEraseAndConfig, DeviceSettingsInfo.StartModeString(Properties.Settings.Default.SimpleStartMode)), "VelmeFen PC Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // check device status and warn if devices are low on battery
                if (!CheckDeviceStatus())
                {
                    return;
                }

                // ConfigDoWork reads these fields on the worker thread, so they must be assigned
                // before RunWorkerAsync and left alone until ConfigThreadFinished.
                configDevData = GetConfigData();

                // populate a list of device IDs 
                configDevList = new List<string>(DataManager.dataManager.ConnectedDeviceIDs);
                devsNotConfigured = new List<string>();

                // Disable the Configure button while devices are being configured
                m_btnConfigure.Enabled = false;

                // A new worker is created for each run, so IsConfigActive always checks the latest
                // one.
                workerThread = new BackgroundWorker();
                workerThread.DoWork += new DoWorkEventHandler(ConfigDoWork);
                workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ConfigThreadFinished);
                workerThread.RunWorkerAsync();

                // show progress dialog
                progressForm = new ConfigProgressForm(configDevList.Count);
                // ShowDialog blocks this handler until the dialog closes, while its message loop
                // still lets RunWorkerCompleted run on the UI thread.
                using (new HourGlass())
                {
                    progressForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown after the dialog was created closes it before the error is
                // shown.
                if (progressForm != null)
                {
                    progressForm.Close();
                }
                MessageBox.Show("Unable to configure devices - " + ex.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Configuration Operations

        /// <summary>
        /// Check if config thread is currently running
        /// </summary>
        public bool IsConfigActive()
        {
            // Returns false before the first click, since workerThread is still null.
            return (workerThread != null) && workerThread.IsBusy;
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls; an exception thrown here reaches
        /// ConfigThreadFinished as e.Error.
        /// </summary>
        public void ConfigDoWork(object sender, DoWorkEventArgs e)
        {
            ConfigurationSetup configSetup = new ConfigurationSetup();
            configSetup.EraseAndConfigure(configDevList, configDevData, devsNotConfigured, SetDeviceTime.Local);
        }

        /// <summary>
        /// Called when whole config thread finished
        /// </summary>
        public void ConfigThreadFinished(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after ConfigDoWork ends. A thrown error takes precedence over
            // the per-device failure list.
            if (e.Error != null) // the worker stopped on an error
            {
                MessageBox.Show("Configuration failed: " + e.Error.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (devsNotConfigured.Count > 0) // some devices failed
            {
                MessageBox.Show("Configuration failed for devices: " + string.Join(", ", devsNotConfigured.ToArray()), "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Device configuration successful", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // clear the subject info
            m_textBoxSubjectCode.Text = "";
            // Setting -1 clears the selection, so the next run does not reuse this subject's body
            // location.
            m_BodyLocationComboBox.SelectedIndex = -1;

            // Enable the Configure button again
            m_btnConfigure.Enabled = true;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the clock timer, which was created with that
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_btnConfigure = new System.Windows.Forms.Button();
            this.m_groupSubjectInfo = new System.Windows.Forms.GroupBox();
            this.m_textBoxSubjectCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_BodyLocationComboBox = new System.Windows.Forms.ComboBox();
            this.m_labelBodyLocation = new System.Windows.Forms.Label();
            this.m_labelStudyCentre = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_groupDeviceSetup = new System.Windows.Forms.GroupBox();
            this.m_labelFreqUnsupported = new System.Windows.Forms.Label();
            this.m_labelStartMode = new System.Windows.Forms.Label();
            this.m_labelPeriod = new System.Windows.Forms.Label();
            this.m_labelFrequency = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_LocalPCTimeZoneLabel = new System.Windows.Forms.Label();
            this.m_labelWriteRecFQ = new System.Windows.Forms.Label();
            this.m_LocalPCTimeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_labelMsmtPeriod = new System.Windows.Forms.Label();
            this.m_timerLocalPCTimer = new System.Windows.Forms.Timer(this.components);
            this.m_groupSubjectInfo.SuspendLayout();
            this.m_groupDeviceSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnConfigure
            // 
            this.m_btnConfigure.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_btnConfigure.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.m_btnConfigure.FlatAppearance.BorderSize = 2;
            this.m_btnConfigure.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_btnConfigure.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 108, 216);
            this.m_btnConfigure.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_btnConfigure.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnConfigure.ForeColor = System.Drawing.Color.White;
            this.m_btnConfigure.Location = new System.Drawing.Point(237, 279);
            this.m_btnConfigure.Name = "m_btnConfigure";
            this.m_btnConfigure.Size = new System.Drawing.Size(397, 103);
            this.m_btnConfigure.TabIndex = 0;
            this.m_btnConfigure.Text = "Erase and Configure";
            this.m_btnConfigure.UseVisualStyleBackColor = false;
            this.m_btnConfigure.Click += new System.EventHandler(this.m_btnConfigure_Click);
            // 
            // m_groupSubjectInfo
            // 
            this.m_groupSubjectInfo.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_groupSubjectInfo.Controls.Add(this.m_textBoxSubjectCode);
            this.m_groupSubjectInfo.Controls.Add(this.label3);
            this.m_groupSubjectInfo.Controls.Add(this.m_BodyLocationComboBox);
            this.m_groupSubjectInfo.Controls.Add(this.m_labelBodyLocation);
            this.m_groupSubjectInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_groupSubjectInfo.ForeColor = System.Drawing.Color.White;
            this.m_groupSubjectInfo.Location = new System.Drawing.Point(265, 170);
            this.m_groupSubjectInfo.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupSubjectInfo.Name = "m_groupSubjectInfo";
            this.m_groupSubjectInfo.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupSubjectInfo.Size = new System.Drawing.Size(325, 92);
            this.m_groupSubjectInfo.TabIndex = 153;
            this.m_groupSubjectInfo.TabStop = false;
            this.m_groupSubjectInfo.Text = "Single Device Parameters";
            // 
            // m_textBoxSubjectCode
            // 
            this.m_textBoxSubjectCode.BackColor = System.Drawing.Color.White;
            this.m_textBoxSubjectCode.Location = new System.Drawing.Point(122, 24);
            this.m_textBoxSubjectCode.MaxLength = 20;
            this.m_textBoxSubjectCode.Name = "m_textBoxSubjectCode";
            this.m_textBoxSubjectCode.Size = new System.Drawing.Size(170, 21);
            this.m_textBoxSubjectCode.TabIndex = 100;
            this.m_textBoxSubjectCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_textBoxSubjectCode_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 101;
            this.label3.Text = "Subject Code:";
            // 
            // m_BodyLocationComboBox
            // 
            this.m_BodyLocationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_BodyLocationComboBox.FormattingEnabled = true;
            this.m_BodyLocationComboBox.Items.AddRange(new object[] {
            " ",
            "left wrist",
            "right wrist",
            "left ankle",
            "right ankle",
            "left thigh",
            "right thigh",
            "left hip",
            "right hip",
            "left upper arm",
            "right upper arm",
            "chest",
            "back",
            "head"});
            this.m_BodyLocationComboBox.Location = new System.Drawing.Point(122, 56);
            this.m_BodyLocationComboBox.Name = "m_BodyLocationComboBox";
            this.m_BodyLocationComboBox.Size = new System.Drawing.Size(170, 21);
            this.m_BodyLocationComboBox.TabIndex = 1;
            // 
            // m_labelBodyLocation
            // 
            this.m_labelBodyLocation.AutoSize = true;
            this.m_labelBodyLocation.Location = new System.Drawing.Point(27, 60);
            this.m_labelBodyLocation.Name = "m_labelBodyLocation";
            this.m_labelBodyLocation.Size = new System.Drawing.Size(78, 13);
            this.m_labelBodyLocation.TabIndex = 3;
            this.m_labelBodyLocation.Text = "Body Location:";
            // 
            // m_labelStudyCentre
            // 
            this.m_labelStudyCentre.AutoSize = true;
            this.m_labelStudyCentre.Location = new System.Drawing.Point(176, 125);
            this.m_labelStudyCentre.Name = "m_labelStudyCentre";
            this.m_labelStudyCentre.Size = new System.Drawing.Size(0, 13);
            this.m_labelStudyCentre.TabIndex = 157;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 125);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 13);
            this.label4.TabIndex = 99;
            this.label4.Text = "Study Centre:";
            // 
            // m_groupDeviceSetup
            // 
            this.m_groupDeviceSetup.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelStudyCentre);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelFreqUnsupported);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelStartMode);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelPeriod);
            this.m_groupDeviceSetup.Controls.Add(this.label4);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelFrequency);
            this.m_groupDeviceSetup.Controls.Add(this.label2);
            this.m_groupDeviceSetup.Controls.Add(this.m_LocalPCTimeZoneLabel);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelWriteRecFQ);
            this.m_groupDeviceSetup.Controls.Add(this.m_LocalPCTimeLabel);
            this.m_groupDeviceSetup.Controls.Add(this.label1);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelMsmtPeriod);
            this.m_groupDeviceSetup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_groupDeviceSetup.ForeColor = System.Drawing.Color.White;
            this.m_groupDeviceSetup.Location = new System.Drawing.Point(216, 5);
            this.m_groupDeviceSetup.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupDeviceSetup.Name = "m_groupDeviceSetup";
            this.m_groupDeviceSetup.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupDeviceSetup.Size = new System.Drawing.Size(439, 154);
            this.m_groupDeviceSetup.TabIndex = 151;
            this.m_groupDeviceSetup.TabStop = false;
            this.m_groupDeviceSetup.Text = "Default Parameters";
            // 
            // m_labelFreqUnsupported
            // 
            this.m_labelFreqUnsupported.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelFreqUnsupported.ForeColor = System.Drawing.Color.Red;
            this.m_labelFreqUnsupported.Location = new System.Drawing.Point(261, 40);
            this.m_labelFreqUnsupported.Name = "m_labelFreqUnsupported";
            this.m_labelFreqUnsupported.Size = new System.Drawing.Size(159, 33);
            this.m_labelFreqUnsupported.TabIndex = 157;
            this.m_labelFreqUnsupported.Text = "Frequency not supported by connected devices";
            this.m_labelFreqUnsupported.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_labelFreqUnsupported.Visible = false;
            // 
            // m_labelStartMode
            // 
            this.m_labelStartMode.AutoSize = true;
            this.m_labelStartMode.Location = new System.Drawing.Point(176, 100);
            this.m_labelStartMode.Name = "m_labelStartMode";
            this.m_labelStartMode.Size = new System.Drawing.Size(59, 13);
            this.m_labelStartMode.TabIndex = 156;
            this.m_labelStartMode.Text = "start mode";
            // 
            // m_labelPeriod
            // 
            this.m_labelPeriod.AutoSize = true;
            this.m_labelPeriod.Location = new System.Drawing.Point(176, 75);
            this.m_labelPeriod.Name = "m_labelPeriod";
            this.m_labelPeriod.Size = new System.Drawing.Size(80, 13);
            this.m_labelPeriod.TabIndex = 154;
            this.m_labelPeriod.Text = "0 Days 0 Hours";
            // 
            // m_labelFrequency
            // 
            this.m_labelFrequency.AutoSize = true;
            this.m_labelFrequency.Location = new System.Drawing.Point(176, 50);
            this.m_labelFrequency.Name = "m_labelFrequency";
            this.m_labelFrequency.Size = new System.Drawing.Size(40, 13);
            this.m_labelFrequency.TabIndex = 153;
            this.m_labelFrequency.Text = "100 Hz";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(23, 100);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 13);
            this.label2.TabIndex = 151;
            this.label2.Text = "Recording Start Mode:";
            // 
            // m_LocalPCTimeZoneLabel
            // 
            this.m_LocalPCTimeZoneLabel.AutoSize = true;
            this.m_LocalPCTimeZoneLabel.ForeColor = System.Drawing.Color.White;
            this.m_LocalPCTimeZoneLabel.Location = new System.Drawing.Point(339, 25);
            this.m_LocalPCTimeZoneLabel.Name = "m_LocalPCTimeZoneLabel";
            this.m_LocalPCTimeZoneLabel.Size = new System.Drawing.Size(70, 13);
            this.m_LocalPCTimeZoneLabel.TabIndex = 147;
            this.m_LocalPCTimeZoneLabel.Text = "GMT  +05:30";
            // 
            // m_labelWriteRecFQ
            // 
            this.m_labelWriteRecFQ.AutoSize = true;
            this.m_labelWriteRecFQ.ForeColor = System.Drawing.Color.White;
            this.m_labelWriteRecFQ.Location = new System.Drawing.Point(23, 50);
            this.m_labelWriteRecFQ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelWriteRecFQ.Name = "m_labelWriteRecFQ";
            this.m_labelWriteRecFQ.Size = new System.Drawing.Size(130, 13);
            this.m_labelWriteRecFQ.TabIndex = 139;
            this.m_labelWriteRecFQ.Text = "Measurement Frequency:";
            // 
            // m_LocalPCTimeLabel
            // 
            this.m_LocalPCTimeLabel.AutoSize = true;
            this.m_LocalPCTimeLabel.ForeColor = System.Drawing.Color.White;
            this.m_LocalPCTimeLabel.Location = new System.Drawing.Point(176, 25);
            this.m_LocalPCTimeLabel.Name = "m_LocalPCTimeLabel";
            this.m_LocalPCTimeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_LocalPCTimeLabel.Size = new System.Drawing.Size(132, 13);
            this.m_LocalPCTimeLabel.TabIndex = 146;
            this.m_LocalPCTimeLabel.Text = "2010-06-11 12:05:12:000";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(23, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 145;
            this.label1.Text = "Local PC Time:";
            // 
            // m_labelMsmtPeriod
            // 
            this.m_labelMsmtPeriod.AutoSize = true;
            this.m_labelMsmtPeriod.ForeColor = System.Drawing.Color.White;
            this.m_labelMsmtPeriod.Location = new System.Drawing.Point(23, 75);
            this.m_labelMsmtPeriod.Name = "m_labelMsmtPeriod";
            this.m_labelMsmtPeriod.Size = new System.Drawing.Size(109, 13);
            this.m_labelMsmtPeriod.TabIndex = 141;
            this.m_labelMsmtPeriod.Text = "Measurement Period:";
            // 
            // m_timerLocalPCTimer
            // 
            this.m_timerLocalPCTimer.Tick += new System.EventHandler(this.m_timerLocalPCTimer_Tick);
            // 
            // SimpleDeviceUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.Controls.Add(this.m_groupSubjectInfo);
            this.Controls.Add(this.m_groupDeviceSetup);
            this.Controls.Add(this.m_btnConfigure);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SimpleDeviceUI";
            this.Size = new System.Drawing.Size(870, 400);
            this.VisibleChanged += new System.EventHandler(this.SimpleDeviceUI_VisibleChanged);
            this.m_groupSubjectInfo.ResumeLayout(false);
            this.m_groupSubjectInfo.PerformLayout();
            this.m_groupDeviceSetup.ResumeLayout(false);
            this.m_groupDeviceSetup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
