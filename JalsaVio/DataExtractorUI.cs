/*
 * A user control that starts and follows an extraction and previews a logger's recording. A click
 * on Extract first calls CreateBinFile; only on SUCCESS does it mark the device as extracting,
 * raise DeviceOperationStart and call ExtractData. Progress and the end of the run come back
 * through the ConnectionManager singleton's events, and their handlers post the work to the UI
 * thread with BeginInvoke. m_ExtractingDeviceId is the state that UpdateButtons reads to enable
 * the buttons. The preview fields are written by a BackgroundWorker thread and read later by
 * DisplayDataPreview.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using JalsaVio.Utility;

namespace JalsaVio
{
    /// <summary>
    /// The Data Extractor page: extracts the selected logger's recorded pages to a .bin file
    /// (and a CSV file when asked), and previews the recording.
    /// </summary>
    public partial class DataExtractorUI : UserControl
    {
        /// <summary>
        /// The same instance serves extract, abort and preview, and its LastExtractErrorCount is
        /// read once an extraction has finished.
        /// </summary>
        private readonly DataExtract m_DataExtract = new DataExtract();
        /// <summary>
        /// Null unless an extraction started here is running: it is set only after CreateBinFile
        /// succeeds and is cleared in ExtractionFinished.
        /// </summary>
        private string m_ExtractingDeviceId;
        /// <summary>
        /// The three preview fields are filled on the worker thread; m_PreviewData is null whenever
        /// GetPreviewData did not return SUCCESS.
        /// </summary>
        private DeviceData m_PreviewData;
        private eReturn m_PreviewResult;
        private string m_PreviewDeviceId;

        public DataExtractorUI()
        {
            InitializeComponent();
            // These events are raised for any device, and the handlers below pass the deviceId
            // they receive on to the main form and into the messages.
            ConnectionManager.ConnectionManagerInstance.ExtractionProgress += OnExtractionProgress;
            ConnectionManager.ConnectionManagerInstance.ExtractionFinished += OnExtractionFinished;
        }

        /// <summary>
        /// An extraction starts; the logger is busy until DeviceOperationEnd.
        /// </summary>
        public event EventHandler DeviceOperationStart;

        public event EventHandler DeviceOperationEnd;

        public string BodyLocation { get; set; }

        public string SubjectCode { get; set; }

        public string SelectedDeviceId { get; set; }

        public void ActivateView(string selectedDevice)
        {
            // The path is rebuilt only when the device changes or the box is empty, so a path the
            // user edited is kept while the same device stays selected; this comparison must run
            // before SelectedDeviceId is reassigned.
            if (selectedDevice != SelectedDeviceId || m_FilePathTextBox.Text == "")
            {
                m_FilePathTextBox.Text = DefaultFilePath(selectedDevice);
            }
            SelectedDeviceId = selectedDevice;
            m_DeviceLabel.Text = selectedDevice != null ? "Device: " + selectedDevice : "No device selected";
            UpdateButtons();
            Show();
        }

        /// <summary>
        /// Plots the preview read by the Preview button's worker; called on the UI thread.
        /// </summary>
        public void DisplayDataPreview()
        {
            // A failed read clears the chart; only NO_PAGE_AVAILABLE also shows a message, and
            // other failures stay silent.
            if (m_PreviewData == null)
            {
                m_PreviewChart.Series.Clear();
                if (m_PreviewResult == eReturn.NO_PAGE_AVAILABLE)
                {
                    MessageBox.Show(this, "There is no recorded data on device " + m_PreviewDeviceId, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (m_DataExtract.DisplayDataPreview(m_PreviewChart, m_PreviewData) != eReturn.SUCCESS)
            {
                MessageBox.Show(this, "Unable to plot the data preview", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// serial_subject_location_date.bin in the data folder.
        /// </summary>
        private string DefaultFilePath(string deviceId)
        {
            if (deviceId == null)
            {
                return "";
            }
            // For example, device "012345", SubjectCode " S1 " and BodyLocation "left wrist" give
            // "012345_S1_leftwrist_" followed by today's local date as yyyy-MM-dd and ".bin".
            string name = deviceId;
            if (!string.IsNullOrWhiteSpace(SubjectCode))
            {
                name += "_" + SubjectCode.Trim();
            }
            if (!string.IsNullOrWhiteSpace(BodyLocation))
            {
                name += "_" + BodyLocation.Trim().Replace(" ", "");
            }
            return Path.Combine(Folders.GetDataFolder(), name + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".bin");
        }

        private void UpdateButtons()
        {
            // Extract and Preview need a selected device, no extraction running from this page,
            // and no operation that ConnectionManager reports as active on that device; Abort is
            // enabled only while extracting.
            bool extracting = m_ExtractingDeviceId != null;
            bool busy = ConnectionManager.ConnectionManagerInstance.IsDeviceOperationActive(SelectedDeviceId);
            m_ExtractButton.Enabled = SelectedDeviceId != null && !extracting && !busy;
            m_PreviewButton.Enabled = SelectedDeviceId != null && !extracting && !busy;
            m_AbortButton.Enabled = extracting;
        }

        private void m_BrowseButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Bin Files (*.bin)|*.bin", DefaultExt = ".bin", FileName = Path.GetFileName(m_FilePathTextBox.Text) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_FilePathTextBox.Text = dialog.FileName;
                }
            }
        }

        private void m_ExtractButton_Click(object sender, EventArgs e)
        {
            string path = m_FilePathTextBox.Text.Trim();
            // The check ignores case, so "DATA.BIN" passes, while an empty or whitespace-only path
            // is refused.
            if (path == "" || !path.EndsWith(".bin", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(this, "Please select a .bin file to extract the data to", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An existing file is replaced only after an explicit Yes.
            if (File.Exists(path) && MessageBox.Show(this, "File " + path + " already exists.\nDo you want to replace it?", "VelmeFen PC Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            int pages = 0;
            string deviceId = SelectedDeviceId;
            // pages comes back filled and is shown in the status text once the extraction starts.
            eReturn result = m_DataExtract.CreateBinFile(path, deviceId, m_OperatorTextBox.Text, m_NotesTextBox.Text, ref pages, Path.GetFileName(path), m_SaveAsCsvCheckBox.Checked);
            if (result == eReturn.NO_PAGE_AVAILABLE)
            {
                MessageBox.Show(this, "There is no recorded data on device " + deviceId, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (result == eReturn.FILE_IO_EXCEPTION)
            {
                MessageBox.Show(this, "Unable to create file " + path, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (result != eReturn.SUCCESS)
            {
                // Every other failure code is reported to the user as a disconnected device.
                MessageBox.Show(this, "Device " + deviceId + " is not connected", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (result != eReturn.SUCCESS)
            {
                return;
            }

            // State is set before ExtractData so that Abort is enabled and Extract and Preview are
            // disabled for the whole run.
            m_ExtractingDeviceId = deviceId;
            m_ExtractProgressBar.Value = 0;
            m_StatusLabel.Text = "Extracting " + pages + " pages from device " + deviceId + "...";
            UpdateButtons();
            if (DeviceOperationStart != null)
            {
                DeviceOperationStart(this, EventArgs.Empty);
            }
            // The return value is not used; the result and any errors arrive through
            // OnExtractionFinished and LastExtractErrorCount.
            m_DataExtract.ExtractData(path, deviceId, m_SaveAsCsvCheckBox.Checked);
        }

        private void m_AbortButton_Click(object sender, EventArgs e)
        {
            // This only asks for the run to stop; the UI is reset when the finish event arrives,
            // reported as aborted when its result is ABORT_CONVERSION.
            m_DataExtract.AbortExtractData();
        }

        private void OnExtractionProgress(string deviceId, int percent)
        {
            // BeginInvoke needs a window handle, so events that arrive before the control has one
            // are dropped.
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() =>
                {
                    // Values above 100 are clamped to 100, the bar's upper limit.
                    m_ExtractProgressBar.Value = Math.Min(100, percent);
                    if (JalsaVioProgram.MainForm != null)
                    {
                        JalsaVioProgram.MainForm.OnDataExtractUpdate(deviceId, percent.ToString());
                    }
                }));
            }
        }

        private void OnExtractionFinished(string deviceId, eReturn result)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() => ExtractionFinished(deviceId, result)));
            }
        }

        private void ExtractionFinished(string deviceId, eReturn result)
        {
            // This is cleared first so that the UpdateButtons call below re-enables Extract and
            // Preview.
            m_ExtractingDeviceId = null;
            if (JalsaVioProgram.MainForm != null)
            {
                JalsaVioProgram.MainForm.OnDataExtractUpdate(deviceId, "100");
            }
            // For example, SUCCESS with 3 bad pages gives "completed - 3 pages could not be read"
            // and a warning icon.
            int badPages = m_DataExtract.LastExtractErrorCount;
            string message;
            if (result == eReturn.SUCCESS)
            {
                message = "Data extraction from device " + deviceId + " completed" + (badPages > 0 ? " - " + badPages + " pages could not be read" : "");
            }
            else if (result == eReturn.ABORT_CONVERSION)
            {
                message = "Data extraction from device " + deviceId + " aborted";
            }
            else
            {
                message = "Data extraction from device " + deviceId + " failed";
            }
            m_StatusLabel.Text = message;
            UpdateButtons();
            // DeviceOperationEnd is raised before the modal box, so listeners do not wait for the
            // user to close it.
            if (DeviceOperationEnd != null)
            {
                DeviceOperationEnd(this, EventArgs.Empty);
            }
            MessageBox.Show(this, message, "VelmeFen PC Software", MessageBoxButtons.OK, result == eReturn.SUCCESS && badPages == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Reads the preview on a worker, then the main form's DoWork plots it on the UI thread.
        /// </summary>
        private void m_PreviewButton_Click(object sender, EventArgs e)
        {
            // The device is captured now, so a change of selection while the worker runs does not
            // affect which logger is read.
            string deviceId = SelectedDeviceId;
            m_PreviewDeviceId = deviceId;
            var worker = new BackgroundWorker();
            // DoWork handlers run in the order they were added, so this read fills the preview
            // fields before MainForm.DoWork uses them.
            worker.DoWork += (s, args) =>
            {
                DeviceData data = new DeviceData();
                m_PreviewResult = m_DataExtract.GetPreviewData(ref data, deviceId);
                m_PreviewData = m_PreviewResult == eReturn.SUCCESS ? data : null;
            };
            worker.DoWork += JalsaVioProgram.MainForm.DoWork;
            worker.RunWorkerCompleted += JalsaVioProgram.MainForm.ThreadFinished;
            // Preview stays disabled until the worker completes, and then UpdateButtons sets it
            // again from the current state.
            m_PreviewButton.Enabled = false;
            worker.RunWorkerCompleted += (s, args) => { Cursor = Cursors.Default; UpdateButtons(); };
            Cursor = Cursors.WaitCursor;
            worker.RunWorkerAsync();
        }
    }
}
