namespace JalsaVio
{
    partial class DeviceCapabilitiesUI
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rangeStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle resolutionStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle unitsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle currentOutputStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea dataTraceChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.m_DeviceCapabilitiesPanel = new System.Windows.Forms.Panel();
            this.m_ExistingSettingsTabControl = new System.Windows.Forms.TabControl();
            this.m_tabPageDeviceSettings = new System.Windows.Forms.TabPage();
            this.m_DeviceStatusTextBox = new System.Windows.Forms.TextBox();
            this.m_labelDeviceStatus = new System.Windows.Forms.Label();
            this.m_labelMeasurementFqHz = new System.Windows.Forms.Label();
            this.m_PCTimeZoneTextBox = new System.Windows.Forms.TextBox();
            this.m_PCTimeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelLocalPCTime = new System.Windows.Forms.Label();
            this.m_CurrentDeviceTimeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelCurrentDeviceTime = new System.Windows.Forms.Label();
            this.m_MeasurementPeriodTextBox = new System.Windows.Forms.TextBox();
            this.m_labelMeasurementPeriod = new System.Windows.Forms.Label();
            this.m_MeasurementFqTextBox = new System.Windows.Forms.TextBox();
            this.m_labelMeasurementFq = new System.Windows.Forms.Label();
            this.m_tabPageTrialSettings = new System.Windows.Forms.TabPage();
            this.m_TrialNotesTextBox = new System.Windows.Forms.TextBox();
            this.m_labelTrialNotes = new System.Windows.Forms.Label();
            this.m_ExerciseTypeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelExerciseType = new System.Windows.Forms.Label();
            this.m_InvestigatorIDTextBox = new System.Windows.Forms.TextBox();
            this.m_labelInvestigatorID = new System.Windows.Forms.Label();
            this.m_StudyCodeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelStudyCode = new System.Windows.Forms.Label();
            this.m_StudyCentreTextBox = new System.Windows.Forms.TextBox();
            this.m_labelStudyCentre = new System.Windows.Forms.Label();
            this.m_tabPageSubjectSettings = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_DOBTextBox = new System.Windows.Forms.TextBox();
            this.m_SubjectNotesTextBox = new System.Windows.Forms.TextBox();
            this.m_labelReadSubjectNotes = new System.Windows.Forms.Label();
            this.m_BMITextBox = new System.Windows.Forms.TextBox();
            this.m_labelReadBMI = new System.Windows.Forms.Label();
            this.m_AgeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelReadAge = new System.Windows.Forms.Label();
            this.m_SubjectCodeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelReadSubjectCode = new System.Windows.Forms.Label();
            this.m_BodyLocationTextBox = new System.Windows.Forms.TextBox();
            this.m_labelBodyLocationforDevice = new System.Windows.Forms.Label();
            this.m_labelWeightUnits = new System.Windows.Forms.Label();
            this.m_labelHeightUnits = new System.Windows.Forms.Label();
            this.m_HandednessTextBox = new System.Windows.Forms.TextBox();
            this.m_SexTextBox = new System.Windows.Forms.TextBox();
            this.m_WeightTextBox = new System.Windows.Forms.TextBox();
            this.m_HeightTextBox = new System.Windows.Forms.TextBox();
            this.m_labelHandedness = new System.Windows.Forms.Label();
            this.m_labelSex = new System.Windows.Forms.Label();
            this.m_labelWeight = new System.Windows.Forms.Label();
            this.m_labelHeight = new System.Windows.Forms.Label();
            this.m_labelDOB = new System.Windows.Forms.Label();
            this.m_SensorInformationBox = new System.Windows.Forms.GroupBox();
            this.m_SensorInfoDataGrid = new System.Windows.Forms.DataGridView();
            this.Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Resolution = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Units = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_DataTraceGroupBox = new System.Windows.Forms.GroupBox();
            this.m_DataTraceLabel = new System.Windows.Forms.Label();
            this.m_DataTraceGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.m_DeviceCapabilitiesGroupBox = new System.Windows.Forms.GroupBox();
            this.m_BatterySizeTypeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelBatterySizeType = new System.Windows.Forms.Label();
            this.m_CalibrationDateTextBox = new System.Windows.Forms.TextBox();
            this.m_labelCalibrationDate = new System.Windows.Forms.Label();
            this.m_FirmwareVersionTextBox = new System.Windows.Forms.TextBox();
            this.m_labelFirmwareVersion = new System.Windows.Forms.Label();
            this.m_DeviceModelTextBox = new System.Windows.Forms.TextBox();
            this.m_labelDeviceModel = new System.Windows.Forms.Label();
            this.m_DeviceTypeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelDeviceType = new System.Windows.Forms.Label();
            this.m_DeviceUSCTextBox = new System.Windows.Forms.TextBox();
            this.m_labelDeviceUSC = new System.Windows.Forms.Label();
            this.m_MemorySizeTextBox = new System.Windows.Forms.TextBox();
            this.m_labelMemorySize = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.m_SensorOutputTimer = new System.Windows.Forms.Timer(this.components);
            this.m_CurrentDeviceTimeZoneTextBox = new System.Windows.Forms.TextBox();
            this.m_DeviceCapabilitiesPanel.SuspendLayout();
            this.m_ExistingSettingsTabControl.SuspendLayout();
            this.m_tabPageDeviceSettings.SuspendLayout();
            this.m_tabPageTrialSettings.SuspendLayout();
            this.m_tabPageSubjectSettings.SuspendLayout();
            this.m_SensorInformationBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_SensorInfoDataGrid)).BeginInit();
            this.m_DataTraceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataTraceGraph)).BeginInit();
            this.m_DeviceCapabilitiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_DeviceCapabilitiesPanel
            // 
            this.m_DeviceCapabilitiesPanel.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_DeviceCapabilitiesPanel.Controls.Add(this.m_ExistingSettingsTabControl);
            this.m_DeviceCapabilitiesPanel.Controls.Add(this.m_SensorInformationBox);
            this.m_DeviceCapabilitiesPanel.Controls.Add(this.m_DataTraceGroupBox);
            this.m_DeviceCapabilitiesPanel.Controls.Add(this.m_DeviceCapabilitiesGroupBox);
            this.m_DeviceCapabilitiesPanel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DeviceCapabilitiesPanel.Location = new System.Drawing.Point(0, 0);
            this.m_DeviceCapabilitiesPanel.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DeviceCapabilitiesPanel.Name = "m_DeviceCapabilitiesPanel";
            this.m_DeviceCapabilitiesPanel.Size = new System.Drawing.Size(840, 435);
            this.m_DeviceCapabilitiesPanel.TabIndex = 0;
            // 
            // m_ExistingSettingsTabControl
            // 
            this.m_ExistingSettingsTabControl.Controls.Add(this.m_tabPageDeviceSettings);
            this.m_ExistingSettingsTabControl.Controls.Add(this.m_tabPageTrialSettings);
            this.m_ExistingSettingsTabControl.Controls.Add(this.m_tabPageSubjectSettings);
            this.m_ExistingSettingsTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ExistingSettingsTabControl.Location = new System.Drawing.Point(336, 3);
            this.m_ExistingSettingsTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_ExistingSettingsTabControl.Name = "m_ExistingSettingsTabControl";
            this.m_ExistingSettingsTabControl.SelectedIndex = 0;
            this.m_ExistingSettingsTabControl.ShowToolTips = true;
            this.m_ExistingSettingsTabControl.Size = new System.Drawing.Size(496, 235);
            this.m_ExistingSettingsTabControl.TabIndex = 1;
            this.m_ExistingSettingsTabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ExistingSettingsTabControl_DrawItem);
            // 
            // m_tabPageDeviceSettings
            // 
            this.m_tabPageDeviceSettings.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_CurrentDeviceTimeZoneTextBox);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_DeviceStatusTextBox);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_labelDeviceStatus);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_labelMeasurementFqHz);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_PCTimeZoneTextBox);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_PCTimeTextBox);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_labelLocalPCTime);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_CurrentDeviceTimeTextBox);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_labelCurrentDeviceTime);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_MeasurementPeriodTextBox);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_labelMeasurementPeriod);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_MeasurementFqTextBox);
            this.m_tabPageDeviceSettings.Controls.Add(this.m_labelMeasurementFq);
            this.m_tabPageDeviceSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tabPageDeviceSettings.ForeColor = System.Drawing.Color.White;
            this.m_tabPageDeviceSettings.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageDeviceSettings.Margin = new System.Windows.Forms.Padding(0);
            this.m_tabPageDeviceSettings.Name = "m_tabPageDeviceSettings";
            this.m_tabPageDeviceSettings.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_tabPageDeviceSettings.Size = new System.Drawing.Size(488, 209);
            this.m_tabPageDeviceSettings.TabIndex = 0;
            this.m_tabPageDeviceSettings.Text = "Device Settings";
            // 
            // m_DeviceStatusTextBox
            // 
            this.m_DeviceStatusTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_DeviceStatusTextBox.Location = new System.Drawing.Point(225, 153);
            this.m_DeviceStatusTextBox.Multiline = true;
            this.m_DeviceStatusTextBox.Name = "m_DeviceStatusTextBox";
            this.m_DeviceStatusTextBox.ReadOnly = true;
            this.m_DeviceStatusTextBox.Size = new System.Drawing.Size(134, 47);
            this.m_DeviceStatusTextBox.TabIndex = 5;
            this.m_DeviceStatusTextBox.TabStop = false;
            // 
            // m_labelDeviceStatus
            // 
            this.m_labelDeviceStatus.AutoSize = true;
            this.m_labelDeviceStatus.Location = new System.Drawing.Point(80, 157);
            this.m_labelDeviceStatus.Name = "m_labelDeviceStatus";
            this.m_labelDeviceStatus.Size = new System.Drawing.Size(77, 13);
            this.m_labelDeviceStatus.TabIndex = 39;
            this.m_labelDeviceStatus.Text = "Device Status:";
            // 
            // m_labelMeasurementFqHz
            // 
            this.m_labelMeasurementFqHz.AutoSize = true;
            this.m_labelMeasurementFqHz.Location = new System.Drawing.Point(370, 14);
            this.m_labelMeasurementFqHz.Name = "m_labelMeasurementFqHz";
            this.m_labelMeasurementFqHz.Size = new System.Drawing.Size(19, 13);
            this.m_labelMeasurementFqHz.TabIndex = 38;
            this.m_labelMeasurementFqHz.Text = "Hz";
            // 
            // m_PCTimeZoneTextBox
            // 
            this.m_PCTimeZoneTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_PCTimeZoneTextBox.Location = new System.Drawing.Point(373, 117);
            this.m_PCTimeZoneTextBox.Name = "m_PCTimeZoneTextBox";
            this.m_PCTimeZoneTextBox.ReadOnly = true;
            this.m_PCTimeZoneTextBox.Size = new System.Drawing.Size(90, 21);
            this.m_PCTimeZoneTextBox.TabIndex = 4;
            this.m_PCTimeZoneTextBox.TabStop = false;
            // 
            // m_PCTimeTextBox
            // 
            this.m_PCTimeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_PCTimeTextBox.Location = new System.Drawing.Point(225, 117);
            this.m_PCTimeTextBox.Name = "m_PCTimeTextBox";
            this.m_PCTimeTextBox.ReadOnly = true;
            this.m_PCTimeTextBox.Size = new System.Drawing.Size(134, 21);
            this.m_PCTimeTextBox.TabIndex = 3;
            this.m_PCTimeTextBox.TabStop = false;
            // 
            // m_labelLocalPCTime
            // 
            this.m_labelLocalPCTime.AutoSize = true;
            this.m_labelLocalPCTime.Location = new System.Drawing.Point(80, 121);
            this.m_labelLocalPCTime.Name = "m_labelLocalPCTime";
            this.m_labelLocalPCTime.Size = new System.Drawing.Size(76, 13);
            this.m_labelLocalPCTime.TabIndex = 34;
            this.m_labelLocalPCTime.Text = "Local PC Time:";
            // 
            // m_CurrentDeviceTimeTextBox
            // 
            this.m_CurrentDeviceTimeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_CurrentDeviceTimeTextBox.Location = new System.Drawing.Point(225, 81);
            this.m_CurrentDeviceTimeTextBox.Name = "m_CurrentDeviceTimeTextBox";
            this.m_CurrentDeviceTimeTextBox.ReadOnly = true;
            this.m_CurrentDeviceTimeTextBox.Size = new System.Drawing.Size(134, 21);
            this.m_CurrentDeviceTimeTextBox.TabIndex = 2;
            this.m_CurrentDeviceTimeTextBox.TabStop = false;
            // 
            // m_labelCurrentDeviceTime
            // 
            this.m_labelCurrentDeviceTime.AutoSize = true;
            this.m_labelCurrentDeviceTime.Location = new System.Drawing.Point(80, 85);
            this.m_labelCurrentDeviceTime.Name = "m_labelCurrentDeviceTime";
            this.m_labelCurrentDeviceTime.Size = new System.Drawing.Size(108, 13);
            this.m_labelCurrentDeviceTime.TabIndex = 32;
            this.m_labelCurrentDeviceTime.Text = "Current Device Time:";
            // 
            // m_MeasurementPeriodTextBox
            // 
            this.m_MeasurementPeriodTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_MeasurementPeriodTextBox.Location = new System.Drawing.Point(225, 45);
            this.m_MeasurementPeriodTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_MeasurementPeriodTextBox.Name = "m_MeasurementPeriodTextBox";
            this.m_MeasurementPeriodTextBox.ReadOnly = true;
            this.m_MeasurementPeriodTextBox.Size = new System.Drawing.Size(134, 21);
            this.m_MeasurementPeriodTextBox.TabIndex = 1;
            this.m_MeasurementPeriodTextBox.TabStop = false;
            // 
            // m_labelMeasurementPeriod
            // 
            this.m_labelMeasurementPeriod.AutoSize = true;
            this.m_labelMeasurementPeriod.Location = new System.Drawing.Point(80, 49);
            this.m_labelMeasurementPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelMeasurementPeriod.Name = "m_labelMeasurementPeriod";
            this.m_labelMeasurementPeriod.Size = new System.Drawing.Size(109, 13);
            this.m_labelMeasurementPeriod.TabIndex = 27;
            this.m_labelMeasurementPeriod.Text = "Measurement Period:";
            // 
            // m_MeasurementFqTextBox
            // 
            this.m_MeasurementFqTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_MeasurementFqTextBox.Location = new System.Drawing.Point(225, 9);
            this.m_MeasurementFqTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_MeasurementFqTextBox.Name = "m_MeasurementFqTextBox";
            this.m_MeasurementFqTextBox.ReadOnly = true;
            this.m_MeasurementFqTextBox.Size = new System.Drawing.Size(134, 21);
            this.m_MeasurementFqTextBox.TabIndex = 0;
            this.m_MeasurementFqTextBox.TabStop = false;
            // 
            // m_labelMeasurementFq
            // 
            this.m_labelMeasurementFq.AutoSize = true;
            this.m_labelMeasurementFq.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_labelMeasurementFq.Location = new System.Drawing.Point(80, 13);
            this.m_labelMeasurementFq.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelMeasurementFq.Name = "m_labelMeasurementFq";
            this.m_labelMeasurementFq.Size = new System.Drawing.Size(130, 13);
            this.m_labelMeasurementFq.TabIndex = 25;
            this.m_labelMeasurementFq.Text = "Measurement Frequency:";
            // 
            // m_tabPageTrialSettings
            // 
            this.m_tabPageTrialSettings.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_tabPageTrialSettings.Controls.Add(this.m_TrialNotesTextBox);
            this.m_tabPageTrialSettings.Controls.Add(this.m_labelTrialNotes);
            this.m_tabPageTrialSettings.Controls.Add(this.m_ExerciseTypeTextBox);
            this.m_tabPageTrialSettings.Controls.Add(this.m_labelExerciseType);
            this.m_tabPageTrialSettings.Controls.Add(this.m_InvestigatorIDTextBox);
            this.m_tabPageTrialSettings.Controls.Add(this.m_labelInvestigatorID);
            this.m_tabPageTrialSettings.Controls.Add(this.m_StudyCodeTextBox);
            this.m_tabPageTrialSettings.Controls.Add(this.m_labelStudyCode);
            this.m_tabPageTrialSettings.Controls.Add(this.m_StudyCentreTextBox);
            this.m_tabPageTrialSettings.Controls.Add(this.m_labelStudyCentre);
            this.m_tabPageTrialSettings.ForeColor = System.Drawing.Color.White;
            this.m_tabPageTrialSettings.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageTrialSettings.Margin = new System.Windows.Forms.Padding(0);
            this.m_tabPageTrialSettings.Name = "m_tabPageTrialSettings";
            this.m_tabPageTrialSettings.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_tabPageTrialSettings.Size = new System.Drawing.Size(488, 209);
            this.m_tabPageTrialSettings.TabIndex = 1;
            this.m_tabPageTrialSettings.Text = "Trial Settings";
            // 
            // m_TrialNotesTextBox
            // 
            this.m_TrialNotesTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_TrialNotesTextBox.Location = new System.Drawing.Point(225, 129);
            this.m_TrialNotesTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_TrialNotesTextBox.MaxLength = 100;
            this.m_TrialNotesTextBox.Multiline = true;
            this.m_TrialNotesTextBox.Name = "m_TrialNotesTextBox";
            this.m_TrialNotesTextBox.ReadOnly = true;
            this.m_TrialNotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_TrialNotesTextBox.Size = new System.Drawing.Size(150, 73);
            this.m_TrialNotesTextBox.TabIndex = 4;
            this.m_TrialNotesTextBox.TabStop = false;
            // 
            // m_labelTrialNotes
            // 
            this.m_labelTrialNotes.AutoSize = true;
            this.m_labelTrialNotes.Location = new System.Drawing.Point(81, 128);
            this.m_labelTrialNotes.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelTrialNotes.Name = "m_labelTrialNotes";
            this.m_labelTrialNotes.Size = new System.Drawing.Size(62, 13);
            this.m_labelTrialNotes.TabIndex = 12;
            this.m_labelTrialNotes.Text = "Trial Notes:";
            // 
            // m_ExerciseTypeTextBox
            // 
            this.m_ExerciseTypeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_ExerciseTypeTextBox.Location = new System.Drawing.Point(225, 99);
            this.m_ExerciseTypeTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_ExerciseTypeTextBox.MaxLength = 20;
            this.m_ExerciseTypeTextBox.Name = "m_ExerciseTypeTextBox";
            this.m_ExerciseTypeTextBox.ReadOnly = true;
            this.m_ExerciseTypeTextBox.Size = new System.Drawing.Size(149, 21);
            this.m_ExerciseTypeTextBox.TabIndex = 3;
            this.m_ExerciseTypeTextBox.TabStop = false;
            // 
            // m_labelExerciseType
            // 
            this.m_labelExerciseType.AutoSize = true;
            this.m_labelExerciseType.Location = new System.Drawing.Point(80, 102);
            this.m_labelExerciseType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelExerciseType.Name = "m_labelExerciseType";
            this.m_labelExerciseType.Size = new System.Drawing.Size(78, 13);
            this.m_labelExerciseType.TabIndex = 6;
            this.m_labelExerciseType.Text = "Exercise Type:";
            // 
            // m_InvestigatorIDTextBox
            // 
            this.m_InvestigatorIDTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_InvestigatorIDTextBox.Location = new System.Drawing.Point(225, 69);
            this.m_InvestigatorIDTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_InvestigatorIDTextBox.MaxLength = 20;
            this.m_InvestigatorIDTextBox.Name = "m_InvestigatorIDTextBox";
            this.m_InvestigatorIDTextBox.ReadOnly = true;
            this.m_InvestigatorIDTextBox.Size = new System.Drawing.Size(149, 21);
            this.m_InvestigatorIDTextBox.TabIndex = 2;
            this.m_InvestigatorIDTextBox.TabStop = false;
            // 
            // m_labelInvestigatorID
            // 
            this.m_labelInvestigatorID.AutoSize = true;
            this.m_labelInvestigatorID.Location = new System.Drawing.Point(80, 72);
            this.m_labelInvestigatorID.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelInvestigatorID.Name = "m_labelInvestigatorID";
            this.m_labelInvestigatorID.Size = new System.Drawing.Size(84, 13);
            this.m_labelInvestigatorID.TabIndex = 4;
            this.m_labelInvestigatorID.Text = "Investigator ID:";
            // 
            // m_StudyCodeTextBox
            // 
            this.m_StudyCodeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_StudyCodeTextBox.Location = new System.Drawing.Point(225, 39);
            this.m_StudyCodeTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_StudyCodeTextBox.MaxLength = 20;
            this.m_StudyCodeTextBox.Name = "m_StudyCodeTextBox";
            this.m_StudyCodeTextBox.ReadOnly = true;
            this.m_StudyCodeTextBox.Size = new System.Drawing.Size(149, 21);
            this.m_StudyCodeTextBox.TabIndex = 1;
            this.m_StudyCodeTextBox.TabStop = false;
            // 
            // m_labelStudyCode
            // 
            this.m_labelStudyCode.AutoSize = true;
            this.m_labelStudyCode.Location = new System.Drawing.Point(80, 42);
            this.m_labelStudyCode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelStudyCode.Name = "m_labelStudyCode";
            this.m_labelStudyCode.Size = new System.Drawing.Size(67, 13);
            this.m_labelStudyCode.TabIndex = 2;
            this.m_labelStudyCode.Text = "Study Code:";
            // 
            // m_StudyCentreTextBox
            // 
            this.m_StudyCentreTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_StudyCentreTextBox.Location = new System.Drawing.Point(225, 9);
            this.m_StudyCentreTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_StudyCentreTextBox.MaxLength = 20;
            this.m_StudyCentreTextBox.Name = "m_StudyCentreTextBox";
            this.m_StudyCentreTextBox.ReadOnly = true;
            this.m_StudyCentreTextBox.Size = new System.Drawing.Size(149, 21);
            this.m_StudyCentreTextBox.TabIndex = 0;
            this.m_StudyCentreTextBox.TabStop = false;
            // 
            // m_labelStudyCentre
            // 
            this.m_labelStudyCentre.AutoSize = true;
            this.m_labelStudyCentre.Location = new System.Drawing.Point(80, 15);
            this.m_labelStudyCentre.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelStudyCentre.Name = "m_labelStudyCentre";
            this.m_labelStudyCentre.Size = new System.Drawing.Size(75, 13);
            this.m_labelStudyCentre.TabIndex = 0;
            this.m_labelStudyCentre.Text = "Study Centre:";
            // 
            // m_tabPageSubjectSettings
            // 
            this.m_tabPageSubjectSettings.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_tabPageSubjectSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_tabPageSubjectSettings.Controls.Add(this.label2);
            this.m_tabPageSubjectSettings.Controls.Add(this.label1);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_DOBTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_SubjectNotesTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelReadSubjectNotes);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_BMITextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelReadBMI);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_AgeTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelReadAge);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_SubjectCodeTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelReadSubjectCode);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_BodyLocationTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelBodyLocationforDevice);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelWeightUnits);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelHeightUnits);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_HandednessTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_SexTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_WeightTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_HeightTextBox);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelHandedness);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelSex);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelWeight);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelHeight);
            this.m_tabPageSubjectSettings.Controls.Add(this.m_labelDOB);
            this.m_tabPageSubjectSettings.ForeColor = System.Drawing.Color.White;
            this.m_tabPageSubjectSettings.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageSubjectSettings.Margin = new System.Windows.Forms.Padding(0);
            this.m_tabPageSubjectSettings.Name = "m_tabPageSubjectSettings";
            this.m_tabPageSubjectSettings.Size = new System.Drawing.Size(488, 209);
            this.m_tabPageSubjectSettings.TabIndex = 2;
            this.m_tabPageSubjectSettings.Text = "Subject Settings";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(106, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "kg/m²";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(106, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "years";
            // 
            // m_DOBTextBox
            // 
            this.m_DOBTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_DOBTextBox.Location = new System.Drawing.Point(109, 69);
            this.m_DOBTextBox.MaxLength = 30;
            this.m_DOBTextBox.Name = "m_DOBTextBox";
            this.m_DOBTextBox.ReadOnly = true;
            this.m_DOBTextBox.Size = new System.Drawing.Size(115, 21);
            this.m_DOBTextBox.TabIndex = 2;
            this.m_DOBTextBox.TabStop = false;
            // 
            // m_SubjectNotesTextBox
            // 
            this.m_SubjectNotesTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SubjectNotesTextBox.Location = new System.Drawing.Point(330, 34);
            this.m_SubjectNotesTextBox.Multiline = true;
            this.m_SubjectNotesTextBox.Name = "m_SubjectNotesTextBox";
            this.m_SubjectNotesTextBox.ReadOnly = true;
            this.m_SubjectNotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_SubjectNotesTextBox.Size = new System.Drawing.Size(139, 146);
            this.m_SubjectNotesTextBox.TabIndex = 5;
            this.m_SubjectNotesTextBox.TabStop = false;
            // 
            // m_labelReadSubjectNotes
            // 
            this.m_labelReadSubjectNotes.AutoSize = true;
            this.m_labelReadSubjectNotes.Location = new System.Drawing.Point(327, 13);
            this.m_labelReadSubjectNotes.Name = "m_labelReadSubjectNotes";
            this.m_labelReadSubjectNotes.Size = new System.Drawing.Size(78, 13);
            this.m_labelReadSubjectNotes.TabIndex = 25;
            this.m_labelReadSubjectNotes.Text = "Subject Notes:";
            // 
            // m_BMITextBox
            // 
            this.m_BMITextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_BMITextBox.Location = new System.Drawing.Point(53, 159);
            this.m_BMITextBox.Name = "m_BMITextBox";
            this.m_BMITextBox.ReadOnly = true;
            this.m_BMITextBox.Size = new System.Drawing.Size(49, 21);
            this.m_BMITextBox.TabIndex = 3;
            this.m_BMITextBox.TabStop = false;
            // 
            // m_labelReadBMI
            // 
            this.m_labelReadBMI.AutoSize = true;
            this.m_labelReadBMI.Location = new System.Drawing.Point(17, 162);
            this.m_labelReadBMI.Name = "m_labelReadBMI";
            this.m_labelReadBMI.Size = new System.Drawing.Size(29, 13);
            this.m_labelReadBMI.TabIndex = 23;
            this.m_labelReadBMI.Text = "BMI:";
            // 
            // m_AgeTextBox
            // 
            this.m_AgeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_AgeTextBox.Location = new System.Drawing.Point(53, 99);
            this.m_AgeTextBox.Name = "m_AgeTextBox";
            this.m_AgeTextBox.ReadOnly = true;
            this.m_AgeTextBox.Size = new System.Drawing.Size(49, 21);
            this.m_AgeTextBox.TabIndex = 9;
            this.m_AgeTextBox.TabStop = false;
            // 
            // m_labelReadAge
            // 
            this.m_labelReadAge.AutoSize = true;
            this.m_labelReadAge.Location = new System.Drawing.Point(17, 102);
            this.m_labelReadAge.Name = "m_labelReadAge";
            this.m_labelReadAge.Size = new System.Drawing.Size(30, 13);
            this.m_labelReadAge.TabIndex = 21;
            this.m_labelReadAge.Text = "Age:";
            // 
            // m_SubjectCodeTextBox
            // 
            this.m_SubjectCodeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SubjectCodeTextBox.Location = new System.Drawing.Point(109, 39);
            this.m_SubjectCodeTextBox.MaxLength = 30;
            this.m_SubjectCodeTextBox.Name = "m_SubjectCodeTextBox";
            this.m_SubjectCodeTextBox.ReadOnly = true;
            this.m_SubjectCodeTextBox.Size = new System.Drawing.Size(115, 21);
            this.m_SubjectCodeTextBox.TabIndex = 1;
            this.m_SubjectCodeTextBox.TabStop = false;
            // 
            // m_labelReadSubjectCode
            // 
            this.m_labelReadSubjectCode.AutoSize = true;
            this.m_labelReadSubjectCode.Location = new System.Drawing.Point(17, 43);
            this.m_labelReadSubjectCode.Name = "m_labelReadSubjectCode";
            this.m_labelReadSubjectCode.Size = new System.Drawing.Size(78, 13);
            this.m_labelReadSubjectCode.TabIndex = 19;
            this.m_labelReadSubjectCode.Text = "Subject Code: ";
            // 
            // m_BodyLocationTextBox
            // 
            this.m_BodyLocationTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_BodyLocationTextBox.Location = new System.Drawing.Point(109, 9);
            this.m_BodyLocationTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_BodyLocationTextBox.Name = "m_BodyLocationTextBox";
            this.m_BodyLocationTextBox.ReadOnly = true;
            this.m_BodyLocationTextBox.Size = new System.Drawing.Size(115, 21);
            this.m_BodyLocationTextBox.TabIndex = 0;
            this.m_BodyLocationTextBox.TabStop = false;
            // 
            // m_labelBodyLocationforDevice
            // 
            this.m_labelBodyLocationforDevice.AutoSize = true;
            this.m_labelBodyLocationforDevice.Location = new System.Drawing.Point(17, 13);
            this.m_labelBodyLocationforDevice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelBodyLocationforDevice.Name = "m_labelBodyLocationforDevice";
            this.m_labelBodyLocationforDevice.Size = new System.Drawing.Size(78, 13);
            this.m_labelBodyLocationforDevice.TabIndex = 17;
            this.m_labelBodyLocationforDevice.Text = "Body Location:";
            // 
            // m_labelWeightUnits
            // 
            this.m_labelWeightUnits.AutoSize = true;
            this.m_labelWeightUnits.Location = new System.Drawing.Point(282, 132);
            this.m_labelWeightUnits.Name = "m_labelWeightUnits";
            this.m_labelWeightUnits.Size = new System.Drawing.Size(18, 13);
            this.m_labelWeightUnits.TabIndex = 16;
            this.m_labelWeightUnits.Text = "kg";
            // 
            // m_labelHeightUnits
            // 
            this.m_labelHeightUnits.AutoSize = true;
            this.m_labelHeightUnits.Location = new System.Drawing.Point(283, 102);
            this.m_labelHeightUnits.Name = "m_labelHeightUnits";
            this.m_labelHeightUnits.Size = new System.Drawing.Size(20, 13);
            this.m_labelHeightUnits.TabIndex = 15;
            this.m_labelHeightUnits.Text = "cm";
            // 
            // m_HandednessTextBox
            // 
            this.m_HandednessTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_HandednessTextBox.Location = new System.Drawing.Point(228, 159);
            this.m_HandednessTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_HandednessTextBox.Name = "m_HandednessTextBox";
            this.m_HandednessTextBox.ReadOnly = true;
            this.m_HandednessTextBox.Size = new System.Drawing.Size(49, 21);
            this.m_HandednessTextBox.TabIndex = 4;
            this.m_HandednessTextBox.TabStop = false;
            // 
            // m_SexTextBox
            // 
            this.m_SexTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SexTextBox.Location = new System.Drawing.Point(53, 129);
            this.m_SexTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_SexTextBox.Name = "m_SexTextBox";
            this.m_SexTextBox.ReadOnly = true;
            this.m_SexTextBox.Size = new System.Drawing.Size(49, 21);
            this.m_SexTextBox.TabIndex = 11;
            this.m_SexTextBox.TabStop = false;
            // 
            // m_WeightTextBox
            // 
            this.m_WeightTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_WeightTextBox.Location = new System.Drawing.Point(228, 129);
            this.m_WeightTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_WeightTextBox.Name = "m_WeightTextBox";
            this.m_WeightTextBox.ReadOnly = true;
            this.m_WeightTextBox.Size = new System.Drawing.Size(49, 21);
            this.m_WeightTextBox.TabIndex = 12;
            this.m_WeightTextBox.TabStop = false;
            // 
            // m_HeightTextBox
            // 
            this.m_HeightTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_HeightTextBox.Location = new System.Drawing.Point(229, 99);
            this.m_HeightTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_HeightTextBox.Name = "m_HeightTextBox";
            this.m_HeightTextBox.ReadOnly = true;
            this.m_HeightTextBox.Size = new System.Drawing.Size(49, 21);
            this.m_HeightTextBox.TabIndex = 10;
            this.m_HeightTextBox.TabStop = false;
            // 
            // m_labelHandedness
            // 
            this.m_labelHandedness.AutoSize = true;
            this.m_labelHandedness.Location = new System.Drawing.Point(154, 162);
            this.m_labelHandedness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelHandedness.Name = "m_labelHandedness";
            this.m_labelHandedness.Size = new System.Drawing.Size(70, 13);
            this.m_labelHandedness.TabIndex = 7;
            this.m_labelHandedness.Text = "Handedness:";
            // 
            // m_labelSex
            // 
            this.m_labelSex.AutoSize = true;
            this.m_labelSex.Location = new System.Drawing.Point(17, 132);
            this.m_labelSex.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelSex.Name = "m_labelSex";
            this.m_labelSex.Size = new System.Drawing.Size(29, 13);
            this.m_labelSex.TabIndex = 4;
            this.m_labelSex.Text = "Sex:";
            // 
            // m_labelWeight
            // 
            this.m_labelWeight.AutoSize = true;
            this.m_labelWeight.Location = new System.Drawing.Point(154, 132);
            this.m_labelWeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelWeight.Name = "m_labelWeight";
            this.m_labelWeight.Size = new System.Drawing.Size(45, 13);
            this.m_labelWeight.TabIndex = 5;
            this.m_labelWeight.Text = "Weight:";
            // 
            // m_labelHeight
            // 
            this.m_labelHeight.AutoSize = true;
            this.m_labelHeight.Location = new System.Drawing.Point(154, 102);
            this.m_labelHeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelHeight.Name = "m_labelHeight";
            this.m_labelHeight.Size = new System.Drawing.Size(42, 13);
            this.m_labelHeight.TabIndex = 4;
            this.m_labelHeight.Text = "Height:";
            // 
            // m_labelDOB
            // 
            this.m_labelDOB.AutoSize = true;
            this.m_labelDOB.Location = new System.Drawing.Point(17, 72);
            this.m_labelDOB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelDOB.Name = "m_labelDOB";
            this.m_labelDOB.Size = new System.Drawing.Size(72, 13);
            this.m_labelDOB.TabIndex = 1;
            this.m_labelDOB.Text = "Date of Birth:";
            // 
            // m_SensorInformationBox
            // 
            this.m_SensorInformationBox.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_SensorInformationBox.Controls.Add(this.m_SensorInfoDataGrid);
            this.m_SensorInformationBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SensorInformationBox.ForeColor = System.Drawing.Color.White;
            this.m_SensorInformationBox.Location = new System.Drawing.Point(6, 243);
            this.m_SensorInformationBox.Name = "m_SensorInformationBox";
            this.m_SensorInformationBox.Size = new System.Drawing.Size(430, 188);
            this.m_SensorInformationBox.TabIndex = 0;
            this.m_SensorInformationBox.TabStop = false;
            this.m_SensorInformationBox.Text = "Sensor Information";
            // 
            // m_SensorInfoDataGrid
            // 
            this.m_SensorInfoDataGrid.AllowUserToAddRows = false;
            this.m_SensorInfoDataGrid.AllowUserToDeleteRows = false;
            this.m_SensorInfoDataGrid.AllowUserToResizeColumns = false;
            this.m_SensorInfoDataGrid.AllowUserToResizeRows = false;
            this.m_SensorInfoDataGrid.BackgroundColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SensorInfoDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_SensorInfoDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            columnHeaderStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = System.Drawing.Color.FromArgb(57, 57, 57);
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_SensorInfoDataGrid.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.m_SensorInfoDataGrid.ColumnHeadersHeight = 33;
            this.m_SensorInfoDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_SensorInfoDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Range,
            this.Resolution,
            this.Units,
            this.CurrentOutput});
            gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            gridCellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            gridCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridCellStyle.ForeColor = System.Drawing.Color.White;
            gridCellStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_SensorInfoDataGrid.DefaultCellStyle = gridCellStyle;
            this.m_SensorInfoDataGrid.EnableHeadersVisualStyles = false;
            this.m_SensorInfoDataGrid.GridColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.m_SensorInfoDataGrid.Location = new System.Drawing.Point(16, 20);
            this.m_SensorInfoDataGrid.Name = "m_SensorInfoDataGrid";
            this.m_SensorInfoDataGrid.ReadOnly = true;
            this.m_SensorInfoDataGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            rowHeaderStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.Color.Black;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_SensorInfoDataGrid.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.m_SensorInfoDataGrid.RowHeadersWidth = 114;
            this.m_SensorInfoDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            rowsStyle.ForeColor = System.Drawing.Color.Black;
            rowsStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SensorInfoDataGrid.RowsDefaultCellStyle = rowsStyle;
            this.m_SensorInfoDataGrid.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.m_SensorInfoDataGrid.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SensorInfoDataGrid.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.m_SensorInfoDataGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SensorInfoDataGrid.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.m_SensorInfoDataGrid.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_SensorInfoDataGrid.RowTemplate.Height = 20;
            this.m_SensorInfoDataGrid.RowTemplate.ReadOnly = true;
            this.m_SensorInfoDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.m_SensorInfoDataGrid.Size = new System.Drawing.Size(394, 153);
            this.m_SensorInfoDataGrid.TabIndex = 0;
            this.m_SensorInfoDataGrid.TabStop = false;
            this.m_SensorInfoDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SensorInfoDataGrid_CellClick);
            // 
            // Range
            // 
            rangeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rangeStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            rangeStyle.ForeColor = System.Drawing.Color.Black;
            rangeStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.Range.DefaultCellStyle = rangeStyle;
            this.Range.HeaderText = "Range (min-max)";
            this.Range.Name = "Range";
            this.Range.ReadOnly = true;
            this.Range.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Range.Width = 75;
            // 
            // Resolution
            // 
            resolutionStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            resolutionStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            resolutionStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.Resolution.DefaultCellStyle = resolutionStyle;
            this.Resolution.HeaderText = "Resolution";
            this.Resolution.Name = "Resolution";
            this.Resolution.ReadOnly = true;
            this.Resolution.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Resolution.Width = 75;
            // 
            // Units
            // 
            unitsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            unitsStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            unitsStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.Units.DefaultCellStyle = unitsStyle;
            this.Units.HeaderText = "Units";
            this.Units.Name = "Units";
            this.Units.ReadOnly = true;
            this.Units.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Units.Width = 55;
            // 
            // CurrentOutput
            // 
            currentOutputStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            currentOutputStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            currentOutputStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.CurrentOutput.DefaultCellStyle = currentOutputStyle;
            this.CurrentOutput.HeaderText = "Current Output";
            this.CurrentOutput.Name = "CurrentOutput";
            this.CurrentOutput.ReadOnly = true;
            this.CurrentOutput.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CurrentOutput.Width = 75;
            // 
            // m_DataTraceGroupBox
            // 
            this.m_DataTraceGroupBox.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_DataTraceGroupBox.Controls.Add(this.m_DataTraceLabel);
            this.m_DataTraceGroupBox.Controls.Add(this.m_DataTraceGraph);
            this.m_DataTraceGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DataTraceGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_DataTraceGroupBox.Location = new System.Drawing.Point(452, 245);
            this.m_DataTraceGroupBox.Name = "m_DataTraceGroupBox";
            this.m_DataTraceGroupBox.Size = new System.Drawing.Size(380, 186);
            this.m_DataTraceGroupBox.TabIndex = 0;
            this.m_DataTraceGroupBox.TabStop = false;
            this.m_DataTraceGroupBox.Text = "Data Trace";
            // 
            // m_DataTraceLabel
            // 
            this.m_DataTraceLabel.AutoSize = true;
            this.m_DataTraceLabel.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_DataTraceLabel.ForeColor = System.Drawing.Color.Black;
            this.m_DataTraceLabel.Location = new System.Drawing.Point(72, 93);
            this.m_DataTraceLabel.Name = "m_DataTraceLabel";
            this.m_DataTraceLabel.Size = new System.Drawing.Size(0, 13);
            this.m_DataTraceLabel.TabIndex = 1;
            // 
            // m_DataTraceGraph
            // 
            this.m_DataTraceGraph.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            dataTraceChartArea.AxisX.IsLabelAutoFit = false;
            dataTraceChartArea.AxisX.LabelAutoFitMaxFontSize = 7;
            dataTraceChartArea.AxisX.LabelStyle.Enabled = false;
            dataTraceChartArea.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            dataTraceChartArea.AxisX.LabelStyle.Interval = 1D;
            dataTraceChartArea.AxisX.Title = "Time Stamp";
            dataTraceChartArea.AxisX.TitleForeColor = System.Drawing.Color.White;
            dataTraceChartArea.AxisX2.LabelStyle.ForeColor = System.Drawing.Color.White;
            dataTraceChartArea.AxisX2.TitleForeColor = System.Drawing.Color.White;
            dataTraceChartArea.AxisY.LabelAutoFitMaxFontSize = 7;
            dataTraceChartArea.AxisY.LabelAutoFitMinFontSize = 5;
            dataTraceChartArea.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            dataTraceChartArea.AxisY.LabelStyle.Interval = 1D;
            dataTraceChartArea.AxisY.LabelStyle.IsStaggered = true;
            dataTraceChartArea.AxisY.ScaleView.MinSize = 0D;
            dataTraceChartArea.AxisY.ScaleView.Size = 1D;
            dataTraceChartArea.AxisY.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            dataTraceChartArea.AxisY.ScrollBar.Enabled = false;
            dataTraceChartArea.AxisY.TitleForeColor = System.Drawing.Color.White;
            dataTraceChartArea.AxisY2.LabelStyle.Enabled = false;
            dataTraceChartArea.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            dataTraceChartArea.AxisY2.TitleForeColor = System.Drawing.Color.White;
            dataTraceChartArea.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataTraceChartArea.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            dataTraceChartArea.Name = "DataTraceChartArea";
            this.m_DataTraceGraph.ChartAreas.Add(dataTraceChartArea);
            this.m_DataTraceGraph.Location = new System.Drawing.Point(7, 14);
            this.m_DataTraceGraph.Name = "m_DataTraceGraph";
            this.m_DataTraceGraph.Size = new System.Drawing.Size(365, 161);
            this.m_DataTraceGraph.TabIndex = 0;
            this.m_DataTraceGraph.Text = "DataTraceGraph";
            // 
            // m_DeviceCapabilitiesGroupBox
            // 
            this.m_DeviceCapabilitiesGroupBox.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_BatterySizeTypeTextBox);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_labelBatterySizeType);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_CalibrationDateTextBox);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_labelCalibrationDate);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_FirmwareVersionTextBox);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_labelFirmwareVersion);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_DeviceModelTextBox);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_labelDeviceModel);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_DeviceTypeTextBox);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_labelDeviceType);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_DeviceUSCTextBox);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_labelDeviceUSC);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_MemorySizeTextBox);
            this.m_DeviceCapabilitiesGroupBox.Controls.Add(this.m_labelMemorySize);
            this.m_DeviceCapabilitiesGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DeviceCapabilitiesGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_DeviceCapabilitiesGroupBox.Location = new System.Drawing.Point(6, 1);
            this.m_DeviceCapabilitiesGroupBox.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.m_DeviceCapabilitiesGroupBox.Name = "m_DeviceCapabilitiesGroupBox";
            this.m_DeviceCapabilitiesGroupBox.Padding = new System.Windows.Forms.Padding(2, 2, 2, 5);
            this.m_DeviceCapabilitiesGroupBox.Size = new System.Drawing.Size(317, 237);
            this.m_DeviceCapabilitiesGroupBox.TabIndex = 0;
            this.m_DeviceCapabilitiesGroupBox.TabStop = false;
            this.m_DeviceCapabilitiesGroupBox.Text = "Device Information";
            // 
            // m_BatterySizeTypeTextBox
            // 
            this.m_BatterySizeTypeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_BatterySizeTypeTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_BatterySizeTypeTextBox.Location = new System.Drawing.Point(144, 199);
            this.m_BatterySizeTypeTextBox.Name = "m_BatterySizeTypeTextBox";
            this.m_BatterySizeTypeTextBox.ReadOnly = true;
            this.m_BatterySizeTypeTextBox.Size = new System.Drawing.Size(159, 21);
            this.m_BatterySizeTypeTextBox.TabIndex = 7;
            this.m_BatterySizeTypeTextBox.TabStop = false;
            // 
            // m_labelBatterySizeType
            // 
            this.m_labelBatterySizeType.AutoSize = true;
            this.m_labelBatterySizeType.Location = new System.Drawing.Point(6, 202);
            this.m_labelBatterySizeType.Name = "m_labelBatterySizeType";
            this.m_labelBatterySizeType.Size = new System.Drawing.Size(106, 13);
            this.m_labelBatterySizeType.TabIndex = 39;
            this.m_labelBatterySizeType.Text = "Battery Size && Type:";
            // 
            // m_CalibrationDateTextBox
            // 
            this.m_CalibrationDateTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_CalibrationDateTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_CalibrationDateTextBox.Location = new System.Drawing.Point(144, 139);
            this.m_CalibrationDateTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_CalibrationDateTextBox.Name = "m_CalibrationDateTextBox";
            this.m_CalibrationDateTextBox.ReadOnly = true;
            this.m_CalibrationDateTextBox.Size = new System.Drawing.Size(159, 21);
            this.m_CalibrationDateTextBox.TabIndex = 5;
            this.m_CalibrationDateTextBox.TabStop = false;
            // 
            // m_labelCalibrationDate
            // 
            this.m_labelCalibrationDate.AutoSize = true;
            this.m_labelCalibrationDate.Location = new System.Drawing.Point(6, 142);
            this.m_labelCalibrationDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelCalibrationDate.Name = "m_labelCalibrationDate";
            this.m_labelCalibrationDate.Size = new System.Drawing.Size(88, 13);
            this.m_labelCalibrationDate.TabIndex = 33;
            this.m_labelCalibrationDate.Text = "Calibration Date:";
            // 
            // m_FirmwareVersionTextBox
            // 
            this.m_FirmwareVersionTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_FirmwareVersionTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_FirmwareVersionTextBox.Location = new System.Drawing.Point(144, 109);
            this.m_FirmwareVersionTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_FirmwareVersionTextBox.Name = "m_FirmwareVersionTextBox";
            this.m_FirmwareVersionTextBox.ReadOnly = true;
            this.m_FirmwareVersionTextBox.Size = new System.Drawing.Size(159, 21);
            this.m_FirmwareVersionTextBox.TabIndex = 4;
            this.m_FirmwareVersionTextBox.TabStop = false;
            // 
            // m_labelFirmwareVersion
            // 
            this.m_labelFirmwareVersion.AutoSize = true;
            this.m_labelFirmwareVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelFirmwareVersion.Location = new System.Drawing.Point(6, 112);
            this.m_labelFirmwareVersion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelFirmwareVersion.Name = "m_labelFirmwareVersion";
            this.m_labelFirmwareVersion.Size = new System.Drawing.Size(93, 13);
            this.m_labelFirmwareVersion.TabIndex = 31;
            this.m_labelFirmwareVersion.Text = "Firmware Version:";
            // 
            // m_DeviceModelTextBox
            // 
            this.m_DeviceModelTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_DeviceModelTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_DeviceModelTextBox.ForeColor = System.Drawing.Color.Black;
            this.m_DeviceModelTextBox.Location = new System.Drawing.Point(144, 79);
            this.m_DeviceModelTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DeviceModelTextBox.Name = "m_DeviceModelTextBox";
            this.m_DeviceModelTextBox.ReadOnly = true;
            this.m_DeviceModelTextBox.Size = new System.Drawing.Size(159, 21);
            this.m_DeviceModelTextBox.TabIndex = 3;
            this.m_DeviceModelTextBox.TabStop = false;
            // 
            // m_labelDeviceModel
            // 
            this.m_labelDeviceModel.AutoSize = true;
            this.m_labelDeviceModel.Location = new System.Drawing.Point(6, 82);
            this.m_labelDeviceModel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelDeviceModel.Name = "m_labelDeviceModel";
            this.m_labelDeviceModel.Size = new System.Drawing.Size(74, 13);
            this.m_labelDeviceModel.TabIndex = 29;
            this.m_labelDeviceModel.Text = "Device Model:";
            // 
            // m_DeviceTypeTextBox
            // 
            this.m_DeviceTypeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_DeviceTypeTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_DeviceTypeTextBox.Location = new System.Drawing.Point(144, 49);
            this.m_DeviceTypeTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DeviceTypeTextBox.Name = "m_DeviceTypeTextBox";
            this.m_DeviceTypeTextBox.ReadOnly = true;
            this.m_DeviceTypeTextBox.Size = new System.Drawing.Size(159, 21);
            this.m_DeviceTypeTextBox.TabIndex = 2;
            this.m_DeviceTypeTextBox.TabStop = false;
            // 
            // m_labelDeviceType
            // 
            this.m_labelDeviceType.AutoSize = true;
            this.m_labelDeviceType.Location = new System.Drawing.Point(6, 52);
            this.m_labelDeviceType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelDeviceType.Name = "m_labelDeviceType";
            this.m_labelDeviceType.Size = new System.Drawing.Size(70, 13);
            this.m_labelDeviceType.TabIndex = 27;
            this.m_labelDeviceType.Text = "Device Type:";
            // 
            // m_DeviceUSCTextBox
            // 
            this.m_DeviceUSCTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_DeviceUSCTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_DeviceUSCTextBox.ForeColor = System.Drawing.Color.Black;
            this.m_DeviceUSCTextBox.Location = new System.Drawing.Point(144, 19);
            this.m_DeviceUSCTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DeviceUSCTextBox.Name = "m_DeviceUSCTextBox";
            this.m_DeviceUSCTextBox.ReadOnly = true;
            this.m_DeviceUSCTextBox.Size = new System.Drawing.Size(159, 21);
            this.m_DeviceUSCTextBox.TabIndex = 1;
            this.m_DeviceUSCTextBox.TabStop = false;
            // 
            // m_labelDeviceUSC
            // 
            this.m_labelDeviceUSC.AutoSize = true;
            this.m_labelDeviceUSC.Location = new System.Drawing.Point(6, 22);
            this.m_labelDeviceUSC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelDeviceUSC.Name = "m_labelDeviceUSC";
            this.m_labelDeviceUSC.Size = new System.Drawing.Size(136, 13);
            this.m_labelDeviceUSC.TabIndex = 0;
            this.m_labelDeviceUSC.Text = "Device Unique Serial Code:";
            // 
            // m_MemorySizeTextBox
            // 
            this.m_MemorySizeTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_MemorySizeTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_MemorySizeTextBox.Location = new System.Drawing.Point(144, 169);
            this.m_MemorySizeTextBox.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_MemorySizeTextBox.Name = "m_MemorySizeTextBox";
            this.m_MemorySizeTextBox.ReadOnly = true;
            this.m_MemorySizeTextBox.Size = new System.Drawing.Size(159, 21);
            this.m_MemorySizeTextBox.TabIndex = 6;
            this.m_MemorySizeTextBox.TabStop = false;
            // 
            // m_labelMemorySize
            // 
            this.m_labelMemorySize.AutoSize = true;
            this.m_labelMemorySize.Location = new System.Drawing.Point(6, 172);
            this.m_labelMemorySize.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelMemorySize.Name = "m_labelMemorySize";
            this.m_labelMemorySize.Size = new System.Drawing.Size(71, 13);
            this.m_labelMemorySize.TabIndex = 0;
            this.m_labelMemorySize.Text = "Memory Size:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(-11, -12);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Device Name:";
            // 
            // m_SensorOutputTimer
            // 
            this.m_SensorOutputTimer.Tick += new System.EventHandler(this.m_SensorOutputTimer_Tick);
            // 
            // m_CurrentDeviceTimeZoneTextBox
            // 
            this.m_CurrentDeviceTimeZoneTextBox.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_CurrentDeviceTimeZoneTextBox.Location = new System.Drawing.Point(373, 81);
            this.m_CurrentDeviceTimeZoneTextBox.Name = "m_CurrentDeviceTimeZoneTextBox";
            this.m_CurrentDeviceTimeZoneTextBox.ReadOnly = true;
            this.m_CurrentDeviceTimeZoneTextBox.Size = new System.Drawing.Size(90, 21);
            this.m_CurrentDeviceTimeZoneTextBox.TabIndex = 40;
            this.m_CurrentDeviceTimeZoneTextBox.TabStop = false;
            // 
            // DeviceCapabilitiesUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.Controls.Add(this.m_DeviceCapabilitiesPanel);
            this.Name = "DeviceCapabilitiesUI";
            this.Size = new System.Drawing.Size(840, 435);
            this.VisibleChanged += new System.EventHandler(this.DeviceCapabilitiesUI_VisibleChanged);
            this.m_DeviceCapabilitiesPanel.ResumeLayout(false);
            this.m_ExistingSettingsTabControl.ResumeLayout(false);
            this.m_tabPageDeviceSettings.ResumeLayout(false);
            this.m_tabPageDeviceSettings.PerformLayout();
            this.m_tabPageTrialSettings.ResumeLayout(false);
            this.m_tabPageTrialSettings.PerformLayout();
            this.m_tabPageSubjectSettings.ResumeLayout(false);
            this.m_tabPageSubjectSettings.PerformLayout();
            this.m_SensorInformationBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_SensorInfoDataGrid)).EndInit();
            this.m_DataTraceGroupBox.ResumeLayout(false);
            this.m_DataTraceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataTraceGraph)).EndInit();
            this.m_DeviceCapabilitiesGroupBox.ResumeLayout(false);
            this.m_DeviceCapabilitiesGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel m_DeviceCapabilitiesPanel;
        private System.Windows.Forms.GroupBox m_SensorInformationBox;
        private System.Windows.Forms.DataGridView m_SensorInfoDataGrid;
        private System.Windows.Forms.GroupBox m_DataTraceGroupBox;
        private System.Windows.Forms.TabPage m_tabPageDeviceSettings;
        private System.Windows.Forms.TextBox m_DeviceStatusTextBox;
        private System.Windows.Forms.Label m_labelDeviceStatus;
        private System.Windows.Forms.Label m_labelMeasurementFqHz;
        private System.Windows.Forms.TextBox m_PCTimeZoneTextBox;
        private System.Windows.Forms.TextBox m_PCTimeTextBox;
        private System.Windows.Forms.Label m_labelLocalPCTime;
        private System.Windows.Forms.TextBox m_CurrentDeviceTimeTextBox;
        private System.Windows.Forms.Label m_labelCurrentDeviceTime;
        private System.Windows.Forms.TextBox m_MeasurementPeriodTextBox;
        private System.Windows.Forms.Label m_labelMeasurementPeriod;
        private System.Windows.Forms.TextBox m_MeasurementFqTextBox;
        private System.Windows.Forms.Label m_labelMeasurementFq;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage m_tabPageTrialSettings;
        private System.Windows.Forms.TextBox m_TrialNotesTextBox;
        private System.Windows.Forms.Label m_labelTrialNotes;
        private System.Windows.Forms.TextBox m_ExerciseTypeTextBox;
        private System.Windows.Forms.Label m_labelExerciseType;
        private System.Windows.Forms.TextBox m_InvestigatorIDTextBox;
        private System.Windows.Forms.Label m_labelInvestigatorID;
        private System.Windows.Forms.TextBox m_StudyCodeTextBox;
        private System.Windows.Forms.Label m_labelStudyCode;
        private System.Windows.Forms.TextBox m_StudyCentreTextBox;
        private System.Windows.Forms.Label m_labelStudyCentre;
        private System.Windows.Forms.TabPage m_tabPageSubjectSettings;
        private System.Windows.Forms.TextBox m_SubjectNotesTextBox;
        private System.Windows.Forms.Label m_labelReadSubjectNotes;
        private System.Windows.Forms.TextBox m_BMITextBox;
        private System.Windows.Forms.Label m_labelReadBMI;
        private System.Windows.Forms.TextBox m_AgeTextBox;
        private System.Windows.Forms.Label m_labelReadAge;
        private System.Windows.Forms.TextBox m_SubjectCodeTextBox;
        private System.Windows.Forms.Label m_labelReadSubjectCode;
        private System.Windows.Forms.TextBox m_BodyLocationTextBox;
        private System.Windows.Forms.Label m_labelBodyLocationforDevice;
        private System.Windows.Forms.Label m_labelWeightUnits;
        private System.Windows.Forms.Label m_labelHeightUnits;
        private System.Windows.Forms.TextBox m_HandednessTextBox;
        private System.Windows.Forms.TextBox m_SexTextBox;
        private System.Windows.Forms.TextBox m_WeightTextBox;
        private System.Windows.Forms.TextBox m_HeightTextBox;
        private System.Windows.Forms.Label m_labelHandedness;
        private System.Windows.Forms.Label m_labelSex;
        private System.Windows.Forms.Label m_labelWeight;
        private System.Windows.Forms.Label m_labelHeight;
        private System.Windows.Forms.Label m_labelDOB;
        private System.Windows.Forms.GroupBox m_DeviceCapabilitiesGroupBox;
        private System.Windows.Forms.TextBox m_BatterySizeTypeTextBox;
        private System.Windows.Forms.Label m_labelBatterySizeType;
        private System.Windows.Forms.TextBox m_CalibrationDateTextBox;
        private System.Windows.Forms.Label m_labelCalibrationDate;
        private System.Windows.Forms.TextBox m_FirmwareVersionTextBox;
        private System.Windows.Forms.Label m_labelFirmwareVersion;
        private System.Windows.Forms.TextBox m_DeviceModelTextBox;
        private System.Windows.Forms.Label m_labelDeviceModel;
        private System.Windows.Forms.TextBox m_DeviceTypeTextBox;
        private System.Windows.Forms.Label m_labelDeviceType;
        private System.Windows.Forms.TextBox m_DeviceUSCTextBox;
        private System.Windows.Forms.Label m_labelDeviceUSC;
        private System.Windows.Forms.TextBox m_MemorySizeTextBox;
        private System.Windows.Forms.Label m_labelMemorySize;
        private System.Windows.Forms.TextBox m_DOBTextBox;
        public System.Windows.Forms.TabControl m_ExistingSettingsTabControl;
        public System.Windows.Forms.Timer m_SensorOutputTimer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_DataTraceLabel;
        private System.Windows.Forms.DataVisualization.Charting.Chart m_DataTraceGraph;
        private System.Windows.Forms.DataGridViewTextBoxColumn Range;
        private System.Windows.Forms.DataGridViewTextBoxColumn Resolution;
        private System.Windows.Forms.DataGridViewTextBoxColumn Units;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentOutput;
        private System.Windows.Forms.TextBox m_CurrentDeviceTimeZoneTextBox;
    }
}
