/*
 * Core of the main window: the constructor reopens the debug log window when the saved setting
 * asks for it, adds a temp-folder file logger when Ctrl+Shift is held at startup, then builds the
 * controls and runs the single-instance check. The background-worker handlers run the data preview
 * on the UI thread and reset the cursor and status text when it finishes. Closing restores the
 * taskbar when m_SetResolution is set and records whether the debug window was open. The status
 * timer's tick refreshes the battery and memory gauges of the selected device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using VelmeFen.DotNetLibrary;
using GeneaPCDriver;
using JalsaVio.Properties;
using JalsaVio.Utility;
using Microsoft.Win32.SafeHandles;

namespace JalsaVio
{
    public partial class JalsaVioForm : Form
    {
        //variable declarations
        #region DataMembers

        Color m_ForeColour = Color.FromArgb(57, 57, 57);
        Color m_BackColour = Color.FromArgb(138, 138, 138);
        int m_ConnectedDeviceRadioButtonWidth;
        int m_ConnectedDeviceRadioButtonHeight;
        /// <summary>
        /// Running X position for the next device radio button; it grows by one button width on
        /// each add and shrinks by one on each removal.
        /// </summary>
        Point m_ConnectedDeviceRadioButtonLocation = new Point(14, 15);
        /// <summary>
        /// Sizes handed to the rounded-rectangle background builder when the panel images are made
        /// on load.
        /// </summary>
        Size m_StatusUpdaterPanelImage = new Size(278, 95);
        Size m_StatusMessagePanelImage = new Size(1003, 35);
        Size m_ConnectedDevicesPanelImage = new Size(500, 95);
        /// <summary>
        /// When true, the form hides the taskbar while it is shown and active, and shows it again
        /// when minimized, deactivated or closing.
        /// </summary>
        public bool m_SetResolution = false;
        Image m_menuPanelImageAdvanced;
        /// <summary>
        /// Last view that was actually activated; it is restored after the About dialog and
        /// re-shown after device changes.
        /// </summary>
        eSelectedMenuButton m_SelectedMenu;
        String m_CurrentDirectory = Directory.GetCurrentDirectory();
        ConnectionManager m_ConnectionManagerObject = ConnectionManager.ConnectionManagerInstance;
        GeneralUtility m_GeneralUtilityObject = new GeneralUtility();
        DataManager m_DataManagerObject = DataManager.dataManager;
        bool m_advAppMode;

        /// <summary>
        /// Set to this form during Load and used there only to read its window handle.
        /// </summary>
        private JalsaVioForm m_JalsaVioForm;

        /// <summary>
        /// Passed as the total page count when the memory gauge percentage is computed from the
        /// pages reported by the device.
        /// </summary>
        private const int m_NoOfPagesInMemory = 249011;
        private const int m_RadioButtonXLocation = 14;
        private const int m_RadioButtonYLocation = 15;

        /// <summary>
        /// Text of the checked device radio button, used as the device ID for every device query;
        /// null once no device remains.
        /// </summary>
        private string m_SelectedDevice;
        private string m_BodyLocation;
        private string m_SubjectCode;
        private RadioButton m_PreviousSelectedConnectedDevice;
        private string m_AttachedDeviceID;
        private string m_RemovedDeviceID;

        /// <summary>
        /// Device IDs in the same order as the radio buttons in the devices panel; the entry at
        /// index 0 is the one checked automatically when buttons are added.
        /// </summary>
        List<string> m_ConnectedDeviceIDs = new List<string>();

        /// <summary>
        /// View identifiers shared by the advanced menu buttons and the simple-mode tabs;
        /// SetActiveView shows a panel for every value except None and About.
        /// </summary>
        public enum eSelectedMenuButton
        {
            None,
            DeviceCapabilities,
            ConfigSetup,
            DataExtractor,
            DataConvertor,
            DataAnalysis,
            DataStreaming,
            SimpleDevice,
            SimpleEdit,
            SimpleEpochConverter,
            About,
        };

        #endregion DataMembers

        //Constructor
        public JalsaVioForm()
        {
            // Show the log window when primed
            if (Settings.Default.DebugLogVisible)
            {
                DebugForm.Instance.Show();
            }

            // Enable debugging if the ctrl+shift keys are pressed on application startup
            if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
            {
                Logger.AddLogger(new FileLogger(Path.Combine(Path.GetTempPath(), "JalsaVio-DebugLog.txt")));
            }

            // Order matters: the designer controls must exist before
            // InitializeAdditionalComponents adds to them, and the instance check runs last so its
            // message box has an owner window.
            InitializeComponent();
            InitializeAdditionalComponents();
            SetPreConditions();
        }

        /// <summary>
        /// Delegate types used only to give the lambdas passed to Invoke a concrete type.
        /// </summary>
        public delegate void DoWorkerDeligate();

        public delegate void StatusUpdation();

        // add a progress event so that we can update a progress bar
        public event EventHandler LoadProgressIncremented;

        /*To create Delegate Functions for background worker thread*/
        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread cannot touch controls, so the whole preview runs on the UI thread
            // through Invoke and the worker waits until it returns.
            this.Invoke((DoWorkerDeligate)(() =>
            {
                m_StatusMessageLabelToolStrip.Text = "Plotting Data Preview Graph...";
                m_dataExtractorUI.DisplayDataPreview();
            }));
        }

        /*To create Delegate Functions for background worker thread*/
        public void ThreadFinished(object sender, RunWorkerCompletedEventArgs e)
        {

            // Runs when the worker completes and undoes the busy state shown while plotting.
            this.Cursor = Cursors.Default;
            m_StatusMessageLabelToolStrip.Text = null;

        }

        private void JalsaVioForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The taskbar is restored before exit so it is not left hidden after the window goes
            // away.
            if (m_SetResolution)
            {
                Utility.TaskBar.Show();
            }

            // Stored so the constructor can reopen the debug window on the next start.
            Settings.Default.DebugLogVisible = DebugForm.IsVisible;
            DebugForm.ForceClose();

            // Lets the close go ahead.
            e.Cancel = false;
        }

        private void m_UpdateStatus_Tick(object sender, EventArgs e)
        {
            // Invoke runs the refresh on the UI thread, where the progress bars and labels may be
            // changed.
            this.Invoke((StatusUpdation)(() =>
            {
                UpdateDeviceStatus();
            }));

        }

        /// <summary>
        /// Checking whether previous instance of this application is running or not
        /// </summary> 
        private void SetPreConditions()
        {
            // Any other process with the same name but a different ID counts as a running
            // instance; the taskbar is shown and the process exits with code -1.
            Process currentProcess = Process.GetCurrentProcess();
            Process[] sameNameProcesses = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (Process proc in sameNameProcesses)
            {
                if (proc.Id != currentProcess.Id)
                {
                    MessageBox.Show(this, "Cannot launch VelmeFen PC Software Application, as another instance of the application is already running", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utility.TaskBar.Show();
                    Environment.Exit(-1);
                }
            }

            // A running calibration application also blocks startup, with the same taskbar restore
            // and exit code.
            Process[] calibrationProcesses = Process.GetProcessesByName("VelmeFen Device Calibration");

            if ((calibrationProcesses != null) && (calibrationProcesses.Count() > 0) && (calibrationProcesses[0].ProcessName == "VelmeFen Device Calibration"))
            {
                MessageBox.Show(this, "Cannot launch VelmeFen PC Software Application as VelmeFen Device Calibration Application is running", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Utility.TaskBar.Show();
                Environment.Exit(-1);
            }
        }
    }
}
