namespace JalsaVio
{
    partial class DataExtractorUI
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
            this.m_DeviceLabel = new System.Windows.Forms.Label();
            this.m_FileLabel = new System.Windows.Forms.Label();
            this.m_FilePathTextBox = new System.Windows.Forms.TextBox();
            this.m_BrowseButton = new System.Windows.Forms.Button();
            this.m_OperatorLabel = new System.Windows.Forms.Label();
            this.m_OperatorTextBox = new System.Windows.Forms.TextBox();
            this.m_NotesLabel = new System.Windows.Forms.Label();
            this.m_NotesTextBox = new System.Windows.Forms.TextBox();
            this.m_SaveAsCsvCheckBox = new System.Windows.Forms.CheckBox();
            this.m_ExtractButton = new System.Windows.Forms.Button();
            this.m_AbortButton = new System.Windows.Forms.Button();
            this.m_PreviewButton = new System.Windows.Forms.Button();
            this.m_ExtractProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_StatusLabel = new System.Windows.Forms.Label();
            this.m_PreviewChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            System.Windows.Forms.DataVisualization.Charting.ChartArea previewChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.SuspendLayout();
            // 
            // m_DeviceLabel
            // 
            this.m_DeviceLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_DeviceLabel.Location = new System.Drawing.Point(20, 12);
            this.m_DeviceLabel.Size = new System.Drawing.Size(400, 20);
            this.m_DeviceLabel.Name = "m_DeviceLabel";
            // 
            // m_FileLabel
            // 
            this.m_FileLabel.Location = new System.Drawing.Point(20, 46);
            this.m_FileLabel.Size = new System.Drawing.Size(95, 16);
            this.m_FileLabel.Text = "Bin file:";
            this.m_FileLabel.Name = "m_FileLabel";
            // 
            // m_FilePathTextBox
            // 
            this.m_FilePathTextBox.Location = new System.Drawing.Point(120, 42);
            this.m_FilePathTextBox.Size = new System.Drawing.Size(560, 21);
            this.m_FilePathTextBox.Name = "m_FilePathTextBox";
            // 
            // m_BrowseButton
            // 
            this.m_BrowseButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_BrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_BrowseButton.Location = new System.Drawing.Point(690, 39);
            this.m_BrowseButton.Size = new System.Drawing.Size(80, 28);
            this.m_BrowseButton.Text = "Browse";
            this.m_BrowseButton.UseVisualStyleBackColor = false;
            this.m_BrowseButton.Click += new System.EventHandler(this.m_BrowseButton_Click);
            this.m_BrowseButton.Name = "m_BrowseButton";
            // 
            // m_OperatorLabel
            // 
            this.m_OperatorLabel.Location = new System.Drawing.Point(20, 76);
            this.m_OperatorLabel.Size = new System.Drawing.Size(95, 16);
            this.m_OperatorLabel.Text = "Operator ID:";
            this.m_OperatorLabel.Name = "m_OperatorLabel";
            // 
            // m_OperatorTextBox
            // 
            this.m_OperatorTextBox.Location = new System.Drawing.Point(120, 72);
            this.m_OperatorTextBox.Size = new System.Drawing.Size(200, 21);
            this.m_OperatorTextBox.Name = "m_OperatorTextBox";
            // 
            // m_NotesLabel
            // 
            this.m_NotesLabel.Location = new System.Drawing.Point(20, 106);
            this.m_NotesLabel.Size = new System.Drawing.Size(95, 16);
            this.m_NotesLabel.Text = "Extract notes:";
            this.m_NotesLabel.Name = "m_NotesLabel";
            // 
            // m_NotesTextBox
            // 
            this.m_NotesTextBox.Location = new System.Drawing.Point(120, 102);
            this.m_NotesTextBox.Size = new System.Drawing.Size(560, 21);
            this.m_NotesTextBox.Name = "m_NotesTextBox";
            // 
            // m_SaveAsCsvCheckBox
            // 
            this.m_SaveAsCsvCheckBox.Location = new System.Drawing.Point(120, 130);
            this.m_SaveAsCsvCheckBox.Size = new System.Drawing.Size(200, 20);
            this.m_SaveAsCsvCheckBox.Text = "Also save as .csv file";
            this.m_SaveAsCsvCheckBox.Name = "m_SaveAsCsvCheckBox";
            // 
            // m_ExtractButton
            // 
            this.m_ExtractButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_ExtractButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_ExtractButton.Location = new System.Drawing.Point(120, 158);
            this.m_ExtractButton.Size = new System.Drawing.Size(110, 28);
            this.m_ExtractButton.Text = "Extract";
            this.m_ExtractButton.UseVisualStyleBackColor = false;
            this.m_ExtractButton.Click += new System.EventHandler(this.m_ExtractButton_Click);
            this.m_ExtractButton.Name = "m_ExtractButton";
            // 
            // m_AbortButton
            // 
            this.m_AbortButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_AbortButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_AbortButton.Location = new System.Drawing.Point(240, 158);
            this.m_AbortButton.Size = new System.Drawing.Size(110, 28);
            this.m_AbortButton.Text = "Abort";
            this.m_AbortButton.UseVisualStyleBackColor = false;
            this.m_AbortButton.Click += new System.EventHandler(this.m_AbortButton_Click);
            this.m_AbortButton.Name = "m_AbortButton";
            // 
            // m_PreviewButton
            // 
            this.m_PreviewButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_PreviewButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_PreviewButton.Location = new System.Drawing.Point(360, 158);
            this.m_PreviewButton.Size = new System.Drawing.Size(110, 28);
            this.m_PreviewButton.Text = "Preview";
            this.m_PreviewButton.UseVisualStyleBackColor = false;
            this.m_PreviewButton.Click += new System.EventHandler(this.m_PreviewButton_Click);
            this.m_PreviewButton.Name = "m_PreviewButton";
            // 
            // m_ExtractProgressBar
            // 
            this.m_ExtractProgressBar.Location = new System.Drawing.Point(120, 195);
            this.m_ExtractProgressBar.Size = new System.Drawing.Size(560, 18);
            this.m_ExtractProgressBar.Name = "m_ExtractProgressBar";
            // 
            // m_StatusLabel
            // 
            this.m_StatusLabel.Location = new System.Drawing.Point(120, 217);
            this.m_StatusLabel.Size = new System.Drawing.Size(650, 16);
            this.m_StatusLabel.Name = "m_StatusLabel";
            // 
            // m_PreviewChart
            // 
            previewChartArea.Name = "DataPreviewChartArea";
            previewChartArea.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            previewChartArea.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            previewChartArea.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_PreviewChart.ChartAreas.Add(previewChartArea);
            this.m_PreviewChart.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_PreviewChart.Location = new System.Drawing.Point(20, 238);
            this.m_PreviewChart.Size = new System.Drawing.Size(800, 158);
            this.m_PreviewChart.Name = "m_PreviewChart";
            // 
            // DataExtractorUI
            // 
            this.Controls.Add(this.m_DeviceLabel);
            this.Controls.Add(this.m_FileLabel);
            this.Controls.Add(this.m_FilePathTextBox);
            this.Controls.Add(this.m_BrowseButton);
            this.Controls.Add(this.m_OperatorLabel);
            this.Controls.Add(this.m_OperatorTextBox);
            this.Controls.Add(this.m_NotesLabel);
            this.Controls.Add(this.m_NotesTextBox);
            this.Controls.Add(this.m_SaveAsCsvCheckBox);
            this.Controls.Add(this.m_ExtractButton);
            this.Controls.Add(this.m_AbortButton);
            this.Controls.Add(this.m_PreviewButton);
            this.Controls.Add(this.m_ExtractProgressBar);
            this.Controls.Add(this.m_StatusLabel);
            this.Controls.Add(this.m_PreviewChart);
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DataExtractorUI";
            this.Size = new System.Drawing.Size(844, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_DeviceLabel;
        private System.Windows.Forms.Label m_FileLabel;
        private System.Windows.Forms.TextBox m_FilePathTextBox;
        private System.Windows.Forms.Button m_BrowseButton;
        private System.Windows.Forms.Label m_OperatorLabel;
        private System.Windows.Forms.TextBox m_OperatorTextBox;
        private System.Windows.Forms.Label m_NotesLabel;
        private System.Windows.Forms.TextBox m_NotesTextBox;
        private System.Windows.Forms.CheckBox m_SaveAsCsvCheckBox;
        private System.Windows.Forms.Button m_ExtractButton;
        private System.Windows.Forms.Button m_AbortButton;
        private System.Windows.Forms.Button m_PreviewButton;
        private System.Windows.Forms.ProgressBar m_ExtractProgressBar;
        private System.Windows.Forms.Label m_StatusLabel;
        private System.Windows.Forms.DataVisualization.Charting.Chart m_PreviewChart;

    }
}
