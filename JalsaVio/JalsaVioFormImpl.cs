/*
 * Builds the status strip and the battery and memory gauges, switches between the advanced layout
 * with menu buttons and the simple layout with tabs, and places the one visible view panel. Device
 * discovery starts from a one-shot 100 ms timer set up in Load; its tick runs the device listing
 * on a worker task, which posts the results back to the UI thread with BeginInvoke.
 * WM_DEVICECHANGE messages then add or remove device radio buttons, keeping m_ConnectedDeviceIDs,
 * the panel's buttons and m_SelectedDevice in step. Selecting a device reads its capabilities to
 * fill the subject fields and refresh the gauges. While the selected device is busy, requests for
 * the capabilities or configuration views are sent to the data extractor view instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelmeFen.DotNetLibrary;
using GeneaPCDriver;
using JalsaVio.Properties;
using JalsaVio.Utility;

namespace JalsaVio
{
    partial class JalsaVioForm
    {
        //Initialize Components
        private void InitializeAdditionalComponents()
        {
            // These status controls are created in code; InitializeComponent must have run first
            // because they are added to designer panels.
            statusStrip1 = new StatusStrip();
            m_StatusMessageLabelToolStrip = new ToolStripStatusLabel();
            m_BatteryStatusLabel = new Label();
            m_MemoryStatusLabel = new Label();
            m_MemoryStatusProgressBar = new System.Windows.Forms.ProgressBar();
            m_BatteryStatusProgressBar = new System.Windows.Forms.ProgressBar();
            // Layout is suspended on both containers and resumed together at the end so the new
            // children are laid out once.
            statusStrip1.SuspendLayout();
            this.panel3.SuspendLayout();

            #region StatusStrip1

            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = Color.FromArgb(138, 138, 138);
            statusStrip1.Dock = DockStyle.Fill;
            statusStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statusStrip1.SizingGrip = false;

            // Enabling the timer here starts the periodic gauge refresh; the handler is subscribed
            // in this method, so calling it twice would run each refresh twice.
            this.m_UpdateStatus.Enabled = true;
            this.m_UpdateStatus.Tick += new EventHandler(m_UpdateStatus_Tick);

            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_StatusMessageLabelToolStrip});

            statusStrip1.Location = new System.Drawing.Point(0, 0);
            statusStrip1.Name = "statusStrip1";
            // The strip copies panel3's size at this moment and is also docked to fill it.
            statusStrip1.Size = this.panel3.Size;
            statusStrip1.TabIndex = 145;
            statusStrip1.Text = "statusStrip1";
            //
            // m_StatusMessageLabelToolStrip
            //
            m_StatusMessageLabelToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_StatusMessageLabelToolStrip.Name = "m_StatusMessageLabelToolStrip";
            m_StatusMessageLabelToolStrip.Size = new System.Drawing.Size(205, 17);
            m_StatusMessageLabelToolStrip.Text = null;


            // 
            // m_BatteryStatusLabel
            // 
            m_BatteryStatusLabel.AutoSize = true;
            m_BatteryStatusLabel.BackColor = Color.FromArgb(138, 138, 138);
            m_BatteryStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_BatteryStatusLabel.ForeColor = System.Drawing.Color.Black;
            m_BatteryStatusLabel.Location = new System.Drawing.Point(208, 23);
            m_BatteryStatusLabel.Name = "m_BatteryStatusLabel";
            // A zero width with AutoSize lets the label grow to fit the percentage text set later.
            m_BatteryStatusLabel.Size = new System.Drawing.Size(0, 13);
            m_BatteryStatusLabel.TabIndex = 64;
            // 
            // m_MemoryStatusLabel
            // 
            m_MemoryStatusLabel.AutoSize = true;
            m_MemoryStatusLabel.BackColor = Color.FromArgb(138, 138, 138);
            m_MemoryStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_MemoryStatusLabel.ForeColor = System.Drawing.Color.Black;
            m_MemoryStatusLabel.Location = new System.Drawing.Point(208, 47);
            m_MemoryStatusLabel.Name = "m_MemoryStatusLabel";
            m_MemoryStatusLabel.Size = new System.Drawing.Size(0, 13);
            m_MemoryStatusLabel.TabIndex = 63;

            // The gauges live inside the device manager group box, next to the device list.
            this.m_DeviceManagerGroupBox.Controls.Add(m_BatteryStatusLabel);
            this.m_DeviceManagerGroupBox.Controls.Add(m_MemoryStatusLabel);
            this.m_DeviceManagerGroupBox.Controls.Add(m_MemoryStatusProgressBar);
            this.m_DeviceManagerGroupBox.Controls.Add(m_BatteryStatusProgressBar);
            // 
            // m_MemoryStatusProgressBar
            // 
            m_MemoryStatusProgressBar.BackColor = Color.FromArgb(138, 138, 138);
            m_MemoryStatusProgressBar.ForeColor = Color.White;
            m_MemoryStatusProgressBar.Location = new System.Drawing.Point(115, 43);
            m_MemoryStatusProgressBar.Name = "m_MemoryStatusProgressBar";
            m_MemoryStatusProgressBar.Size = new System.Drawing.Size(85, 20);
            // A 0 to 100 range matches the percentages written by UpdateDeviceStatus; the battery
            // bar keeps the default ProgressBar range, which is the same.
            m_MemoryStatusProgressBar.Minimum = 0;
            m_MemoryStatusProgressBar.Maximum = 100;
            m_MemoryStatusProgressBar.TabIndex = 62;
            // 
            // m_BatteryStatusProgressBar
            // 
            m_BatteryStatusProgressBar.BackColor = Color.FromArgb(138, 138, 138);
            m_BatteryStatusProgressBar.ForeColor = Color.White;
            m_BatteryStatusProgressBar.Location = new System.Drawing.Point(115, 16);
            m_BatteryStatusProgressBar.Name = "m_BatteryStatusProgressBar";
            m_BatteryStatusProgressBar.Size = new System.Drawing.Size(85, 20);
            m_BatteryStatusProgressBar.TabIndex = 58;
            this.panel3.Controls.Add(statusStrip1);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            #endregion StatusStrip1
        }

        /// <summary>
        /// The flag must be stored before SetActiveView runs, because PositionActivePanel picks the
        /// layout area from m_advAppMode.
        /// </summary>
        private void SetAdvAppMode(bool enableAdvanced)
        {
            m_advAppMode = enableAdvanced;
            m_checkBoxAdvanced.Checked = enableAdvanced;
            if (enableAdvanced)
            {

                this.m_MenuPictureBox.Show();
                this.panel3.Show();
                statusStrip1.Show();
                this.m_StatusMessagePictureBox.Show();
                m_tabSimpleMode.Hide();

                m_MenuPanel.Show();
                // Advanced mode opens on the capabilities view, which SetActiveView redirects to
                // the data extractor when the selected device is busy.
                SetActiveView(eSelectedMenuButton.DeviceCapabilities);

            }
            else
            {
                // The remaining views are hidden by SetActiveView itself before the simple device
                // view is shown.
                m_MenuPanel.Hide();
                m_deviceCapabilitiesUI.Hide();
                m_configurationSetupUI.Hide();
                m_dataExtractorUI.Hide();
                m_dataConverterUI.Hide();
                m_dataAnalysisUI.Hide();
                m_simpleDeviceUI.Hide();
                m_simpleEditUI.Hide();

                m_tabSimpleMode.Show();
                m_MenuPictureBox.Hide();
                SetActiveView(eSelectedMenuButton.SimpleDevice);
            }

            // Saved at once so the next Load restores the same mode.
            Settings.Default.AppModeAdvanced = enableAdvanced;
            Settings.Default.Save();
        }

        //Set rounded panel images on the existing controls
        private void SetExistingControlProperties()
        {
            // Builds background settings that differ only in size, so every rounded panel shares
            // colours, font and fill.
            Func<Size, Images.Settings> panelSettings = imageSize => new Images.Settings
            {
                BackColor = m_BackColour,
                ForeColor = m_ForeColour,
                TextColor = Color.White,
                ImageSize = imageSize,
                Text = "   ",
                TextFont = new Font("Tahoma", 10f, FontStyle.Bold, GraphicsUnit.Point),
                ApplyInternalFill = true
            };

            m_ImagePictureBox.Image = Images.GetRoundedRectangle(panelSettings(m_ConnectedDevicesPanelImage));
            m_StatusUpdaterPictureBox.Image = Images.GetRoundedRectangle(panelSettings(m_StatusUpdaterPanelImage));
            // Kept in a field rather than shown here; the menu background is applied elsewhere.
            m_menuPanelImageAdvanced = Images.GetRoundedRectangle(panelSettings(new Size(160, 590)));
            // Uses the picture box's current size instead of a fixed constant.
            m_StatusMessagePictureBox.Image = Images.GetRoundedRectangle(panelSettings(m_StatusMessagePictureBox.Size));

            // The panels stand in front of their rounded backgrounds; Mono otherwise draws the
            // backgrounds over them.
            m_ConnectedDevicesGroupBox.BringToFront();
            m_DeviceManagerGroupBox.BringToFront();
            m_MenuPanel.BringToFront();
            panel3.BringToFront();
        }

        //Show the about dialog
        private void AboutButton_Click(object sender, EventArgs e)
        {
            m_StatusMessageLabelToolStrip.Text = null;
            // Highlights the About button while the modal dialog is open; afterwards the highlight
            // returns to the view that was active.
            SetMenuState(eSelectedMenuButton.About);
            AboutForm aboutForm = new AboutForm();
            if (m_SetResolution)
                aboutForm.AboutFormSetResolution = true;
            else
                aboutForm.AboutFormSetResolution = false;

            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // on close, hence the explicit Dispose.
            aboutForm.ShowDialog(this);
            aboutForm.Dispose();
            SetMenuState(m_SelectedMenu);
        }

        /// <summary>
        /// Asks the shared connection manager; m_SelectedDevice is passed as is, including null
        /// when no device is connected.
        /// </summary>
        public bool IsDeviceOperationActive(string deviceID)
        {
            return ConnectionManager.ConnectionManagerInstance.IsDeviceOperationActive(deviceID);
        }

        //Set Active user control
        public void SetActiveView(eSelectedMenuButton activateView)
        {
            // The device-dependent views are blocked while an operation runs, e.g. a ConfigSetup
            // request with the device busy highlights, shows and records DataExtractor instead.
            if (activateView == eSelectedMenuButton.DeviceCapabilities ||
                activateView == eSelectedMenuButton.ConfigSetup)
            {
                // do not all device capabilities or configuration setup when the device is busy.
                if (IsDeviceOperationActive(m_SelectedDevice))
                {
                    activateView = eSelectedMenuButton.DataExtractor;
                }
            }

            // Every view is hidden first so at most one panel is visible after the switch.
            SetMenuState(activateView);
            this.m_deviceCapabilitiesUI.Hide();
            this.m_configurationSetupUI.Hide();
            this.m_dataExtractorUI.Hide();
            this.m_dataConverterUI.Hide();
            this.m_dataAnalysisUI.Hide();
            this.m_dataStreamingUI.Hide();
            m_simpleDeviceUI.Hide();
            m_simpleEditUI.Hide();
            m_simpleEpochConverterUI.Hide();

            switch (activateView)
            {
                case eSelectedMenuButton.DeviceCapabilities:
                    PositionActivePanel(this.m_deviceCapabilitiesUI);
                    // Only the capabilities, configuration, converter and extractor views receive
                    // the selected device ID.
                    this.m_deviceCapabilitiesUI.ActivateView(this.m_SelectedDevice);
                    break;

                case eSelectedMenuButton.ConfigSetup:
                    PositionActivePanel(this.m_configurationSetupUI);
                    this.m_configurationSetupUI.ActivateView(this.m_SelectedDevice);

                    break;
                case eSelectedMenuButton.DataConvertor:
                    PositionActivePanel(this.m_dataConverterUI);
                    this.m_dataConverterUI.ActivateView(this.m_SelectedDevice);

                    break;

                case eSelectedMenuButton.DataExtractor:
                    PositionActivePanel(this.m_dataExtractorUI);
                    this.m_dataExtractorUI.ActivateView(this.m_SelectedDevice);
                    break;

                case eSelectedMenuButton.DataAnalysis:
                    PositionActivePanel(this.m_dataAnalysisUI);
                    this.m_dataAnalysisUI.ActivateView();
                    break;

                case eSelectedMenuButton.DataStreaming:
                    PositionActivePanel(this.m_dataStreamingUI);
                    this.m_dataStreamingUI.ActivateView();
                    break;

                case eSelectedMenuButton.SimpleDevice:
                    PositionActivePanel(this.m_simpleDeviceUI);
                    m_simpleDeviceUI.ActivateView();
                    break;

                case eSelectedMenuButton.SimpleEdit:
                    PositionActivePanel(this.m_simpleEditUI);
                    m_simpleEditUI.ActivateView();
                    break;

                case eSelectedMenuButton.SimpleEpochConverter:
                    PositionActivePanel(this.m_simpleEpochConverterUI);
                    m_simpleEpochConverterUI.ActivateView();
                    break;

                // None and About leave all views hidden and do not change m_SelectedMenu.
                default:
                    return;
            }
            // Recorded only after a view was shown, so later refreshes re-open the same view.
            m_SelectedMenu = activateView;
        }

        // position the active panel so it is centered on the tab size, or the main panel.
        private void PositionActivePanel(Control ctrl)
        {
            // Positioning is easy for the case of the tab control, because we can
            // use the size of the selectedTab, and its offset is included in the tabs coordinates.
            //
            // Otherwise, center within the window
            var tabSize = m_advAppMode ? new Size(640, 440) : m_tabSimpleMode.SelectedTab.Size;
            // Advanced mode centres within a fixed 640x440 area at (170, 100); simple mode centres
            // within the selected tab, offset by the tab control's position, so a tab must be
            // selected.
            var tabBase = m_advAppMode ? new Point(170, 100) : m_tabSimpleMode.Location;
            if (!m_advAppMode)
            {
                tabBase.X += m_tabSimpleMode.SelectedTab.Left;
                tabBase.Y += m_tabSimpleMode.SelectedTab.Top;
            }

            var ctrlSize = ctrl.Size;
            // Example: a 640 wide area and a 600 wide control give offsetX 20; a control larger
            // than the area is clamped to offset 0, aligned to the left or top edge.
            var offsetX = Math.Max(0, (tabSize.Width - ctrlSize.Width) / 2);
            var offsetY = Math.Max(0, (tabSize.Height - ctrlSize.Height) / 2);
            ctrl.Location = new Point(tabBase.X + offsetX, tabBase.Y + offsetY);
        }

        //Set the button selected
        private void SetMenuState(eSelectedMenuButton activeButton)
        {
            // All seven menu buttons go back to the base blue before one is highlighted, so only
            // the active button stands out.
            this.m_DeviceCapabilitiesButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_ConfigurationSetupButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataConverterButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataExtractorButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataAnalysisButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataStreamingButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_AboutButton.BackColor = Color.FromArgb(0, 90, 180);
            switch (activeButton)
            {
                case eSelectedMenuButton.DeviceCapabilities:
                    this.m_DeviceCapabilitiesButton.BackColor = Color.FromArgb(0, 125, 255);
                    m_DeviceCapabilitiesButton.Focus();
                    // Index -1 clears the simple-mode tab selection for views that have no tab;
                    // the indexes used here match those mapped back in m_tabSimpleMode_Selected.
                    this.m_tabSimpleMode.SelectedIndex = -1;
                    break;
                case eSelectedMenuButton.ConfigSetup:
                    this.m_ConfigurationSetupButton.BackColor = Color.FromArgb(0, 125, 255);
                    m_ConfigurationSetupButton.Focus();
                    this.m_tabSimpleMode.SelectedIndex = -1;
                    break;
                case eSelectedMenuButton.DataConvertor:
                    this.m_DataConverterButton.BackColor = Color.FromArgb(0, 125, 255);
                    m_DataConverterButton.Focus();
                    this.m_tabSimpleMode.SelectedIndex = -1;
                    break;
                case eSelectedMenuButton.DataExtractor:
                    this.m_DataExtractorButton.BackColor = Color.FromArgb(0, 125, 255);
                    m_DataExtractorButton.Focus();
                    this.m_tabSimpleMode.SelectedIndex = 2;
                    break;
                // The analysis and About cases leave the simple-mode tab selection unchanged.
                case eSelectedMenuButton.DataAnalysis:
                    this.m_DataAnalysisButton.BackColor = Color.FromArgb(0, 125, 255);
                    m_DataAnalysisButton.Focus();
                    break;
                case eSelectedMenuButton.DataStreaming:
                    this.m_DataStreamingButton.BackColor = Color.FromArgb(0, 125, 255);
                    m_DataStreamingButton.Focus();
                    this.m_tabSimpleMode.SelectedIndex = 4;
                    break;
                case eSelectedMenuButton.About:
                    this.m_AboutButton.BackColor = Color.FromArgb(0, 125, 255);
                    m_AboutButton.Focus();
                    break;
                case eSelectedMenuButton.SimpleDevice:
                    this.m_tabSimpleMode.SelectedIndex = 0;
                    break;
                case eSelectedMenuButton.SimpleEdit:
                    this.m_tabSimpleMode.SelectedIndex = 1;
                    break;
                case eSelectedMenuButton.SimpleEpochConverter:
                    this.m_tabSimpleMode.SelectedIndex = 3;
                    break;

                // For None the method returns before the busy check, leaving the button enablement
                // as it was.
                default:
                    return;

            }

            // The capabilities and configuration buttons are greyed out and disabled while the
            // selected device is busy, and restored otherwise.
            if (IsDeviceOperationActive(m_SelectedDevice))
            {
                this.m_DeviceCapabilitiesButton.ForeColor = Color.Gray;
                this.m_ConfigurationSetupButton.ForeColor = Color.Gray;
                this.m_DeviceCapabilitiesButton.Enabled = false;
                this.m_ConfigurationSetupButton.Enabled = false;
            }
            else
            {
                this.m_DeviceCapabilitiesButton.ForeColor = Color.White;
                this.m_ConfigurationSetupButton.ForeColor = Color.White;
                this.m_DeviceCapabilitiesButton.Enabled = true;
                this.m_ConfigurationSetupButton.Enabled = true;
            }
        }


        /// <summary>
        /// Subscribed in Load to the extractor's start event; it locks the device-dependent buttons
        /// at once without checking the device.
        /// </summary>
        private void DeviceOperationStart(object sender, EventArgs e)
        {
            this.m_DeviceCapabilitiesButton.ForeColor = Color.Gray;
            this.m_ConfigurationSetupButton.ForeColor = Color.Gray;
            this.m_DeviceCapabilitiesButton.Enabled = false;
            this.m_ConfigurationSetupButton.Enabled = false;
        }

        /// <summary>
        /// The buttons are re-enabled only if the selected device is no longer busy, then the
        /// current view is re-activated so it reflects the new state.
        /// </summary>
        private void DeviceOperationEnd(object sender, EventArgs e)
        {
            if (!IsDeviceOperationActive(m_SelectedDevice))
            {
                this.m_DeviceCapabilitiesButton.ForeColor = Color.White;
                this.m_ConfigurationSetupButton.ForeColor = Color.White;
                this.m_DeviceCapabilitiesButton.Enabled = true;
                this.m_ConfigurationSetupButton.Enabled = true;
            }
            SetActiveView(m_SelectedMenu);
        }

        /// <summary>
        /// Subscribed to the edit view's event so the device view rereads the changed defaults.
        /// </summary>
        private void SimpleDefaultsChanged(object sender, EventArgs e)
        {
            m_simpleDeviceUI.UpdateFromDefaults();
        }

        //Close Application
        private void ExitButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which restores the taskbar and closes the debug window.
            Close();
        }

        //Set Form State
        private void JalsaVioForm_Resize(object sender, EventArgs e)
        {
            // With m_SetResolution set, the taskbar is shown while the window is minimized and
            // hidden whenever it is restored.
            if (m_SetResolution)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    TaskBar.Show();
                }
                else
                {
                    TaskBar.Hide();
                }
            }
        }

        //Initilaize Components on form load
        private void JalsaVioForm_Load(object sender, EventArgs e)
        {
            // Panel images are made before the try so the backgrounds exist even if device setup
            // fails.
            SetExistingControlProperties();
            try
            {
                m_JalsaVioForm = this;
                // The event is raised only when a listener is attached.
                if (LoadProgressIncremented != null)
                    LoadProgressIncremented(this, new EventArgs());

                // The connection manager receives this window's handle during load, before device
                // detection starts.
                m_ConnectionManagerObject.SetGeneaFormHandle(m_JalsaVioForm.Handle);

                // A Forms timer ticks on the UI thread only once the message loop runs, so
                // detection starts after Load has returned and the window can appear.
                _initTimer.Tick += _OnInitTimerTick;
                _initTimer.Interval = 100;
                _initTimer.Start();

                // Default menu button
                m_SelectedMenu = eSelectedMenuButton.DeviceCapabilities;

                KeyPreview = true;

                if (LoadProgressIncremented != null)
                {
                    LoadProgressIncremented(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                m_StatusMessageLabelToolStrip.Text = "Failed to initialize and communicate with the connected device - " + ex.Message;
            }

            // Subscribed outside the try so the view events are attached even when setup above
            // threw.
            m_dataExtractorUI.DeviceOperationStart += DeviceOperationStart;
            m_dataExtractorUI.DeviceOperationEnd += DeviceOperationEnd;
            m_simpleEditUI.DefaultsChanged += SimpleDefaultsChanged;

            // Runs last, after the views are wired, to show the saved layout mode.
            SetAdvAppMode(Settings.Default.AppModeAdvanced);
        }

        private void _OnInitTimerTick(object sender, EventArgs args)
        {
            // Stopping and disposing on the first tick makes the timer fire once.
            _initTimer.Stop();
            _initTimer.Dispose();

            try
            {
                m_StatusMessageLabelToolStrip.Text = "Searching for VelmeFen devices...";
                // The device listing runs on a thread-pool task so the window stays responsive;
                // the catch below covers only starting the task, not errors inside
                // _DetectConnectedDevices.
                Task.Run(() =>
                {
                    _DetectConnectedDevices();
                });
            }
            catch (Exception ex)
            {
                m_StatusMessageLabelToolStrip.Text = "Failed to initialize and communicate with the connected device - " + ex.InnermostMessage();
            }
        }

        private System.Windows.Forms.Timer _initTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Runs on the worker task; only the connection manager call happens off the UI thread, and
        /// every control change is posted back through BeginInvoke.
        /// </summary>
        private void _DetectConnectedDevices()
        {
            var deviceIds = new List<string>();
            var returnStatus = m_ConnectionManagerObject.ListConnectedDevices(deviceIds);

            // Invoke on the UI thread
            BeginInvoke(new Action(() =>
            {
                try
                {
                    // IDs are appended before the buttons are created because AddConnectedDevices
                    // compares each ID with index 0 of this list; for [A, B], A is checked and
                    // selected, B is only added.
                    this.m_ConnectedDeviceIDs.AddRange(deviceIds);
                    for (Int32 cDevice = 0; cDevice < m_ConnectedDeviceIDs.Count; cDevice++)
                    {
                        AddConnectedDevices(m_ConnectedDeviceIDs[cDevice]);
                    }

                    // An empty result sets a message that the status switch below may still
                    // replace.
                    if (m_ConnectedDeviceIDs.Count == 0)
                        m_StatusMessageLabelToolStrip.Text = "No VelmeFen device connected";

                    // A duplicate-ID status or any other non-success status overwrites the status
                    // text, even when some devices were added.
                    switch (returnStatus)
                    {
                        case eReturn.SUCCESS:
                            break;
                        case eReturn.DEVICE_ID_ALREADY_PRESENT:
                            m_StatusMessageLabelToolStrip.Text = "Conflict in Device Unique Serial numbers. Kindly ensure all the connected devices have unique serial number";
                            break;
                        default:
                            m_StatusMessageLabelToolStrip.Text = "Unable to communicate with the newly connected VelmeFen device";
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_StatusMessageLabelToolStrip.Text = "Failed to initialize and communicate with the connected device - " + ex.Message;
                }
            }));
        }

        private void DeviceCapabilitiesButton_Click(object sender, EventArgs e)
        {
            SetActiveView(eSelectedMenuButton.DeviceCapabilities);
        }

        private void ConfigurationSetupButton_Click(object sender, EventArgs e)
        {
            SetActiveView(eSelectedMenuButton.ConfigSetup);
        }

        private void DataExtractorButton_Click(object sender, EventArgs e)
        {
            SetActiveView(eSelectedMenuButton.DataExtractor);
        }

        private void DataConverterButton_Click(object sender, EventArgs e)
        {
            SetActiveView(eSelectedMenuButton.DataConvertor);
        }

        private void DataAnalysisButton_Click(object sender, EventArgs e)
        {
            SetActiveView(eSelectedMenuButton.DataAnalysis);
        }

        private void DataStreamingButton_Click(object sender, EventArgs e)
        {
            SetActiveView(eSelectedMenuButton.DataStreaming);
        }
        //Find radio button for the given deviceID
        private RadioButton FindDeviceButton(string deviceID)
        {

            // Linear search by button text; returns null when no button shows the ID, and treats
            // every control in the panel as a RadioButton.
            foreach (RadioButton radioButton in m_ConnectedGeneaDevicesPanel.Controls)
            {
                if (radioButton.Text == deviceID)
                {
                    return radioButton;
                }
            }
            return null;
        }



        //Add connected devices
        private void AddConnectedDevices(string deviceID)
        {
            // The new button's location is provisional; AdjustDeviceRadioButtonPosition relays out
            // all buttons right after it is added.
            m_StatusMessageLabelToolStrip.Text = null;
            RadioButton connectedDeviceButton = new RadioButton();
            connectedDeviceButton.AutoSize = true;
            connectedDeviceButton.Margin = new Padding(0);
            connectedDeviceButton.Padding = new Padding(0);

            connectedDeviceButton.Text = deviceID;
            connectedDeviceButton.Location = new Point(m_ConnectedDeviceRadioButtonLocation.X, 24);
            m_ConnectedGeneaDevicesPanel.Controls.Add(connectedDeviceButton);

            // This width is later replaced by the one computed in AdjustDeviceRadioButtonPosition.
            m_ConnectedDeviceRadioButtonWidth = m_ConnectedGeneaDevicesPanel.Width / 6;
            // The button's natural height is kept as the minimum row height for the layout.
            m_ConnectedDeviceRadioButtonHeight = connectedDeviceButton.Height;
            m_ConnectedDeviceRadioButtonLocation.X = m_ConnectedDeviceRadioButtonLocation.X + m_ConnectedDeviceRadioButtonWidth;

            connectedDeviceButton.TabStop = false;
            connectedDeviceButton.Click += new EventHandler(ConnectedDeviceRadioButton_Click);
            AdjustDeviceRadioButtonPosition();
            // Only the device at index 0 of m_ConnectedDeviceIDs is checked here, so later
            // additions leave the existing selection in place.
            if (deviceID.Equals(this.m_ConnectedDeviceIDs[0]))
            {
                connectedDeviceButton.Checked = true;
                // display battery status without button click
                ConnectedDeviceRadioButton_Click(connectedDeviceButton, null);
            }
            // Re-activates the current view so it sees the updated device set.
            SetActiveView(m_SelectedMenu);

        }

        /// <summary>
        /// Colours a device button by extract progress: "42" turns it blue, "100" or a non-numeric
        /// status turns it black; unknown IDs are ignored.
        /// </summary>
        public void OnDataExtractUpdate(string deviceId, string status)
        {
            var button = FindDeviceButton(deviceId);
            if (button != null)
            {
                int percent;
                button.ForeColor = int.TryParse(status, out percent) && percent < 100 ? Color.Blue : Color.Black;
            }
        }

        //Adjust the radio button position
        private void AdjustDeviceRadioButtonPosition()
        {
            // An empty panel has nothing to lay out.
            if (m_ConnectedGeneaDevicesPanel.Controls.Count == 0)
                return;

            // Starting at 1 keeps the computed button width above zero.
            var maxButtonWidth = 1;
            foreach (Control ctrl in m_ConnectedGeneaDevicesPanel.Controls)
            {
                if (ctrl.Width > maxButtonWidth)
                {
                    maxButtonWidth = ctrl.Width;
                }
            }

            var preferredButtonWidth = (int)(maxButtonWidth * 1.1);
            // Example: a 500 wide panel, a 17 wide scroll bar and a widest button of 90 give a
            // preferred width of 99 and (500 - 17 - 1) / 99 = 4 buttons per row.
            var buttonsPerRow = (m_ConnectedGeneaDevicesPanel.Width - SystemInformation.VerticalScrollBarWidth - 1) / preferredButtonWidth;
            m_ConnectedDeviceRadioButtonWidth = preferredButtonWidth;

            // Continuing the example, 6 buttons need 2 rows; a panel 95 high gives rows 47 high,
            // unless the button's natural height is larger.
            var rowCount = (int)Math.Ceiling(m_ConnectedGeneaDevicesPanel.Controls.Count / (double)buttonsPerRow);
            var deviceButtonHeight = Math.Max(m_ConnectedGeneaDevicesPanel.Height / rowCount, m_ConnectedDeviceRadioButtonHeight);

            // The first row is pushed down by half the spare row height, e.g. (47 - 17) / 2 = 15
            // for a 17 high button.
            var yPosBase = (Math.Max(0, deviceButtonHeight - m_ConnectedDeviceRadioButtonHeight)) / 2;
            var yPos = yPosBase;

            int numButton;
            var xPos = 0;
            numButton = 0;
            foreach (Control ctrl in m_ConnectedGeneaDevicesPanel.Controls)
            {
                ctrl.Location = new Point(xPos, yPos);
                ctrl.Height = deviceButtonHeight;
                ++numButton;
                // After every buttonsPerRow buttons the next one starts at the left of a new row;
                // otherwise it moves right by one button width.
                if (numButton % buttonsPerRow == 0)
                {
                    yPos = yPos + deviceButtonHeight;
                    xPos = 0;
                }
                else
                {
                    xPos = xPos + m_ConnectedDeviceRadioButtonWidth;
                }
            }
        }

        //Remove the selected Radio Button
        private void RemoveDisconnectedDeviceRadioButton()
        {
            m_StatusMessageLabelToolStrip.Text = null;
            // The search targets the button showing the last ID in the list; remaining buttons are
            // then relabelled in list order, so the labels shift to close the gap.
            int loopIterator = m_ConnectedDeviceIDs.Count - 1;
            bool isRightMostButtonSelected = false;

            int removedDevicePosition = -1;
            bool isLeftToSelectedButtonRemoved = false;

            int selectedButtonPos = m_ConnectedDeviceIDs.IndexOf(m_SelectedDevice);
            removedDevicePosition = m_ConnectedDeviceIDs.IndexOf(m_RemovedDeviceID);
            // True when the removed device sits at or after the selected one, in which case the
            // selected device's label stays on the same button.
            if (selectedButtonPos <= removedDevicePosition)
            {
                isLeftToSelectedButtonRemoved = true;
            }

            if (m_RemovedDeviceID == m_SelectedDevice)
            {
                isRightMostButtonSelected = true;
            }

            foreach (RadioButton button in m_ConnectedGeneaDevicesPanel.Controls)
            {
                if (button.Text == m_ConnectedDeviceIDs[loopIterator])
                {
                    // The panel's control collection is modified inside this foreach over it, so
                    // the loop ends once the button is removed.
                    m_ConnectedGeneaDevicesPanel.Controls.Remove(button);
                    m_ConnectedDeviceIDs.Remove(m_RemovedDeviceID);
                    m_ConnectedDeviceRadioButtonLocation.X = m_ConnectedDeviceRadioButtonLocation.X - m_ConnectedDeviceRadioButtonWidth;
                    int index = 0;

                    foreach (RadioButton radioButton in m_ConnectedGeneaDevicesPanel.Controls)
                    {
                        // Example: [A, B, C] with C selected and A removed leaves [B, C]; the
                        // buttons are relabelled B, C, and because C sat after A the second button
                        // is checked and its click handler rerun.
                        radioButton.Text = m_ConnectedDeviceIDs[index];
                        if (isRightMostButtonSelected)
                        {
                            // When the selected device itself was removed, the first remaining
                            // button becomes the selection.
                            if (index == 0)
                            {
                                radioButton.Checked = true;
                                // display battery status without button click
                                ConnectedDeviceRadioButton_Click(radioButton, null);
                            }
                        }
                        else
                        {
                            if (radioButton.Text != m_SelectedDevice)
                            {
                                radioButton.Checked = false;
                            }
                            else
                            {
                                if (!isLeftToSelectedButtonRemoved)
                                {
                                    radioButton.Checked = true;
                                    // display battery status without button click
                                    ConnectedDeviceRadioButton_Click(radioButton, null);
                                }
                            }
                        }
                        index++;
                    }

                    // The button is gone and the list shorter, so the search ends here.
                    break;
                }
            }

            AdjustDeviceRadioButtonPosition();
            // This message is replaced when no device is left, and OnDeviceChange sets its own
            // text after this returns.
            m_StatusMessageLabelToolStrip.Text = "VelmeFen device " + m_RemovedDeviceID + "is disconnected";
            if (m_ConnectedDeviceIDs.Count == 0)
            {
                // With no device left, the selection is cleared and the gauges are blanked rather
                // than set to zero.
                m_SelectedDevice = null;
                ClearDeviceStatus();
                m_StatusMessageLabelToolStrip.Text = "No VelmeFen device connected";
            }
            else
            {
                UpdateDeviceStatus();
            }
            // Re-activates the current view, which redirects if the newly selected device is busy.
            SetActiveView(m_SelectedMenu);
        }



        //Set the status bar message
        public static void SetStatusString(String msg)
        {
            // Being static, it lets other classes set the status text without a form reference, so
            // the label field must itself be static.
            m_StatusMessageLabelToolStrip.Text = msg;
        }

        //VelmeFen connected devices battery status check
        private void ConnectedDeviceRadioButton_Click(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                RadioButton selectedDeviceRadioButton = sender as RadioButton;
                // Click also fires on an already checked button; only a checked button changes the
                // selection.
                if (selectedDeviceRadioButton.Checked)
                {
                    m_SelectedDevice = selectedDeviceRadioButton.Text;

                    var deviceData = new DeviceData();
                    var getScans = new DeviceCapabilities();
                    // The subject fields are updated on success. If the read fails, they are
                    // cleared, so the extractor does not name the file after the previous device.
                    var status = getScans.GetDeviceCapabilitiesInfo(m_SelectedDevice, out deviceData);
                    if (status == eReturn.SUCCESS)
                    {
                        this.m_BodyLocation = deviceData.ObjSubjectInfo.BodyLocation;
                        this.m_SubjectCode = deviceData.ObjSubjectInfo.SubjectCode;
                        m_dataExtractorUI.BodyLocation = m_BodyLocation;
                        m_dataExtractorUI.SubjectCode = m_SubjectCode;
                    }
                    else
                    {
                        this.m_BodyLocation = null;
                        this.m_SubjectCode = null;
                        m_dataExtractorUI.BodyLocation = null;
                        m_dataExtractorUI.SubjectCode = null;
                    }
                    // The capabilities view is told the new device even when its capability read
                    // failed.
                    m_deviceCapabilitiesUI.SelectedDeviceId = m_SelectedDevice;

                    if (m_PreviousSelectedConnectedDevice != null)
                    {

                        // The newly selected device is shown in bold and the previously selected
                        // one goes back to regular.
                        m_PreviousSelectedConnectedDevice.Font = new System.Drawing.Font(m_PreviousSelectedConnectedDevice.Font, System.Drawing.FontStyle.Regular);
                    }
                    selectedDeviceRadioButton.Font = new System.Drawing.Font(selectedDeviceRadioButton.Font, System.Drawing.FontStyle.Bold);
                    m_PreviousSelectedConnectedDevice = selectedDeviceRadioButton;
                    // The gauges are refreshed for the newly selected device.
                    UpdateDeviceStatus();

                    if (IsDeviceOperationActive(m_SelectedDevice))
                    {
                        // A busy device cannot stay on the capabilities or configuration view, so
                        // the extractor view is shown instead.
                        if (m_SelectedMenu == eSelectedMenuButton.DeviceCapabilities ||
                          m_SelectedMenu == eSelectedMenuButton.ConfigSetup)
                        {
                            SetActiveView(eSelectedMenuButton.DataExtractor);
                            return;
                        }
                    }
                    SetActiveView(m_SelectedMenu);
                }
            }
        }

        //Show the taskbar when no form of the application is active
        private void JalsaVioForm_Deactivate(object sender, EventArgs e)
        {
            if (m_SetResolution)
            {
                // ActiveForm is null when another application has focus, so the taskbar is shown
                // only then.
                if (Form.ActiveForm == null)
                {
                    Utility.TaskBar.Show();
                }
            }
        }

        // hide taskbar unless minimized
        private void JalsaVioForm_Activated(object sender, EventArgs e)
        {
            if (m_SetResolution)
            {
                // A minimized window keeps the taskbar visible.
                if (WindowState != FormWindowState.Minimized)
                    TaskBar.Hide();      

            }
        }

        //Check device change 
        protected override void WndProc(ref Message m)
        {
            // Device change messages are handled here and then still passed to the base handler.
            if ((m.Msg == DeviceConnectionManagerConstants.WM_DEVICECHANGE))
            {
                OnDeviceChange(m);
            }

            base.WndProc(ref m);
        }

        //Check device change
        internal void OnDeviceChange(Message m)
        {
            try
            {
                // On arrival the connection manager resolves the new device's ID; on success it is
                // appended before AddConnectedDevices, which reads the list.
                if (m.WParam.ToInt32() == DeviceConnectionManagerConstants.DBT_DEVICEARRIVAL)
                {
                    m_StatusMessageLabelToolStrip.Text = null;

                    eReturn returnStatus = eReturn.FAILURE;
                    returnStatus = m_ConnectionManagerObject.OnNewDeviceConnected(m, ref m_AttachedDeviceID);
                    if (returnStatus == eReturn.SUCCESS)
                    {
                        if (m_AttachedDeviceID != null)
                        {
                            this.m_ConnectedDeviceIDs.Add(m_AttachedDeviceID);
                            AddConnectedDevices(m_AttachedDeviceID);
                            m_StatusMessageLabelToolStrip.Text = "VelmeFen device " + this.m_AttachedDeviceID + " connected";
                            // Cleared so the next arrival starts with no ID.
                            this.m_AttachedDeviceID = null;
                        }
                    }
                    else
                    {
                        // A duplicate ID gets a warning box; any other failure only sets the
                        // status text.
                        if (returnStatus == eReturn.DEVICE_ID_ALREADY_PRESENT)
                        {
                            MessageBox.Show(this, "Newly connected VelmeFen device's ID already exists. Kindly ensure all the connected devices have unique serial number", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            m_StatusMessageLabelToolStrip.Text = "Unable to communicate with the newly connected VelmeFen device";
                        }
                    }
                }
                else
                {
                    if (m.WParam.ToInt32() == DeviceConnectionManagerConstants.DBT_DEVICEREMOVECOMPLETE)
                    {
                        m_StatusMessageLabelToolStrip.Text = null;
                        // Removal is handled only while the connection manager still tracks at
                        // least one device path.
                        if (m_ConnectionManagerObject.m_DevicePathList.Count != 0)
                        {
                            m_ConnectionManagerObject.OnDeviceDisconnected(m, ref m_RemovedDeviceID);
                            if (m_RemovedDeviceID != null)
                            {
                                RemoveDisconnectedDeviceRadioButton();
                                // Overwrites the message set inside
                                // RemoveDisconnectedDeviceRadioButton.
                                m_StatusMessageLabelToolStrip.Text = "VelmeFen device " + this.m_RemovedDeviceID + " disconnected";
                                this.m_RemovedDeviceID = null;
                            }
                        }
                    }


                }
            }
            catch
            {
                // Ignore this exception completely as if an exception occurs when device is newly connected or disconnected
                // VelmeFen PC application should not give any error
            }
        }

        //Update device status to get the current device status
        private void UpdateDeviceStatus()
        {
            try
            {
                DeviceData deviceData = new DeviceData();
                // Starts as FAILURE so that with no selected device the battery gauge shows 0%.
                eReturn statusUpdate = eReturn.FAILURE;
                Int32 batteryPercentage = 0;
                float memoryPercentage = 0;
                // The memory bar range is reset on every refresh before values are written.
                m_MemoryStatusProgressBar.Maximum = 100;
                m_MemoryStatusProgressBar.Minimum = 0;
                m_MemoryStatusProgressBar.Step = 1;

                if (m_SelectedDevice != null)
                {

                    var getScans = new DeviceCapabilities();
                    statusUpdate = getScans.GetDeviceCapabilitiesInfo(m_SelectedDevice, out deviceData);
                    if (statusUpdate == eReturn.SUCCESS)
                    {
                        statusUpdate = getScans.GetSensorOutputData(m_SelectedDevice, deviceData);
                        // While the device is busy the refresh stops early and the gauges keep
                        // their previous values.
                        if (statusUpdate == eReturn.OPERATION_IN_PROGRESS)
                        {
                            return;
                        }
                        if (statusUpdate == eReturn.SUCCESS)
                        {
                            // The battery percentage is computed only when both device reads
                            // succeed.
                            batteryPercentage = StatusUpdater.CalculateBatteryStatus(deviceData.ObjDeviceStatusInfo.BatteryVoltage);
                        }
                    }
                }

                if (statusUpdate == eReturn.SUCCESS)
                {
                    m_BatteryStatusProgressBar.Value = batteryPercentage;
                    m_BatteryStatusLabel.Text = (batteryPercentage.ToString() + "%");
                }
                else if (statusUpdate == eReturn.FILE_DOESNOT_EXIST)
                {
                    batteryPercentage = 0;
                    m_BatteryStatusProgressBar.Value = 0;
                    m_BatteryStatusLabel.Text = (batteryPercentage.ToString() + "%");
                    // A missing battery voltage file also gets its own status message.
                    m_StatusMessageLabelToolStrip.Text = "Battery Voltage file does not exist";
                }
                else
                {
                    batteryPercentage = 0;
                    m_BatteryStatusProgressBar.Value = 0;
                    m_BatteryStatusLabel.Text = (batteryPercentage.ToString() + "%");
                }

                // Memory comes from the same device data; with no available pages reported, or no
                // successful read, the gauge shows 0%.
                if (deviceData.ObjDeviceStatusInfo.m_NoPagesAvailable != 0)
                {
                    memoryPercentage = StatusUpdater.CalculateMemoryStatus((int)deviceData.ObjDeviceStatusInfo.m_NoPagesAvailable, m_NoOfPagesInMemory);

                    // Added to show the correct bar changes when mem is between 91 - 99%
                    if (memoryPercentage <= 10)
                    {
                        // The label rounds up to the next multiple of 10 while the bar shows the
                        // band's lower edge: 35% shows "40%" with the bar at 30, up to 10% shows
                        // "10%" with the bar at 1, and above 90% shows "100%" with the bar at 90.
                        memoryPercentage = 10;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 1;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 10 && memoryPercentage <= 20)
                    {
                        memoryPercentage = 20;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 10;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 20 && memoryPercentage <= 30)
                    {
                        memoryPercentage = 30;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 20;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 30 && memoryPercentage <= 40)
                    {
                        memoryPercentage = 40;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 30;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 40 && memoryPercentage <= 50)
                    {
                        memoryPercentage = 50;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 40;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 50 && memoryPercentage <= 60)
                    {
                        memoryPercentage = 60;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 50;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 60 && memoryPercentage <= 70)
                    {
                        memoryPercentage = 70;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 60;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 70 && memoryPercentage <= 80)
                    {
                        memoryPercentage = 80;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 70;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 80 && memoryPercentage <= 90)
                    {
                        memoryPercentage = 90;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 80;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                    else if (memoryPercentage > 90)
                    {
                        memoryPercentage = 100;
                        m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                        memoryPercentage = 90;
                        m_MemoryStatusProgressBar.Value = Convert.ToInt32(memoryPercentage);
                    }
                }
                else
                {
                    memoryPercentage = 0;
                    m_MemoryStatusProgressBar.Value = 0;
                    m_MemoryStatusLabel.Text = (memoryPercentage.ToString() + "%");
                }

            }
            catch
            {
                // Ignore this exception completely
            }

        }

        //Clear device status progress bars
        private void ClearDeviceStatus()
        {
            // Labels are set to null instead of "0%" so an empty device list looks different from
            // a device with zero readings.
            m_BatteryStatusProgressBar.Value = 0;
            m_BatteryStatusLabel.Text = null;
            m_MemoryStatusProgressBar.Value = 0;
            m_MemoryStatusLabel.Text = null;
        }

        private void m_tabSimpleMode_Selected(object sender, TabControlEventArgs e)
        {
            // Maps tab indexes to views in the same order SetMenuState uses; any other index does
            // nothing.
            switch (this.m_tabSimpleMode.SelectedIndex)
            {
                case 0:
                    SetActiveView(eSelectedMenuButton.SimpleDevice);
                    break;
                case 1:
                    SetActiveView(eSelectedMenuButton.SimpleEdit);
                    break;
                case 2:
                    SetActiveView(eSelectedMenuButton.DataExtractor);
                    break;
                case 3:
                    SetActiveView(eSelectedMenuButton.SimpleEpochConverter);
                    break;
                case 4:
                    SetActiveView(eSelectedMenuButton.DataStreaming);
                    break;
                default:
                    break;
            }

        }

        private void m_checkBoxAdvanced_Click(object sender, EventArgs e)
        {
            // Reads Checked after the click so the new state decides the mode.
            SetAdvAppMode(m_checkBoxAdvanced.Checked);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Shift+Alt+F12 opens the debug window; returning true consumes the key so no
            // control receives it.
            if (keyData == (Keys.Shift | Keys.Control | Keys.Alt | Keys.F12))
            {
                DebugForm.Instance.Show();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

    }
}
