namespace JalsaVio
{
    partial class ConfigurationSetupUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_DevicesGroupBox = new System.Windows.Forms.GroupBox();
            this.m_DeviceListBox = new System.Windows.Forms.CheckedListBox();
            this.m_RecordingGroupBox = new System.Windows.Forms.GroupBox();
            this.m_FrequencyLabel = new System.Windows.Forms.Label();
            this.m_FrequencyComboBox = new System.Windows.Forms.ComboBox();
            this.m_PeriodLabel = new System.Windows.Forms.Label();
            this.m_PeriodDaysUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PeriodHoursUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_StartModeLabel = new System.Windows.Forms.Label();
            this.m_StartModeComboBox = new System.Windows.Forms.ComboBox();
            this.m_StartTimeLabel = new System.Windows.Forms.Label();
            this.m_StartTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_OperatorLabel = new System.Windows.Forms.Label();
            this.m_OperatorTextBox = new System.Windows.Forms.TextBox();
            this.m_TrialGroupBox = new System.Windows.Forms.GroupBox();
            this.m_StudyCentreLabel = new System.Windows.Forms.Label();
            this.m_StudyCentreTextBox = new System.Windows.Forms.TextBox();
            this.m_StudyCodeLabel = new System.Windows.Forms.Label();
            this.m_StudyCodeTextBox = new System.Windows.Forms.TextBox();
            this.m_InvestigatorLabel = new System.Windows.Forms.Label();
            this.m_InvestigatorTextBox = new System.Windows.Forms.TextBox();
            this.m_ExerciseLabel = new System.Windows.Forms.Label();
            this.m_ExerciseTextBox = new System.Windows.Forms.TextBox();
            this.m_TrialNotesLabel = new System.Windows.Forms.Label();
            this.m_TrialNotesTextBox = new System.Windows.Forms.TextBox();
            this.m_SubjectGroupBox = new System.Windows.Forms.GroupBox();
            this.m_SubjectCodeLabel = new System.Windows.Forms.Label();
            this.m_SubjectCodeTextBox = new System.Windows.Forms.TextBox();
            this.m_BodyLocationLabel = new System.Windows.Forms.Label();
            this.m_BodyLocationComboBox = new System.Windows.Forms.ComboBox();
            this.m_DateOfBirthLabel = new System.Windows.Forms.Label();
            this.m_DateOfBirthPicker = new System.Windows.Forms.DateTimePicker();
            this.m_SexLabel = new System.Windows.Forms.Label();
            this.m_SexComboBox = new System.Windows.Forms.ComboBox();
            this.m_HeightLabel = new System.Windows.Forms.Label();
            this.m_HeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_WeightLabel = new System.Windows.Forms.Label();
            this.m_WeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_HandednessLabel = new System.Windows.Forms.Label();
            this.m_HandednessComboBox = new System.Windows.Forms.ComboBox();
            this.m_SubjectNotesLabel = new System.Windows.Forms.Label();
            this.m_SubjectNotesTextBox = new System.Windows.Forms.TextBox();
            this.m_ConfigureButton = new System.Windows.Forms.Button();
            this.m_StatusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_DevicesGroupBox
            // 
            this.m_DevicesGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_DevicesGroupBox.Location = new System.Drawing.Point(5, 5);
            this.m_DevicesGroupBox.Size = new System.Drawing.Size(270, 110);
            this.m_DevicesGroupBox.Text = "Devices";
            this.m_DevicesGroupBox.Name = "m_DevicesGroupBox";
            // 
            // m_DeviceListBox
            // 
            this.m_DeviceListBox.CheckOnClick = true;
            this.m_DeviceListBox.Location = new System.Drawing.Point(10, 20);
            this.m_DeviceListBox.Size = new System.Drawing.Size(250, 80);
            this.m_DeviceListBox.Name = "m_DeviceListBox";
            // 
            // m_RecordingGroupBox
            // 
            this.m_RecordingGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_RecordingGroupBox.Location = new System.Drawing.Point(5, 120);
            this.m_RecordingGroupBox.Size = new System.Drawing.Size(270, 205);
            this.m_RecordingGroupBox.Text = "Recording Settings";
            this.m_RecordingGroupBox.Name = "m_RecordingGroupBox";
            // 
            // m_FrequencyLabel
            // 
            this.m_FrequencyLabel.Location = new System.Drawing.Point(10, 25);
            this.m_FrequencyLabel.Size = new System.Drawing.Size(100, 16);
            this.m_FrequencyLabel.Text = "Frequency (Hz):";
            this.m_FrequencyLabel.Name = "m_FrequencyLabel";
            // 
            // m_FrequencyComboBox
            // 
            this.m_FrequencyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_FrequencyComboBox.Location = new System.Drawing.Point(115, 22);
            this.m_FrequencyComboBox.Size = new System.Drawing.Size(140, 21);
            this.m_FrequencyComboBox.Name = "m_FrequencyComboBox";
            // 
            // m_PeriodLabel
            // 
            this.m_PeriodLabel.Location = new System.Drawing.Point(10, 55);
            this.m_PeriodLabel.Size = new System.Drawing.Size(100, 16);
            this.m_PeriodLabel.Text = "Period (d / h):";
            this.m_PeriodLabel.Name = "m_PeriodLabel";
            // 
            // m_PeriodDaysUpDown
            // 
            this.m_PeriodDaysUpDown.Location = new System.Drawing.Point(115, 52);
            this.m_PeriodDaysUpDown.Maximum = 366;
            this.m_PeriodDaysUpDown.Size = new System.Drawing.Size(65, 21);
            this.m_PeriodDaysUpDown.Name = "m_PeriodDaysUpDown";
            // 
            // m_PeriodHoursUpDown
            // 
            this.m_PeriodHoursUpDown.Location = new System.Drawing.Point(190, 52);
            this.m_PeriodHoursUpDown.Maximum = 23;
            this.m_PeriodHoursUpDown.Size = new System.Drawing.Size(65, 21);
            this.m_PeriodHoursUpDown.Name = "m_PeriodHoursUpDown";
            // 
            // m_StartModeLabel
            // 
            this.m_StartModeLabel.Location = new System.Drawing.Point(10, 85);
            this.m_StartModeLabel.Size = new System.Drawing.Size(100, 16);
            this.m_StartModeLabel.Text = "Start mode:";
            this.m_StartModeLabel.Name = "m_StartModeLabel";
            // 
            // m_StartModeComboBox
            // 
            this.m_StartModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_StartModeComboBox.Location = new System.Drawing.Point(115, 82);
            this.m_StartModeComboBox.Size = new System.Drawing.Size(140, 21);
            this.m_StartModeComboBox.Name = "m_StartModeComboBox";
            // 
            // m_StartTimeLabel
            // 
            this.m_StartTimeLabel.Location = new System.Drawing.Point(10, 115);
            this.m_StartTimeLabel.Size = new System.Drawing.Size(100, 16);
            this.m_StartTimeLabel.Text = "Start time:";
            this.m_StartTimeLabel.Name = "m_StartTimeLabel";
            // 
            // m_StartTimePicker
            // 
            this.m_StartTimePicker.CustomFormat = "yyyy-MM-dd HH:mm";
            this.m_StartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_StartTimePicker.Location = new System.Drawing.Point(115, 112);
            this.m_StartTimePicker.Size = new System.Drawing.Size(140, 21);
            this.m_StartTimePicker.Name = "m_StartTimePicker";
            // 
            // m_OperatorLabel
            // 
            this.m_OperatorLabel.Location = new System.Drawing.Point(10, 145);
            this.m_OperatorLabel.Size = new System.Drawing.Size(100, 16);
            this.m_OperatorLabel.Text = "Operator ID:";
            this.m_OperatorLabel.Name = "m_OperatorLabel";
            // 
            // m_OperatorTextBox
            // 
            this.m_OperatorTextBox.Location = new System.Drawing.Point(115, 142);
            this.m_OperatorTextBox.Size = new System.Drawing.Size(140, 21);
            this.m_OperatorTextBox.Name = "m_OperatorTextBox";
            // 
            // m_TrialGroupBox
            // 
            this.m_TrialGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_TrialGroupBox.Location = new System.Drawing.Point(280, 5);
            this.m_TrialGroupBox.Size = new System.Drawing.Size(270, 200);
            this.m_TrialGroupBox.Text = "Trial Information";
            this.m_TrialGroupBox.Name = "m_TrialGroupBox";
            // 
            // m_StudyCentreLabel
            // 
            this.m_StudyCentreLabel.Location = new System.Drawing.Point(10, 25);
            this.m_StudyCentreLabel.Size = new System.Drawing.Size(100, 16);
            this.m_StudyCentreLabel.Text = "Study centre:";
            this.m_StudyCentreLabel.Name = "m_StudyCentreLabel";
            // 
            // m_StudyCentreTextBox
            // 
            this.m_StudyCentreTextBox.Location = new System.Drawing.Point(115, 22);
            this.m_StudyCentreTextBox.Size = new System.Drawing.Size(140, 21);
            this.m_StudyCentreTextBox.Name = "m_StudyCentreTextBox";
            // 
            // m_StudyCodeLabel
            // 
            this.m_StudyCodeLabel.Location = new System.Drawing.Point(10, 55);
            this.m_StudyCodeLabel.Size = new System.Drawing.Size(100, 16);
            this.m_StudyCodeLabel.Text = "Study code:";
            this.m_StudyCodeLabel.Name = "m_StudyCodeLabel";
            // 
            // m_StudyCodeTextBox
            // 
            this.m_StudyCodeTextBox.Location = new System.Drawing.Point(115, 52);
            this.m_StudyCodeTextBox.Size = new System.Drawing.Size(140, 21);
            this.m_StudyCodeTextBox.Name = "m_StudyCodeTextBox";
            // 
            // m_InvestigatorLabel
            // 
            this.m_InvestigatorLabel.Location = new System.Drawing.Point(10, 85);
            this.m_InvestigatorLabel.Size = new System.Drawing.Size(100, 16);
            this.m_InvestigatorLabel.Text = "Investigator ID:";
            this.m_InvestigatorLabel.Name = "m_InvestigatorLabel";
            // 
            // m_InvestigatorTextBox
            // 
            this.m_InvestigatorTextBox.Location = new System.Drawing.Point(115, 82);
            this.m_InvestigatorTextBox.Size = new System.Drawing.Size(140, 21);
            this.m_InvestigatorTextBox.Name = "m_InvestigatorTextBox";
            // 
            // m_ExerciseLabel
            // 
            this.m_ExerciseLabel.Location = new System.Drawing.Point(10, 115);
            this.m_ExerciseLabel.Size = new System.Drawing.Size(100, 16);
            this.m_ExerciseLabel.Text = "Exercise type:";
            this.m_ExerciseLabel.Name = "m_ExerciseLabel";
            // 
            // m_ExerciseTextBox
            // 
            this.m_ExerciseTextBox.Location = new System.Drawing.Point(115, 112);
            this.m_ExerciseTextBox.Size = new System.Drawing.Size(140, 21);
            this.m_ExerciseTextBox.Name = "m_ExerciseTextBox";
            // 
            // m_TrialNotesLabel
            // 
            this.m_TrialNotesLabel.Location = new System.Drawing.Point(10, 145);
            this.m_TrialNotesLabel.Size = new System.Drawing.Size(100, 16);
            this.m_TrialNotesLabel.Text = "Trial notes:";
            this.m_TrialNotesLabel.Name = "m_TrialNotesLabel";
            // 
            // m_TrialNotesTextBox
            // 
            this.m_TrialNotesTextBox.Location = new System.Drawing.Point(115, 142);
            this.m_TrialNotesTextBox.Size = new System.Drawing.Size(140, 21);
            this.m_TrialNotesTextBox.Name = "m_TrialNotesTextBox";
            // 
            // m_SubjectGroupBox
            // 
            this.m_SubjectGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_SubjectGroupBox.Location = new System.Drawing.Point(555, 5);
            this.m_SubjectGroupBox.Size = new System.Drawing.Size(280, 320);
            this.m_SubjectGroupBox.Text = "Subject Information";
            this.m_SubjectGroupBox.Name = "m_SubjectGroupBox";
            // 
            // m_SubjectCodeLabel
            // 
            this.m_SubjectCodeLabel.Location = new System.Drawing.Point(10, 25);
            this.m_SubjectCodeLabel.Size = new System.Drawing.Size(100, 16);
            this.m_SubjectCodeLabel.Text = "Subject code:";
            this.m_SubjectCodeLabel.Name = "m_SubjectCodeLabel";
            // 
            // m_SubjectCodeTextBox
            // 
            this.m_SubjectCodeTextBox.Location = new System.Drawing.Point(115, 22);
            this.m_SubjectCodeTextBox.Size = new System.Drawing.Size(150, 21);
            this.m_SubjectCodeTextBox.Name = "m_SubjectCodeTextBox";
            // 
            // m_BodyLocationLabel
            // 
            this.m_BodyLocationLabel.Location = new System.Drawing.Point(10, 55);
            this.m_BodyLocationLabel.Size = new System.Drawing.Size(100, 16);
            this.m_BodyLocationLabel.Text = "Body location:";
            this.m_BodyLocationLabel.Name = "m_BodyLocationLabel";
            // 
            // m_BodyLocationComboBox
            // 
            this.m_BodyLocationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_BodyLocationComboBox.Location = new System.Drawing.Point(115, 52);
            this.m_BodyLocationComboBox.Size = new System.Drawing.Size(150, 21);
            this.m_BodyLocationComboBox.Items.AddRange(new object[] { " ", "left wrist", "right wrist", "left ankle", "right ankle", "left thigh", "right thigh", "left hip", "right hip", "left upper arm", "right upper arm", "chest", "back", "head", "other" });
            this.m_BodyLocationComboBox.Name = "m_BodyLocationComboBox";
            // 
            // m_DateOfBirthLabel
            // 
            this.m_DateOfBirthLabel.Location = new System.Drawing.Point(10, 85);
            this.m_DateOfBirthLabel.Size = new System.Drawing.Size(100, 16);
            this.m_DateOfBirthLabel.Text = "Date of birth:";
            this.m_DateOfBirthLabel.Name = "m_DateOfBirthLabel";
            // 
            // m_DateOfBirthPicker
            // 
            this.m_DateOfBirthPicker.CustomFormat = "yyyy-MM-dd";
            this.m_DateOfBirthPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_DateOfBirthPicker.Location = new System.Drawing.Point(115, 82);
            this.m_DateOfBirthPicker.ShowCheckBox = true;
            this.m_DateOfBirthPicker.Size = new System.Drawing.Size(150, 21);
            this.m_DateOfBirthPicker.Name = "m_DateOfBirthPicker";
            // 
            // m_SexLabel
            // 
            this.m_SexLabel.Location = new System.Drawing.Point(10, 115);
            this.m_SexLabel.Size = new System.Drawing.Size(100, 16);
            this.m_SexLabel.Text = "Sex:";
            this.m_SexLabel.Name = "m_SexLabel";
            // 
            // m_SexComboBox
            // 
            this.m_SexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SexComboBox.Location = new System.Drawing.Point(115, 112);
            this.m_SexComboBox.Size = new System.Drawing.Size(150, 21);
            this.m_SexComboBox.Items.AddRange(new object[] { " ", "male", "female" });
            this.m_SexComboBox.Name = "m_SexComboBox";
            // 
            // m_HeightLabel
            // 
            this.m_HeightLabel.Location = new System.Drawing.Point(10, 145);
            this.m_HeightLabel.Size = new System.Drawing.Size(100, 16);
            this.m_HeightLabel.Text = "Height (cm):";
            this.m_HeightLabel.Name = "m_HeightLabel";
            // 
            // m_HeightUpDown
            // 
            this.m_HeightUpDown.Location = new System.Drawing.Point(115, 142);
            this.m_HeightUpDown.Maximum = 300;
            this.m_HeightUpDown.Size = new System.Drawing.Size(80, 21);
            this.m_HeightUpDown.Name = "m_HeightUpDown";
            // 
            // m_WeightLabel
            // 
            this.m_WeightLabel.Location = new System.Drawing.Point(10, 175);
            this.m_WeightLabel.Size = new System.Drawing.Size(100, 16);
            this.m_WeightLabel.Text = "Weight (kg):";
            this.m_WeightLabel.Name = "m_WeightLabel";
            // 
            // m_WeightUpDown
            // 
            this.m_WeightUpDown.DecimalPlaces = 1;
            this.m_WeightUpDown.Location = new System.Drawing.Point(115, 172);
            this.m_WeightUpDown.Maximum = 500;
            this.m_WeightUpDown.Size = new System.Drawing.Size(80, 21);
            this.m_WeightUpDown.Name = "m_WeightUpDown";
            // 
            // m_HandednessLabel
            // 
            this.m_HandednessLabel.Location = new System.Drawing.Point(10, 205);
            this.m_HandednessLabel.Size = new System.Drawing.Size(100, 16);
            this.m_HandednessLabel.Text = "Handedness:";
            this.m_HandednessLabel.Name = "m_HandednessLabel";
            // 
            // m_HandednessComboBox
            // 
            this.m_HandednessComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_HandednessComboBox.Location = new System.Drawing.Point(115, 202);
            this.m_HandednessComboBox.Size = new System.Drawing.Size(150, 21);
            this.m_HandednessComboBox.Items.AddRange(new object[] { " ", "left", "right" });
            this.m_HandednessComboBox.Name = "m_HandednessComboBox";
            // 
            // m_SubjectNotesLabel
            // 
            this.m_SubjectNotesLabel.Location = new System.Drawing.Point(10, 235);
            this.m_SubjectNotesLabel.Size = new System.Drawing.Size(100, 16);
            this.m_SubjectNotesLabel.Text = "Subject notes:";
            this.m_SubjectNotesLabel.Name = "m_SubjectNotesLabel";
            // 
            // m_SubjectNotesTextBox
            // 
            this.m_SubjectNotesTextBox.Location = new System.Drawing.Point(115, 232);
            this.m_SubjectNotesTextBox.Multiline = true;
            this.m_SubjectNotesTextBox.Size = new System.Drawing.Size(150, 70);
            this.m_SubjectNotesTextBox.Name = "m_SubjectNotesTextBox";
            // 
            // m_ConfigureButton
            // 
            this.m_ConfigureButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_ConfigureButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_ConfigureButton.Font = new System.Drawing.Font("Tahoma", 12F);
            this.m_ConfigureButton.Location = new System.Drawing.Point(290, 220);
            this.m_ConfigureButton.Size = new System.Drawing.Size(250, 60);
            this.m_ConfigureButton.Text = "Erase and Configure";
            this.m_ConfigureButton.UseVisualStyleBackColor = false;
            this.m_ConfigureButton.Click += new System.EventHandler(this.m_ConfigureButton_Click);
            this.m_ConfigureButton.Name = "m_ConfigureButton";
            // 
            // m_StatusLabel
            // 
            this.m_StatusLabel.Location = new System.Drawing.Point(5, 335);
            this.m_StatusLabel.Size = new System.Drawing.Size(830, 40);
            this.m_StatusLabel.Name = "m_StatusLabel";
            // 
            // ConfigurationSetupUI
            // 
            this.Controls.Add(this.m_DevicesGroupBox);
            this.m_DevicesGroupBox.Controls.Add(this.m_DeviceListBox);
            this.Controls.Add(this.m_RecordingGroupBox);
            this.m_RecordingGroupBox.Controls.Add(this.m_FrequencyLabel);
            this.m_RecordingGroupBox.Controls.Add(this.m_FrequencyComboBox);
            this.m_RecordingGroupBox.Controls.Add(this.m_PeriodLabel);
            this.m_RecordingGroupBox.Controls.Add(this.m_PeriodDaysUpDown);
            this.m_RecordingGroupBox.Controls.Add(this.m_PeriodHoursUpDown);
            this.m_RecordingGroupBox.Controls.Add(this.m_StartModeLabel);
            this.m_RecordingGroupBox.Controls.Add(this.m_StartModeComboBox);
            this.m_RecordingGroupBox.Controls.Add(this.m_StartTimeLabel);
            this.m_RecordingGroupBox.Controls.Add(this.m_StartTimePicker);
            this.m_RecordingGroupBox.Controls.Add(this.m_OperatorLabel);
            this.m_RecordingGroupBox.Controls.Add(this.m_OperatorTextBox);
            this.Controls.Add(this.m_TrialGroupBox);
            this.m_TrialGroupBox.Controls.Add(this.m_StudyCentreLabel);
            this.m_TrialGroupBox.Controls.Add(this.m_StudyCentreTextBox);
            this.m_TrialGroupBox.Controls.Add(this.m_StudyCodeLabel);
            this.m_TrialGroupBox.Controls.Add(this.m_StudyCodeTextBox);
            this.m_TrialGroupBox.Controls.Add(this.m_InvestigatorLabel);
            this.m_TrialGroupBox.Controls.Add(this.m_InvestigatorTextBox);
            this.m_TrialGroupBox.Controls.Add(this.m_ExerciseLabel);
            this.m_TrialGroupBox.Controls.Add(this.m_ExerciseTextBox);
            this.m_TrialGroupBox.Controls.Add(this.m_TrialNotesLabel);
            this.m_TrialGroupBox.Controls.Add(this.m_TrialNotesTextBox);
            this.Controls.Add(this.m_SubjectGroupBox);
            this.m_SubjectGroupBox.Controls.Add(this.m_SubjectCodeLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_SubjectCodeTextBox);
            this.m_SubjectGroupBox.Controls.Add(this.m_BodyLocationLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_BodyLocationComboBox);
            this.m_SubjectGroupBox.Controls.Add(this.m_DateOfBirthLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_DateOfBirthPicker);
            this.m_SubjectGroupBox.Controls.Add(this.m_SexLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_SexComboBox);
            this.m_SubjectGroupBox.Controls.Add(this.m_HeightLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_HeightUpDown);
            this.m_SubjectGroupBox.Controls.Add(this.m_WeightLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_WeightUpDown);
            this.m_SubjectGroupBox.Controls.Add(this.m_HandednessLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_HandednessComboBox);
            this.m_SubjectGroupBox.Controls.Add(this.m_SubjectNotesLabel);
            this.m_SubjectGroupBox.Controls.Add(this.m_SubjectNotesTextBox);
            this.Controls.Add(this.m_ConfigureButton);
            this.Controls.Add(this.m_StatusLabel);
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ConfigurationSetupUI";
            this.Size = new System.Drawing.Size(840, 435);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox m_DevicesGroupBox;
        private System.Windows.Forms.CheckedListBox m_DeviceListBox;
        private System.Windows.Forms.GroupBox m_RecordingGroupBox;
        private System.Windows.Forms.Label m_FrequencyLabel;
        private System.Windows.Forms.ComboBox m_FrequencyComboBox;
        private System.Windows.Forms.Label m_PeriodLabel;
        private System.Windows.Forms.NumericUpDown m_PeriodDaysUpDown;
        private System.Windows.Forms.NumericUpDown m_PeriodHoursUpDown;
        private System.Windows.Forms.Label m_StartModeLabel;
        private System.Windows.Forms.ComboBox m_StartModeComboBox;
        private System.Windows.Forms.Label m_StartTimeLabel;
        private System.Windows.Forms.DateTimePicker m_StartTimePicker;
        private System.Windows.Forms.Label m_OperatorLabel;
        private System.Windows.Forms.TextBox m_OperatorTextBox;
        private System.Windows.Forms.GroupBox m_TrialGroupBox;
        private System.Windows.Forms.Label m_StudyCentreLabel;
        private System.Windows.Forms.TextBox m_StudyCentreTextBox;
        private System.Windows.Forms.Label m_StudyCodeLabel;
        private System.Windows.Forms.TextBox m_StudyCodeTextBox;
        private System.Windows.Forms.Label m_InvestigatorLabel;
        private System.Windows.Forms.TextBox m_InvestigatorTextBox;
        private System.Windows.Forms.Label m_ExerciseLabel;
        private System.Windows.Forms.TextBox m_ExerciseTextBox;
        private System.Windows.Forms.Label m_TrialNotesLabel;
        private System.Windows.Forms.TextBox m_TrialNotesTextBox;
        private System.Windows.Forms.GroupBox m_SubjectGroupBox;
        private System.Windows.Forms.Label m_SubjectCodeLabel;
        private System.Windows.Forms.TextBox m_SubjectCodeTextBox;
        private System.Windows.Forms.Label m_BodyLocationLabel;
        private System.Windows.Forms.ComboBox m_BodyLocationComboBox;
        private System.Windows.Forms.Label m_DateOfBirthLabel;
        private System.Windows.Forms.DateTimePicker m_DateOfBirthPicker;
        private System.Windows.Forms.Label m_SexLabel;
        private System.Windows.Forms.ComboBox m_SexComboBox;
        private System.Windows.Forms.Label m_HeightLabel;
        private System.Windows.Forms.NumericUpDown m_HeightUpDown;
        private System.Windows.Forms.Label m_WeightLabel;
        private System.Windows.Forms.NumericUpDown m_WeightUpDown;
        private System.Windows.Forms.Label m_HandednessLabel;
        private System.Windows.Forms.ComboBox m_HandednessComboBox;
        private System.Windows.Forms.Label m_SubjectNotesLabel;
        private System.Windows.Forms.TextBox m_SubjectNotesTextBox;
        private System.Windows.Forms.Button m_ConfigureButton;
        private System.Windows.Forms.Label m_StatusLabel;

    }
}
