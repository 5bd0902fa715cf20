using System;
using System.Windows.Forms;

namespace JalsaVio
{
    public partial class SimpleEditUI : UserControl
    {
        #region Fields
        /// <summary>
        /// These codes are stored in the user settings as SimpleStartMode, so an existing value
        /// must not change meaning.
        /// </summary>
        private const byte START_MODE_NONE = 0;
        private const byte START_MODE_BUTTON_PRESS = 1;
        private const byte START_MODE_BUTTON_PRESS_ON_OFF = 2;
        private const byte START_MODE_DISCONNECT = 3;
        private const byte START_MODE_FUTURE_TIME = 4;

        private float selFreq;
        private int maxMeasurementPeriod;

        //This prevents Save defaults from overwriting defaults before the form has been fully loaded
        //added for handling Values Changed event of the upDown control during form loading.
        private bool enableSaveDefaults;
        #endregion Fields

        public SimpleEditUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load event.
        /// </summary>
        private void SimpleEditUI_Load(object sender, EventArgs e)
        {
            UpdateControls();
            // UpdateControls must run first so the frequency items exist when LoadDefaults looks
            // up the saved frequency. Choosing that frequency fires SelectedIndexChanged, which
            // resets days and hours to the maximum, so the saved period loaded next takes their
            // place.
            LoadDefaults();

            // now we can update the defaults with user changes
            enableSaveDefaults = true;
        }


        public void ActivateView()
        {
            Show();
        }

        #region Properties
        public int MeasurementPeriod
        {
            get
            {
                // Total period in hours, e.g. 2 days and 5 hours gives 53.
                return (int)m_MeasurementPeriodDayNumericUpDownControl.Value * 24 +
                       (int)m_MeasurementPeriodHoursNumericUpDownHours.Value;
            }
        }



        public byte StartMode
        {
            get
            {
                byte retVal;
                if (m_ButtonPressRadioButton.Checked)
                {
                    // Button-press mode has two stored codes depending on whether the device may
                    // be stopped and restarted.
                    retVal = m_AllowStopRestartCheckBox.Checked
                                 ? START_MODE_BUTTON_PRESS_ON_OFF
                                 : START_MODE_BUTTON_PRESS;
                }
                else if (m_DisconnectRadioButton.Checked)
                {
                    retVal = START_MODE_DISCONNECT;
                }
                else if (m_AtFutureTimeRadioButton.Checked)
                {
                    retVal = START_MODE_FUTURE_TIME;
                }
                else
                {
                    // Only reached when no radio button is checked. LoadDefaults always checks
                    // one, so this appears only before loading.
                    retVal = START_MODE_NONE;
                }
                return retVal;
            }
        }
        #endregion Properties

        #region Underlying GUI interface
        public void UpdateControls()
        {
            UpdateFrequencyCombo();
        }

        /// <summary>
        /// Updates the frequency combo box from the supported frequency range.
        /// </summary>
        private void UpdateFrequencyCombo()
        {
            // Ensure selection retained when update happens
            string text = m_MeasurementFreqComboBox.Text;

            m_MeasurementFreqComboBox.Items.Clear();

            foreach (float f in DeviceSettingsInfo.GENEA_FREQ_RANGE)
            {
                // The "0.00" format must match the one LoadDefaults uses, or the saved frequency
                // will never be found by its exact text.
                m_MeasurementFreqComboBox.Items.Add(f.ToString("0.00"));
            }

            // Reselects the earlier choice by its text; if that text is no longer in the list, the
            // index becomes -1 and nothing is selected.
            m_MeasurementFreqComboBox.SelectedIndex = m_MeasurementFreqComboBox.FindStringExact(text);

        }


