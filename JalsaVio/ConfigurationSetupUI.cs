/*
 * Shows the stored settings of one logger and turns what the user enters into a DeviceData that is
 * written to every checked logger. ActivateView lists the connected serial numbers from
 * DataManager and fills the fields through ShowSettings. The Configure button first checks the
 * input and asks for confirmation. It then rebuilds the data with GetConfigData and runs
 * EraseAndConfigure on a BackgroundWorker while a modal progress dialog is open. The worker's
 * completion handler reports any loggers that failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JalsaVio.GUI;

namespace JalsaVio
{
    /// <summary>
    /// The Config. Setup page: subject, trial and recording settings for the chosen loggers,
    /// which are then erased and configured with them.
    /// </summary>
    public partial class ConfigurationSetupUI : UserControl
    {
        /// <summary>
        /// One instance is used to fetch a logger's stored data in ActivateView and, on the worker
        /// thread, to erase and configure the checked loggers.
        /// </summary>
        private readonly ConfigurationSetup m_ConfigurationSetup = new ConfigurationSetup();

        public ConfigurationSetupUI()
        {
            InitializeComponent();
            // Frequencies are added as two-decimal text in the same format ShowSettings searches
            // for with FindStringExact, and GetConfigData parses that text back into a number.
            foreach (float frequency in DeviceSettingsInfo.GENEA_FREQ_RANGE)
            {
                m_FrequencyComboBox.Items.Add(frequency.ToString("0.00"));
            }
            // Adds one entry for each start mode value from ButtonPress to CustomDateTime
            // inclusive, using the same strings a stored StartMode holds, so FindStringExact can
            // match it.
            for (byte mode = (byte)DeviceStartType.ButtonPress; mode <= (byte)DeviceStartType.CustomDateTime; mode++)
            {
                m_StartModeComboBox.Items.Add(DeviceSettingsInfo.StartModeString(mode));
            }
        }

        public List<string> ConnectedDevices { get; set; }

        public string[] DevicesConnected { get; set; }

        /// <summary>
        /// Set by the main window's designer code; ActivateView is handed the selected logger.
        /// </summary>
        public string SelectedDevice { get; set; }

        /// <summary>
        /// Lists the connected loggers, the selected one chosen, and shows its present settings.
        /// </summary>
        public void ActivateView(string selectedDevice)
        {
            // The list is rebuilt on each activation, so loggers plugged in or out since the last
            // visit appear or disappear; only the selected serial starts checked.
            m_DeviceListBox.Items.Clear();
            // Sorting by serial number keeps the order independent of the order in which the
            // loggers were plugged in.
            foreach (string deviceId in DataManager.dataManager.ConnectedDeviceIDs.OrderBy(id => id))
            {
                m_DeviceListBox.Items.Add(deviceId, deviceId == selectedDevice);
            }
            DeviceData device;
            // If the selected logger has no stored data, the fields keep whatever they showed
            // before.
            if (m_ConfigurationSetup.GetDeviceObject(selectedDevice, out device) == eReturn.SUCCESS)
            {
                ShowSettings(device);
            }
            Show();
        }

        private void ShowSettings(DeviceData device)
        {
            DeviceInfo info = device.ObjDeviceInfo;
            // FindStringExact returns -1 when the stored frequency is not in the list, which
            // leaves no frequency selected.
            m_FrequencyComboBox.SelectedIndex = m_FrequencyComboBox.FindStringExact(info.MeasurementFreq.ToString("0.00"));
            // The period is stored in hours and is split into days and hours, e.g. 50 hours gives
            // 2 days and 2 hours; a day count above the control's Maximum is clamped to it.
            m_PeriodDaysUpDown.Value = Math.Min(m_PeriodDaysUpDown.Maximum, info.MeasurementPeriod / 24);
            m_PeriodHoursUpDown.Value = info.MeasurementPeriod % 24;
            m_StartModeComboBox.SelectedIndex = m_StartModeComboBox.FindStringExact(info.StartMode);
            m_OperatorTextBox.Text = info.ConfigOperatorID;
            m_StudyCentreTextBox.Text = device.ObjTrialInfo.StudyCentre;
            m_StudyCodeTextBox.Text = device.ObjTrialInfo.StudyCode;
            m_InvestigatorTextBox.Text = device.ObjTrialInfo.InvestigatorID;
            m_ExerciseTextBox.Text = device.ObjTrialInfo.ExerciseType;
            m_TrialNotesTextBox.Text = device.ObjTrialInfo.TrialNotes;
            SubjectInfo subject = device.ObjSubjectInfo;
            m_SubjectCodeTextBox.Text = subject.SubjectCode;
            // Math.Max turns a value that is not in the list into the first item, unlike frequency
            // and start mode, which are left unselected.
            m_BodyLocationComboBox.SelectedIndex = Math.Max(0, m_BodyLocationComboBox.FindStringExact(subject.BodyLocation));
            // A birth year of 1800 or earlier, such as the default DateTime that ParseSubject
            // stores for an impossible date, leaves the picker unchecked and its value untouched.
            m_DateOfBirthPicker.Checked = subject.DateOfBirth.Year > 1800;
            if (m_DateOfBirthPicker.Checked)
            {
                m_DateOfBirthPicker.Value = subject.DateOfBirth;
            }
            m_SexComboBox.SelectedIndex = Math.Max(0, m_SexComboBox.FindStringExact(subject.Sex));
            // Height and weight are clamped because setting a NumericUpDown Value above its
            // Maximum throws.
            m_HeightUpDown.Value = Math.Min(m_HeightUpDown.Maximum, subject.Height);
            m_WeightUpDown.Value = Math.Min(m_WeightUpDown.Maximum, (decimal)subject.Weight);
            m_HandednessComboBox.SelectedIndex = Math.Max(0, m_HandednessComboBox.FindStringExact(subject.Handedness));
            m_SubjectNotesTextBox.Text = subject.SubjectNotes;
        }

        /// <summary>
        /// The settings entered, as ConfigurationSetup packs them.
        /// </summary>
        private DeviceData GetConfigData()
        {
            var data = new DeviceData();
            DeviceInfo info = data.ObjDeviceInfo;
            float frequency;
            // Text that does not parse gives frequency 0, which the Configure handler then passes
            // to TestMeasurementFreqValid.
            info.MeasurementFreq = float.TryParse(m_FrequencyComboBox.Text, out frequency) ? frequency : 0;
            // Days and hours are recombined into hours, e.g. 7 days and 3 hours gives 171.
            info.MeasurementPeriod = (int)m_PeriodDaysUpDown.Value * 24 + (int)m_PeriodHoursUpDown.Value;
            info.StartMode = m_StartModeComboBox.Text;
            // StartTime is only set for the custom date-and-time mode; for other modes it stays as
            // the new DeviceData holds it.
            if (info.StartMode == DeviceSettingsInfo.StartModeString((byte)DeviceStartType.CustomDateTime))
            {
                info.StartTime = new PageTime(m_StartTimePicker.Value);
            }
            // A single reading of the clock feeds both ConfigTime and SetConfigTime, so the two
            // match.
            DateTime now = DateTime.Now;
            info.ConfigTime = new PageTime(now);
            info.SetConfigTime = now;
            info.TimeZone = GeneralUtility.TimeZoneString;
            info.ConfigOperatorID = m_OperatorTextBox.Text;
            data.ObjTrialInfo.StudyCentre = m_StudyCentreTextBox.Text;
            data.ObjTrialInfo.StudyCode = m_StudyCodeTextBox.Text;
            data.ObjTrialInfo.InvestigatorID = m_InvestigatorTextBox.Text;
            data.ObjTrialInfo.ExerciseType = m_ExerciseTextBox.Text;
            data.ObjTrialInfo.TrialNotes = m_TrialNotesTextBox.Text;
            SubjectInfo subject = data.ObjSubjectInfo;
            subject.SubjectCode = m_SubjectCodeTextBox.Text;
            subject.BodyLocation = m_BodyLocationComboBox.Text.Trim();
            // An unchecked picker leaves DateOfBirth at the new DeviceData's value.
            if (m_DateOfBirthPicker.Checked)
            {
                subject.DateOfBirth = m_DateOfBirthPicker.Value.Date;
            }
            subject.Sex = m_SexComboBox.Text.Trim();
            subject.Height = (ushort)m_HeightUpDown.Value;
            subject.Weight = (float)m_WeightUpDown.Value;
            subject.Handedness = m_HandednessComboBox.Text.Trim();
            subject.SubjectNotes = m_SubjectNotesTextBox.Text;
            return data;
        }

        private void m_ConfigureButton_Click(object sender, EventArgs e)
        {
            // These are the serial numbers of the checked entries; the whole run uses this
            // snapshot even if the list changes later.
            var devices = m_DeviceListBox.CheckedItems.Cast<string>().ToList();
            DeviceData data = GetConfigData();
            string startMode = data.ObjDeviceInfo.StartMode;
            try
            {
                if (devices.Count == 0)
                {
                    throw new Exception("No device is selected");
                }
                if (!DataManager.dataManager.TestMeasurementFreqValid(data.ObjDeviceInfo.MeasurementFreq))
                {
                    throw new Exception("Measurement frequency is not supported by one or more of the plugged-in devices");
                }
                if (startMode == "")
                {
                    throw new Exception("No recording start mode is selected");
                }
                // A custom start must lie at least 60 seconds after now, e.g. a start 30 seconds
                // ahead is rejected.
                if (startMode == DeviceSettingsInfo.StartModeString((byte)DeviceStartType.CustomDateTime) && (m_StartTimePicker.Value - DateTime.Now).TotalSeconds < 60)
                {
                    throw new Exception("Start time is before current time");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unable to configure devices - " + ex.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The prompt names the start mode; any answer but Yes leaves the loggers untouched.
            if (MessageBox.Show(this, string.Format(Properties.Resources.PromptEraseAndConfig, startMode), "VelmeFen PC Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // The configuration time is taken once the erase is confirmed.
            data = GetConfigData();

            // EraseAndConfigure fills this list on the worker thread, and the completion handler
            // reads it only after the worker has ended.
            var failed = new List<string>();
            var worker = new BackgroundWorker();
            worker.DoWork += (s, args) => m_ConfigurationSetup.EraseAndConfigure(devices, data, failed, SetDeviceTime.Local);
            // RunWorkerCompleted runs on the thread that called RunWorkerAsync, here the UI
            // thread, so it can touch controls directly.
            worker.RunWorkerCompleted += (s, args) =>
            {
                m_ConfigureButton.Enabled = true;
                // Success needs no exception from the worker and an empty failed list; an
                // exception's message takes priority in the status text.
                bool succeeded = args.Error == null && failed.Count == 0;
                m_StatusLabel.Text = args.Error != null ? "Configuration failed: " + args.Error.Message : failed.Count > 0 ? "Configuration failed for devices: " + string.Join(", ", failed) : "Device configuration successful";
                MessageBox.Show(this, m_StatusLabel.Text, "VelmeFen PC Software", MessageBoxButtons.OK, succeeded ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            };
            // The button is disabled before the worker starts so that a second click cannot start
            // another run; only the completion handler enables it again.
            m_ConfigureButton.Enabled = false;
            worker.RunWorkerAsync();
            // ShowDialog blocks this handler until the progress form closes, while the worker runs
            // alongside it.
            using (var progress = new ConfigProgressForm(devices.Count))
            {
                progress.ShowDialog(this);
            }
        }
    }
}
