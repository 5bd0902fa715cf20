namespace JalsaVio
{
    partial class SimpleEditUI
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelMsmntPeriodHours = new System.Windows.Forms.Label();
            this.m_labelMsmntPeriodDays = new System.Windows.Forms.Label();
            this.m_MeasurementPeriodHoursNumericUpDownHours = new System.Windows.Forms.NumericUpDown();
            this.m_MeasurementPeriodDayNumericUpDownControl = new System.Windows.Forms.NumericUpDown();
            this.m_MaxMeasurementPeriodLabel = new System.Windows.Forms.Label();
            this.m_labelMsmtPeriod = new System.Windows.Forms.Label();
            this.m_labelMaxMsmtPeriod = new System.Windows.Forms.Label();
            this.m_MeasurementFreqComboBox = new System.Windows.Forms.ComboBox();
            this.m_labelWriteRecFQ = new System.Windows.Forms.Label();
            this.m_groupDeviceSetup = new System.Windows.Forms.GroupBox();
            this.m_labelMeasurementFqUnits = new System.Windows.Forms.Label();
            this.m_groupRecordingStartMode = new System.Windows.Forms.GroupBox();
            this.m_comboBoxAtFutureDate = new System.Windows.Forms.ComboBox();
            this.m_AtFutureTimeTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_AllowStopRestartCheckBox = new System.Windows.Forms.CheckBox();
            this.m_AtFutureTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.m_DisconnectRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ButtonPressRadioButton = new System.Windows.Forms.RadioButton();
            this.m_groupSubjectInfo = new System.Windows.Forms.GroupBox();
            this.m_textBoxStudyCentre = new System.Windows.Forms.TextBox();
            this.m_labelSubjectCode = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_MeasurementPeriodHoursNumericUpDownHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MeasurementPeriodDayNumericUpDownControl)).BeginInit();
            this.m_groupDeviceSetup.SuspendLayout();
            this.m_groupRecordingStartMode.SuspendLayout();
            this.m_groupSubjectInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelMsmntPeriodHours
            // 
            this.m_labelMsmntPeriodHours.AutoSize = true;
            this.m_labelMsmntPeriodHours.ForeColor = System.Drawing.Color.White;
            this.m_labelMsmntPeriodHours.Location = new System.Drawing.Point(340, 120);
            this.m_labelMsmntPeriodHours.Name = "m_labelMsmntPeriodHours";
            this.m_labelMsmntPeriodHours.Size = new System.Drawing.Size(34, 13);
            this.m_labelMsmntPeriodHours.TabIndex = 144;
            this.m_labelMsmntPeriodHours.Text = "hours";
            // 
            // m_labelMsmntPeriodDays
            // 
            this.m_labelMsmntPeriodDays.AutoSize = true;
            this.m_labelMsmntPeriodDays.ForeColor = System.Drawing.Color.White;
            this.m_labelMsmntPeriodDays.Location = new System.Drawing.Point(258, 120);
            this.m_labelMsmntPeriodDays.Name = "m_labelMsmntPeriodDays";
            this.m_labelMsmntPeriodDays.Size = new System.Drawing.Size(30, 13);
            this.m_labelMsmntPeriodDays.TabIndex = 143;
            this.m_labelMsmntPeriodDays.Text = "days";
            // 
            // m_MeasurementPeriodHoursNumericUpDownHours
            // 
            this.m_MeasurementPeriodHoursNumericUpDownHours.BackColor = System.Drawing.Color.White;
            this.m_MeasurementPeriodHoursNumericUpDownHours.Location = new System.Drawing.Point(297, 116);
            this.m_MeasurementPeriodHoursNumericUpDownHours.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.m_MeasurementPeriodHoursNumericUpDownHours.Name = "m_MeasurementPeriodHoursNumericUpDownHours";
            this.m_MeasurementPeriodHoursNumericUpDownHours.Size = new System.Drawing.Size(41, 21);
            this.m_MeasurementPeriodHoursNumericUpDownHours.TabIndex = 138;
            this.m_MeasurementPeriodHoursNumericUpDownHours.ValueChanged += new System.EventHandler(this.m_MeasurementPeriodHoursNumericUpDownHours_ValueChanged);
            // 
            // m_MeasurementPeriodDayNumericUpDownControl
            // 
            this.m_MeasurementPeriodDayNumericUpDownControl.BackColor = System.Drawing.Color.White;
            this.m_MeasurementPeriodDayNumericUpDownControl.Location = new System.Drawing.Point(215, 116);
            this.m_MeasurementPeriodDayNumericUpDownControl.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_MeasurementPeriodDayNumericUpDownControl.Name = "m_MeasurementPeriodDayNumericUpDownControl";
            this.m_MeasurementPeriodDayNumericUpDownControl.Size = new System.Drawing.Size(41, 21);
            this.m_MeasurementPeriodDayNumericUpDownControl.TabIndex = 137;
            this.m_MeasurementPeriodDayNumericUpDownControl.ValueChanged += new System.EventHandler(this.m_MeasurementPeriodDayNumericUpDownControl_ValueChanged);
            // 
            // m_MaxMeasurementPeriodLabel
            // 
            this.m_MaxMeasurementPeriodLabel.AutoSize = true;
            this.m_MaxMeasurementPeriodLabel.ForeColor = System.Drawing.Color.White;
            this.m_MaxMeasurementPeriodLabel.Location = new System.Drawing.Point(214, 79);
            this.m_MaxMeasurementPeriodLabel.Name = "m_MaxMeasurementPeriodLabel";
            this.m_MaxMeasurementPeriodLabel.Size = new System.Drawing.Size(42, 13);
            this.m_MaxMeasurementPeriodLabel.TabIndex = 142;
            this.m_MaxMeasurementPeriodLabel.Text = "0 days ";
            // 
            // m_labelMsmtPeriod
            // 
            this.m_labelMsmtPeriod.AutoSize = true;
            this.m_labelMsmtPeriod.ForeColor = System.Drawing.Color.White;
            this.m_labelMsmtPeriod.Location = new System.Drawing.Point(23, 120);
            this.m_labelMsmtPeriod.Name = "m_labelMsmtPeriod";
            this.m_labelMsmtPeriod.Size = new System.Drawing.Size(109, 13);
            this.m_labelMsmtPeriod.TabIndex = 141;
            this.m_labelMsmtPeriod.Text = "Measurement Period:";
            // 
            // m_labelMaxMsmtPeriod
            // 
            this.m_labelMaxMsmtPeriod.AutoSize = true;
            this.m_labelMaxMsmtPeriod.ForeColor = System.Drawing.Color.White;
            this.m_labelMaxMsmtPeriod.Location = new System.Drawing.Point(23, 79);
            this.m_labelMaxMsmtPeriod.Name = "m_labelMaxMsmtPeriod";
            this.m_labelMaxMsmtPeriod.Size = new System.Drawing.Size(156, 13);
            this.m_labelMaxMsmtPeriod.TabIndex = 140;
            this.m_labelMaxMsmtPeriod.Text = "Maximum Measurement Period:";
            // 
            // m_MeasurementFreqComboBox
            // 
            this.m_MeasurementFreqComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_MeasurementFreqComboBox.FormatString = "N2";
            this.m_MeasurementFreqComboBox.FormattingEnabled = true;
            this.m_MeasurementFreqComboBox.Items.AddRange(new object[] {
            10,
            20,
            25,
            30,
            40,
            50,
            60,
            66.7,
            75,
            85.7,
            100,
            500,
            1000});
            this.m_MeasurementFreqComboBox.Location = new System.Drawing.Point(215, 34);
            this.m_MeasurementFreqComboBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_MeasurementFreqComboBox.Name = "m_MeasurementFreqComboBox";
            this.m_MeasurementFreqComboBox.Size = new System.Drawing.Size(120, 21);
            this.m_MeasurementFreqComboBox.TabIndex = 136;
            this.m_MeasurementFreqComboBox.SelectedIndexChanged += new System.EventHandler(this.m_MeasurementFreqComboBox_SelectedIndexChanged);
            // 
            // m_labelWriteRecFQ
            // 
            this.m_labelWriteRecFQ.AutoSize = true;
            this.m_labelWriteRecFQ.ForeColor = System.Drawing.Color.White;
            this.m_labelWriteRecFQ.Location = new System.Drawing.Point(23, 37);
            this.m_labelWriteRecFQ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelWriteRecFQ.Name = "m_labelWriteRecFQ";
            this.m_labelWriteRecFQ.Size = new System.Drawing.Size(130, 13);
            this.m_labelWriteRecFQ.TabIndex = 139;
            this.m_labelWriteRecFQ.Text = "Measurement Frequency:";
            // 
            // m_groupDeviceSetup
            // 
            this.m_groupDeviceSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.m_groupDeviceSetup.Controls.Add(this.m_labelMeasurementFqUnits);
            this.m_groupDeviceSetup.Controls.Add(this.m_MeasurementFreqComboBox);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelWriteRecFQ);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelMaxMsmtPeriod);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelMsmtPeriod);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelMsmntPeriodHours);
            this.m_groupDeviceSetup.Controls.Add(this.m_MaxMeasurementPeriodLabel);
            this.m_groupDeviceSetup.Controls.Add(this.m_labelMsmntPeriodDays);
            this.m_groupDeviceSetup.Controls.Add(this.m_MeasurementPeriodDayNumericUpDownControl);
            this.m_groupDeviceSetup.Controls.Add(this.m_MeasurementPeriodHoursNumericUpDownHours);
            this.m_groupDeviceSetup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_groupDeviceSetup.ForeColor = System.Drawing.Color.White;
            this.m_groupDeviceSetup.Location = new System.Drawing.Point(13, 4);
            this.m_groupDeviceSetup.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupDeviceSetup.Name = "m_groupDeviceSetup";
            this.m_groupDeviceSetup.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupDeviceSetup.Size = new System.Drawing.Size(445, 164);
            this.m_groupDeviceSetup.TabIndex = 148;
            this.m_groupDeviceSetup.TabStop = false;
            this.m_groupDeviceSetup.Text = "Device Setup";
            // 
            // m_labelMeasurementFqUnits
            // 
            this.m_labelMeasurementFqUnits.AutoSize = true;
            this.m_labelMeasurementFqUnits.Location = new System.Drawing.Point(340, 37);
            this.m_labelMeasurementFqUnits.Name = "m_labelMeasurementFqUnits";
            this.m_labelMeasurementFqUnits.Size = new System.Drawing.Size(19, 13);
            this.m_labelMeasurementFqUnits.TabIndex = 151;
            this.m_labelMeasurementFqUnits.Text = "Hz";
            // 
            // m_groupRecordingStartMode
            // 
            this.m_groupRecordingStartMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.m_groupRecordingStartMode.Controls.Add(this.m_comboBoxAtFutureDate);
            this.m_groupRecordingStartMode.Controls.Add(this.m_AtFutureTimeTimePicker);
            this.m_groupRecordingStartMode.Controls.Add(this.m_AllowStopRestartCheckBox);
            this.m_groupRecordingStartMode.Controls.Add(this.m_AtFutureTimeRadioButton);
            this.m_groupRecordingStartMode.Controls.Add(this.m_DisconnectRadioButton);
            this.m_groupRecordingStartMode.Controls.Add(this.m_ButtonPressRadioButton);
            this.m_groupRecordingStartMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_groupRecordingStartMode.ForeColor = System.Drawing.Color.White;
            this.m_groupRecordingStartMode.Location = new System.Drawing.Point(478, 4);
            this.m_groupRecordingStartMode.Name = "m_groupRecordingStartMode";
            this.m_groupRecordingStartMode.Size = new System.Drawing.Size(377, 164);
            this.m_groupRecordingStartMode.TabIndex = 149;
            this.m_groupRecordingStartMode.TabStop = false;
            this.m_groupRecordingStartMode.Text = "Recording Start Mode";
            // 
            // m_comboBoxAtFutureDate
            // 
            this.m_comboBoxAtFutureDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxAtFutureDate.FormatString = "N2";
            this.m_comboBoxAtFutureDate.FormattingEnabled = true;
            this.m_comboBoxAtFutureDate.Items.AddRange(new object[] {
            "Today",
            "Tomorrow"});
            this.m_comboBoxAtFutureDate.Location = new System.Drawing.Point(161, 116);
            this.m_comboBoxAtFutureDate.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_comboBoxAtFutureDate.Name = "m_comboBoxAtFutureDate";
            this.m_comboBoxAtFutureDate.Size = new System.Drawing.Size(90, 21);
            this.m_comboBoxAtFutureDate.TabIndex = 137;
            this.m_comboBoxAtFutureDate.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxAtFutureDate_SelectedIndexChanged);
            // 
            // m_AtFutureTimeTimePicker
            // 
            this.m_AtFutureTimeTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.m_AtFutureTimeTimePicker.Location = new System.Drawing.Point(260, 116);
            this.m_AtFutureTimeTimePicker.Name = "m_AtFutureTimeTimePicker";
            this.m_AtFutureTimeTimePicker.ShowUpDown = true;
            this.m_AtFutureTimeTimePicker.Size = new System.Drawing.Size(89, 21);
            this.m_AtFutureTimeTimePicker.TabIndex = 3;
            this.m_AtFutureTimeTimePicker.ValueChanged += new System.EventHandler(this.m_AtFutureTimeTimePicker_ValueChanged);
            // 
            // m_AllowStopRestartCheckBox
            // 
            this.m_AllowStopRestartCheckBox.AutoSize = true;
            this.m_AllowStopRestartCheckBox.Location = new System.Drawing.Point(224, 36);
            this.m_AllowStopRestartCheckBox.Name = "m_AllowStopRestartCheckBox";
            this.m_AllowStopRestartCheckBox.Size = new System.Drawing.Size(125, 17);
            this.m_AllowStopRestartCheckBox.TabIndex = 4;
            this.m_AllowStopRestartCheckBox.Text = "Allow Stop && Restart";
            this.m_AllowStopRestartCheckBox.UseVisualStyleBackColor = true;
            this.m_AllowStopRestartCheckBox.CheckedChanged += new System.EventHandler(this.m_AllowStopRestartCheckBox_CheckedChanged);
            // 
            // m_AtFutureTimeRadioButton
            // 
            this.m_AtFutureTimeRadioButton.AutoSize = true;
            this.m_AtFutureTimeRadioButton.Location = new System.Drawing.Point(26, 118);
            this.m_AtFutureTimeRadioButton.Name = "m_AtFutureTimeRadioButton";
            this.m_AtFutureTimeRadioButton.Size = new System.Drawing.Size(96, 17);
            this.m_AtFutureTimeRadioButton.TabIndex = 5;
            this.m_AtFutureTimeRadioButton.TabStop = true;
            this.m_AtFutureTimeRadioButton.Text = "At Future Time";
            this.m_AtFutureTimeRadioButton.UseVisualStyleBackColor = true;
            this.m_AtFutureTimeRadioButton.CheckedChanged += new System.EventHandler(this.RecordingMode_CheckedChanged);
            // 
            // m_DisconnectRadioButton
            // 
            this.m_DisconnectRadioButton.AutoSize = true;
            this.m_DisconnectRadioButton.Location = new System.Drawing.Point(26, 77);
            this.m_DisconnectRadioButton.Name = "m_DisconnectRadioButton";
            this.m_DisconnectRadioButton.Size = new System.Drawing.Size(153, 17);
            this.m_DisconnectRadioButton.TabIndex = 1;
            this.m_DisconnectRadioButton.TabStop = true;
            this.m_DisconnectRadioButton.Text = "Immediately on Disconnect";
            this.m_DisconnectRadioButton.UseVisualStyleBackColor = true;
            this.m_DisconnectRadioButton.CheckedChanged += new System.EventHandler(this.RecordingMode_CheckedChanged);
            // 
            // m_ButtonPressRadioButton
            // 
            this.m_ButtonPressRadioButton.AutoSize = true;
            this.m_ButtonPressRadioButton.Location = new System.Drawing.Point(26, 36);
            this.m_ButtonPressRadioButton.Name = "m_ButtonPressRadioButton";
            this.m_ButtonPressRadioButton.Size = new System.Drawing.Size(103, 17);
            this.m_ButtonPressRadioButton.TabIndex = 0;
            this.m_ButtonPressRadioButton.TabStop = true;
            this.m_ButtonPressRadioButton.Text = "On Button Press";
            this.m_ButtonPressRadioButton.UseVisualStyleBackColor = true;
            this.m_ButtonPressRadioButton.CheckedChanged += new System.EventHandler(this.RecordingMode_CheckedChanged);
            // 
            // m_groupSubjectInfo
            // 
            this.m_groupSubjectInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.m_groupSubjectInfo.Controls.Add(this.m_textBoxStudyCentre);
            this.m_groupSubjectInfo.Controls.Add(this.m_labelSubjectCode);
            this.m_groupSubjectInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_groupSubjectInfo.ForeColor = System.Drawing.Color.White;
            this.m_groupSubjectInfo.Location = new System.Drawing.Point(273, 209);
            this.m_groupSubjectInfo.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupSubjectInfo.Name = "m_groupSubjectInfo";
            this.m_groupSubjectInfo.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_groupSubjectInfo.Size = new System.Drawing.Size(325, 85);
            this.m_groupSubjectInfo.TabIndex = 150;
            this.m_groupSubjectInfo.TabStop = false;
            this.m_groupSubjectInfo.Text = "Information";
            // 
            // m_textBoxStudyCentre
            // 
            this.m_textBoxStudyCentre.BackColor = System.Drawing.Color.White;
            this.m_textBoxStudyCentre.Location = new System.Drawing.Point(122, 36);
            this.m_textBoxStudyCentre.MaxLength = 20;
            this.m_textBoxStudyCentre.Name = "m_textBoxStudyCentre";
            this.m_textBoxStudyCentre.Size = new System.Drawing.Size(170, 21);
            this.m_textBoxStudyCentre.TabIndex = 0;
            this.m_textBoxStudyCentre.TextChanged += new System.EventHandler(this.m_textBoxStudyCentre_TextChanged);
            this.m_textBoxStudyCentre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_textBoxStudyCentre_KeyPress);
            // 
            // m_labelSubjectCode
            // 
            this.m_labelSubjectCode.AutoSize = true;
            this.m_labelSubjectCode.Location = new System.Drawing.Point(27, 40);
            this.m_labelSubjectCode.Name = "m_labelSubjectCode";
            this.m_labelSubjectCode.Size = new System.Drawing.Size(75, 13);
            this.m_labelSubjectCode.TabIndex = 99;
            this.m_labelSubjectCode.Text = "Study Centre:";
            // 
            // SimpleEditUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.Controls.Add(this.m_groupSubjectInfo);
            this.Controls.Add(this.m_groupRecordingStartMode);
            this.Controls.Add(this.m_groupDeviceSetup);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SimpleEditUI";
            this.Size = new System.Drawing.Size(870, 400);
            this.Load += new System.EventHandler(this.SimpleEditUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_MeasurementPeriodHoursNumericUpDownHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_MeasurementPeriodDayNumericUpDownControl)).EndInit();
            this.m_groupDeviceSetup.ResumeLayout(false);
            this.m_groupDeviceSetup.PerformLayout();
            this.m_groupRecordingStartMode.ResumeLayout(false);
            this.m_groupRecordingStartMode.PerformLayout();
            this.m_groupSubjectInfo.ResumeLayout(false);
            this.m_groupSubjectInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_labelMsmntPeriodHours;
        private System.Windows.Forms.Label m_labelMsmntPeriodDays;
        private System.Windows.Forms.NumericUpDown m_MeasurementPeriodHoursNumericUpDownHours;
        private System.Windows.Forms.NumericUpDown m_MeasurementPeriodDayNumericUpDownControl;
        private System.Windows.Forms.Label m_MaxMeasurementPeriodLabel;
        private System.Windows.Forms.Label m_labelMsmtPeriod;
        private System.Windows.Forms.Label m_labelMaxMsmtPeriod;
        private System.Windows.Forms.ComboBox m_MeasurementFreqComboBox;
        private System.Windows.Forms.Label m_labelWriteRecFQ;
        private System.Windows.Forms.GroupBox m_groupDeviceSetup;
        private System.Windows.Forms.GroupBox m_groupRecordingStartMode;
        private System.Windows.Forms.DateTimePicker m_AtFutureTimeTimePicker;
        private System.Windows.Forms.CheckBox m_AllowStopRestartCheckBox;
        private System.Windows.Forms.RadioButton m_AtFutureTimeRadioButton;
        private System.Windows.Forms.RadioButton m_DisconnectRadioButton;
        private System.Windows.Forms.RadioButton m_ButtonPressRadioButton;
        private System.Windows.Forms.GroupBox m_groupSubjectInfo;
        private System.Windows.Forms.TextBox m_textBoxStudyCentre;
        private System.Windows.Forms.Label m_labelSubjectCode;
        private System.Windows.Forms.ComboBox m_comboBoxAtFutureDate;
        private System.Windows.Forms.Label m_labelMeasurementFqUnits;
    }
}