        private void LoadDefaults()
        {
            string freq = JalsaVio.Properties.Settings.Default.SimpleFrequency.ToString("0.00");
            // FindStringExact returns -1 when the saved frequency is no longer listed, which
            // leaves no frequency selected.
            this.m_MeasurementFreqComboBox.SelectedIndex = this.m_MeasurementFreqComboBox.FindStringExact(freq);

            // The saved period is split into whole days and leftover hours, e.g. 100 hours gives 4
            // days and 4 hours. Each value must lie within the maximum already set by the
            // frequency selection, because NumericUpDown throws when Value exceeds Maximum.
            this.m_MeasurementPeriodDayNumericUpDownControl.Value = JalsaVio.Properties.Settings.Default.SimplePeriod / 24;
            this.m_MeasurementPeriodHoursNumericUpDownHours.Value = JalsaVio.Properties.Settings.Default.SimplePeriod % 24;


            // The radio button is set before the checkbox because checking a radio button fires
            // RecordingMode_CheckedChanged, which clears the checkbox. Reversing the order would
            // lose the saved stop/restart choice.
            switch (JalsaVio.Properties.Settings.Default.SimpleStartMode)
            {

                case START_MODE_BUTTON_PRESS:
                    m_ButtonPressRadioButton.Checked = true;
                    m_AllowStopRestartCheckBox.Checked = false;
                    break;

                case START_MODE_BUTTON_PRESS_ON_OFF:
                    m_ButtonPressRadioButton.Checked = true;
                    m_AllowStopRestartCheckBox.Checked = true;
                    break;

                case START_MODE_DISCONNECT:
                    m_DisconnectRadioButton.Checked = true;
                    break;

                case START_MODE_FUTURE_TIME:
                    m_AtFutureTimeRadioButton.Checked = true;
                    break;

                // An unknown or missing saved mode falls back to button press without
                // stop/restart.
                default:
                    m_ButtonPressRadioButton.Checked = true;
                    break;
            }

            // Index 0 is Today and 1 is Tomorrow, matching the order of the combo items.
            this.m_comboBoxAtFutureDate.SelectedIndex = JalsaVio.Properties.Settings.Default.SimpleFutureDate;
            try
            {
                this.m_AtFutureTimeTimePicker.Value = JalsaVio.Properties.Settings.Default.SimpleFutureTime;
            }
            catch (Exception)
            {
                // catches valid time but invalid date exception
                // caused by corruption of defaults file.
            }
            this.m_textBoxStudyCentre.Text = JalsaVio.Properties.Settings.Default.SimpleStudyCentre;

        }

        public void SaveDefaults()
        {
            // do nothing if we are still loading
            if (!enableSaveDefaults)
                return;

            JalsaVio.Properties.Settings.Default.SimpleFrequency = selFreq;
            JalsaVio.Properties.Settings.Default.SimplePeriod = MeasurementPeriod;
            JalsaVio.Properties.Settings.Default.SimpleStartMode = StartMode;
            JalsaVio.Properties.Settings.Default.SimpleFutureDate = m_comboBoxAtFutureDate.SelectedIndex;
            JalsaVio.Properties.Settings.Default.SimpleFutureTime = m_AtFutureTimeTimePicker.Value;
            JalsaVio.Properties.Settings.Default.SimpleStudyCentre = m_textBoxStudyCentre.Text;
            // Save persists every setting, so every change made after loading is written at once.
            JalsaVio.Properties.Settings.Default.Save();

            // notify parent that we have updated the defaults
            if (DefaultsChanged != null)
                DefaultsChanged(this, new EventArgs());
        }

        public event EventHandler DefaultsChanged;

        //whenever a settings has changed, the defaults are changed as well.


        private void m_textBoxStudyCentre_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so each edit saves the defaults and raises DefaultsChanged.
            SaveDefaults();
        }

        // because this text field will become part of a filename, dont allow invalid chars to be typed in
        private void m_textBoxStudyCentre_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Accepts numbers, letters, backspace, space and decimal point '.' ; all others are rejected
            // note that spacebar has acceptable filename code '32'. Also a limit on the number of chars
            // has been set on the text box.
            if (Char.IsDigit(e.KeyChar) ||
                Char.IsLetter(e.KeyChar) ||
                (e.KeyChar == '.') ||
                (e.KeyChar == 32) ||
                (e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void m_BodyLocationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveDefaults();
        }

        private void m_MeasurementFreqComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An entry that cannot be parsed becomes 0, and that is the value passed on to the
            // maximum-period calculation.
            if (!float.TryParse(m_MeasurementFreqComboBox.Text, out selFreq))
            {
                selFreq = 0;
            }

            this.maxMeasurementPeriod = GeneralUtility.CalculateMaximumMeasurementPeriod(selFreq);

            m_MaxMeasurementPeriodLabel.Text = GeneralUtility.FormatPeriod(maxMeasurementPeriod);

            UpdateMeasurementPeriod();

            SaveDefaults();
        }

