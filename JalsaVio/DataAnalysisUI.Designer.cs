namespace JalsaVio
{
    partial class DataAnalysisUI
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
            this.m_OpenButton = new System.Windows.Forms.Button();
            this.m_FileLabel = new System.Windows.Forms.Label();
            this.m_AccXCheckBox = new System.Windows.Forms.CheckBox();
            this.m_AccYCheckBox = new System.Windows.Forms.CheckBox();
            this.m_AccZCheckBox = new System.Windows.Forms.CheckBox();
            this.m_LightMeterCheckBox = new System.Windows.Forms.CheckBox();
            this.m_ButtonStatusCheckBox = new System.Windows.Forms.CheckBox();
            this.m_TempCheckBox = new System.Windows.Forms.CheckBox();
            this.m_AnalysisChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.m_FromLabel = new System.Windows.Forms.Label();
            this.m_FromUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_ToLabel = new System.Windows.Forms.Label();
            this.m_ToUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_SelectButton = new System.Windows.Forms.Button();
            this.m_RangeLabel = new System.Windows.Forms.Label();
            this.m_SubsetChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.m_SaveSubsetButton = new System.Windows.Forms.Button();
            this.m_ExportButton = new System.Windows.Forms.Button();
            this.m_StatusLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.DataVisualization.Charting.ChartArea m_AnalysisChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea m_SubsetChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.SuspendLayout();
            // 
            // m_OpenButton
            // 
            this.m_OpenButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_OpenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_OpenButton.Location = new System.Drawing.Point(5, 5);
            this.m_OpenButton.Size = new System.Drawing.Size(110, 28);
            this.m_OpenButton.Text = "Open File";
            this.m_OpenButton.UseVisualStyleBackColor = false;
            this.m_OpenButton.Click += new System.EventHandler(this.m_OpenButton_Click);
            this.m_OpenButton.Name = "m_OpenButton";
            // 
            // m_FileLabel
            // 
            this.m_FileLabel.Location = new System.Drawing.Point(125, 12);
            this.m_FileLabel.Size = new System.Drawing.Size(700, 16);
            this.m_FileLabel.Name = "m_FileLabel";
            // 
            // m_AccXCheckBox
            // 
            this.m_AccXCheckBox.Checked = true;
            this.m_AccXCheckBox.Location = new System.Drawing.Point(5, 38);
            this.m_AccXCheckBox.Size = new System.Drawing.Size(70, 20);
            this.m_AccXCheckBox.Text = "AccX";
            this.m_AccXCheckBox.Name = "m_AccXCheckBox";
            // 
            // m_AccYCheckBox
            // 
            this.m_AccYCheckBox.Checked = true;
            this.m_AccYCheckBox.Location = new System.Drawing.Point(80, 38);
            this.m_AccYCheckBox.Size = new System.Drawing.Size(70, 20);
            this.m_AccYCheckBox.Text = "AccY";
            this.m_AccYCheckBox.Name = "m_AccYCheckBox";
            // 
            // m_AccZCheckBox
            // 
            this.m_AccZCheckBox.Checked = true;
            this.m_AccZCheckBox.Location = new System.Drawing.Point(155, 38);
            this.m_AccZCheckBox.Size = new System.Drawing.Size(70, 20);
            this.m_AccZCheckBox.Text = "AccZ";
            this.m_AccZCheckBox.Name = "m_AccZCheckBox";
            // 
            // m_LightMeterCheckBox
            // 
            this.m_LightMeterCheckBox.Checked = true;
            this.m_LightMeterCheckBox.Location = new System.Drawing.Point(230, 38);
            this.m_LightMeterCheckBox.Size = new System.Drawing.Size(100, 20);
            this.m_LightMeterCheckBox.Text = "Light Meter";
            this.m_LightMeterCheckBox.Name = "m_LightMeterCheckBox";
            // 
            // m_ButtonStatusCheckBox
            // 
            this.m_ButtonStatusCheckBox.Checked = true;
            this.m_ButtonStatusCheckBox.Location = new System.Drawing.Point(335, 38);
            this.m_ButtonStatusCheckBox.Size = new System.Drawing.Size(110, 20);
            this.m_ButtonStatusCheckBox.Text = "Button Status";
            this.m_ButtonStatusCheckBox.Name = "m_ButtonStatusCheckBox";
            // 
            // m_TempCheckBox
            // 
            this.m_TempCheckBox.Checked = true;
            this.m_TempCheckBox.Location = new System.Drawing.Point(450, 38);
            this.m_TempCheckBox.Size = new System.Drawing.Size(110, 20);
            this.m_TempCheckBox.Text = "Temperature";
            this.m_TempCheckBox.Name = "m_TempCheckBox";
            // 
            // m_AnalysisChart
            // 
            m_AnalysisChartArea.Name = "m_DataAnalysisChartArea";
            m_AnalysisChartArea.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            m_AnalysisChartArea.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            m_AnalysisChartArea.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_AnalysisChart.ChartAreas.Add(m_AnalysisChartArea);
            this.m_AnalysisChart.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_AnalysisChart.Location = new System.Drawing.Point(5, 62);
            this.m_AnalysisChart.Size = new System.Drawing.Size(834, 160);
            this.m_AnalysisChart.Name = "m_AnalysisChart";
            // 
            // m_FromLabel
            // 
            this.m_FromLabel.Location = new System.Drawing.Point(5, 232);
            this.m_FromLabel.Size = new System.Drawing.Size(75, 16);
            this.m_FromLabel.Text = "From point:";
            this.m_FromLabel.Name = "m_FromLabel";
            // 
            // m_FromUpDown
            // 
            this.m_FromUpDown.Location = new System.Drawing.Point(80, 228);
            this.m_FromUpDown.Maximum = 1000000;
            this.m_FromUpDown.Size = new System.Drawing.Size(80, 21);
            this.m_FromUpDown.Name = "m_FromUpDown";
            // 
            // m_ToLabel
            // 
            this.m_ToLabel.Location = new System.Drawing.Point(170, 232);
            this.m_ToLabel.Size = new System.Drawing.Size(60, 16);
            this.m_ToLabel.Text = "To point:";
            this.m_ToLabel.Name = "m_ToLabel";
            // 
            // m_ToUpDown
            // 
            this.m_ToUpDown.Location = new System.Drawing.Point(230, 228);
            this.m_ToUpDown.Maximum = 1000000;
            this.m_ToUpDown.Size = new System.Drawing.Size(80, 21);
            this.m_ToUpDown.Name = "m_ToUpDown";
            // 
            // m_SelectButton
            // 
            this.m_SelectButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_SelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_SelectButton.Location = new System.Drawing.Point(320, 225);
            this.m_SelectButton.Size = new System.Drawing.Size(110, 28);
            this.m_SelectButton.Text = "Plot Selection";
            this.m_SelectButton.UseVisualStyleBackColor = false;
            this.m_SelectButton.Click += new System.EventHandler(this.m_SelectButton_Click);
            this.m_SelectButton.Name = "m_SelectButton";
            // 
            // m_RangeLabel
            // 
            this.m_RangeLabel.Location = new System.Drawing.Point(440, 232);
            this.m_RangeLabel.Size = new System.Drawing.Size(400, 16);
            this.m_RangeLabel.Name = "m_RangeLabel";
            // 
            // m_SubsetChart
            // 
            m_SubsetChartArea.Name = "DataSubsetChartArea";
            m_SubsetChartArea.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            m_SubsetChartArea.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            m_SubsetChartArea.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_SubsetChart.ChartAreas.Add(m_SubsetChartArea);
            this.m_SubsetChart.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_SubsetChart.Location = new System.Drawing.Point(5, 258);
            this.m_SubsetChart.Size = new System.Drawing.Size(834, 140);
            this.m_SubsetChart.Name = "m_SubsetChart";
            // 
            // m_SaveSubsetButton
            // 
            this.m_SaveSubsetButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_SaveSubsetButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_SaveSubsetButton.Location = new System.Drawing.Point(5, 403);
            this.m_SaveSubsetButton.Size = new System.Drawing.Size(150, 28);
            this.m_SaveSubsetButton.Text = "Save Subset";
            this.m_SaveSubsetButton.UseVisualStyleBackColor = false;
            this.m_SaveSubsetButton.Click += new System.EventHandler(this.m_SaveSubsetButton_Click);
            this.m_SaveSubsetButton.Name = "m_SaveSubsetButton";
            // 
            // m_ExportButton
            // 
            this.m_ExportButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_ExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_ExportButton.Location = new System.Drawing.Point(165, 403);
            this.m_ExportButton.Size = new System.Drawing.Size(170, 28);
            this.m_ExportButton.Text = "Export Range to CSV";
            this.m_ExportButton.UseVisualStyleBackColor = false;
            this.m_ExportButton.Click += new System.EventHandler(this.m_ExportButton_Click);
            this.m_ExportButton.Name = "m_ExportButton";
            // 
            // m_StatusLabel
            // 
            this.m_StatusLabel.Location = new System.Drawing.Point(345, 410);
            this.m_StatusLabel.Size = new System.Drawing.Size(490, 16);
            this.m_StatusLabel.Name = "m_StatusLabel";
            // 
            // DataAnalysisUI
            // 
            this.Controls.Add(this.m_OpenButton);
            this.Controls.Add(this.m_FileLabel);
            this.Controls.Add(this.m_AccXCheckBox);
            this.Controls.Add(this.m_AccYCheckBox);
            this.Controls.Add(this.m_AccZCheckBox);
            this.Controls.Add(this.m_LightMeterCheckBox);
            this.Controls.Add(this.m_ButtonStatusCheckBox);
            this.Controls.Add(this.m_TempCheckBox);
            this.Controls.Add(this.m_AnalysisChart);
            this.Controls.Add(this.m_FromLabel);
            this.Controls.Add(this.m_FromUpDown);
            this.Controls.Add(this.m_ToLabel);
            this.Controls.Add(this.m_ToUpDown);
            this.Controls.Add(this.m_SelectButton);
            this.Controls.Add(this.m_RangeLabel);
            this.Controls.Add(this.m_SubsetChart);
            this.Controls.Add(this.m_SaveSubsetButton);
            this.Controls.Add(this.m_ExportButton);
            this.Controls.Add(this.m_StatusLabel);
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DataAnalysisUI";
            this.Size = new System.Drawing.Size(844, 435);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button m_OpenButton;
        private System.Windows.Forms.Label m_FileLabel;
        private System.Windows.Forms.CheckBox m_AccXCheckBox;
        private System.Windows.Forms.CheckBox m_AccYCheckBox;
        private System.Windows.Forms.CheckBox m_AccZCheckBox;
        private System.Windows.Forms.CheckBox m_LightMeterCheckBox;
        private System.Windows.Forms.CheckBox m_ButtonStatusCheckBox;
        private System.Windows.Forms.CheckBox m_TempCheckBox;
        private System.Windows.Forms.DataVisualization.Charting.Chart m_AnalysisChart;
        private System.Windows.Forms.Label m_FromLabel;
        private System.Windows.Forms.NumericUpDown m_FromUpDown;
        private System.Windows.Forms.Label m_ToLabel;
        private System.Windows.Forms.NumericUpDown m_ToUpDown;
        private System.Windows.Forms.Button m_SelectButton;
        private System.Windows.Forms.Label m_RangeLabel;
        private System.Windows.Forms.DataVisualization.Charting.Chart m_SubsetChart;
        private System.Windows.Forms.Button m_SaveSubsetButton;
        private System.Windows.Forms.Button m_ExportButton;
        private System.Windows.Forms.Label m_StatusLabel;

    }
}