        private void UpdateMeasurementPeriod()
        {
            if (this.maxMeasurementPeriod >= 24)
            {
                m_MeasurementPeriodDayNumericUpDownControl.Enabled = true;

                // set the day control to max
                this.m_MeasurementPeriodDayNumericUpDownControl.Maximum =
                    (decimal)(this.maxMeasurementPeriod / 24);
                this.m_MeasurementPeriodDayNumericUpDownControl.Value =
                    this.m_MeasurementPeriodDayNumericUpDownControl.Maximum;

                // set the max length of user input
                ((TextBox)(this.m_MeasurementPeriodDayNumericUpDownControl.Controls[1])).MaxLength =
                    this.m_MeasurementPeriodDayNumericUpDownControl.Text.Length;

                // reset the hours control; beyond the whole days only the hours left of the maximum
                // may be added, as the day control's ValueChanged allows
                this.m_MeasurementPeriodHoursNumericUpDownHours.Maximum = this.maxMeasurementPeriod % 24;
                this.m_MeasurementPeriodHoursNumericUpDownHours.Value = 0;
            }
            else
            {
                m_MeasurementPeriodDayNumericUpDownControl.Enabled = false;
                // Below one day the day control is locked at 0 and the whole period is set in
                // hours.
                this.m_MeasurementPeriodDayNumericUpDownControl.Maximum = 0;
                this.m_MeasurementPeriodDayNumericUpDownControl.Value = 0;

                // set the hours control to max
                this.m_MeasurementPeriodHoursNumericUpDownHours.Maximum =
                    this.maxMeasurementPeriod;
                this.m_MeasurementPeriodHoursNumericUpDownHours.Value =
                    this.maxMeasurementPeriod;
            }
        }



        private void m_MeasurementPeriodDayNumericUpDownControl_ValueChanged(object sender, EventArgs e)
        {
            int daysInHours = ((int)m_MeasurementPeriodDayNumericUpDownControl.Value) * 24;
            // Keeps the total within the maximum, e.g. with a 130-hour maximum, 4 days allows up
            // to 24 hours and 5 days only 10.
            this.m_MeasurementPeriodHoursNumericUpDownHours.Maximum = Math.Min(this.maxMeasurementPeriod -
                                                                   daysInHours, 24);
            SaveDefaults();
        }

        private void m_MeasurementPeriodHoursNumericUpDownHours_ValueChanged(object sender, EventArgs e)
        {
            SaveDefaults();
        }

        # region RECORDING MODE METHODS & COMMON START FUNCTIONS (SAVE DEFAULTS & CHANGE EVENT)

        private void RecordingMode_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ButtonPressRadioButton.Checked)
            {
                m_AllowStopRestartCheckBox.Visible = true;  // make button switch option visible.
                // Any change of start mode clears stop/restart, so it has to be ticked again after
                // choosing button press.
                m_AllowStopRestartCheckBox.Checked = false;
                m_comboBoxAtFutureDate.Visible = false; //  hide future date control
                m_AtFutureTimeTimePicker.Visible = false;   // hide future time control.
            }
            else if (m_DisconnectRadioButton.Checked)
            {
                m_AllowStopRestartCheckBox.Visible = false; // hide switch button option.
                m_AllowStopRestartCheckBox.Checked = false;
                m_comboBoxAtFutureDate.Visible = false; //  hide future date control
                m_AtFutureTimeTimePicker.Visible = false;   // hide future time control.
            }
            else if (m_AtFutureTimeRadioButton.Checked)
            {
                m_AllowStopRestartCheckBox.Visible = false; // hide switch button option.
                m_AllowStopRestartCheckBox.Checked = false;
                m_comboBoxAtFutureDate.Visible = true;  //  shows future date control
                m_AtFutureTimeTimePicker.Visible = true;    // shows future time control.
            }
            SaveDefaults();
        }

        private void m_AllowStopRestartCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SaveDefaults();
        }



        private void m_comboBoxAtFutureDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveDefaults();
        }

        private void m_AtFutureTimeTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SaveDefaults();
        }
        #endregion
        #endregion Underlying GUI interface


    }

}
