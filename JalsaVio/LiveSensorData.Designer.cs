namespace JalsaVio
{
    partial class LiveSensorData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.m_SensorInformationBox = new System.Windows.Forms.GroupBox();
            this.dataGridLiveSensorInfo = new System.Windows.Forms.DataGridView();
            this.Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Resolution = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Units = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_DataTraceGroupBox = new System.Windows.Forms.GroupBox();
            this.m_DataTraceLabel = new System.Windows.Forms.Label();
            this.graphLiveDataTrace = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.m_SensorInformationBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLiveSensorInfo)).BeginInit();
            this.m_DataTraceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphLiveDataTrace)).BeginInit();
            this.SuspendLayout();
            // 
            // m_SensorInformationBox
            // 
            this.m_SensorInformationBox.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_SensorInformationBox.Controls.Add(this.dataGridLiveSensorInfo);
            this.m_SensorInformationBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SensorInformationBox.ForeColor = System.Drawing.Color.White;
            this.m_SensorInformationBox.Location = new System.Drawing.Point(0, 0);
            this.m_SensorInformationBox.Name = "m_SensorInformationBox";
            this.m_SensorInformationBox.Size = new System.Drawing.Size(430, 188);
            this.m_SensorInformationBox.TabIndex = 11;
            this.m_SensorInformationBox.TabStop = false;
            this.m_SensorInformationBox.Text = "Live Sensor Information";
            // 
            // dataGridLiveSensorInfo
            // 
            this.dataGridLiveSensorInfo.AllowUserToAddRows = false;
            this.dataGridLiveSensorInfo.AllowUserToDeleteRows = false;
            this.dataGridLiveSensorInfo.AllowUserToResizeColumns = false;
            this.dataGridLiveSensorInfo.AllowUserToResizeRows = false;
            this.dataGridLiveSensorInfo.BackgroundColor = System.Drawing.SystemColors.InactiveBorder;
            this.dataGridLiveSensorInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridLiveSensorInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(57, 57, 57);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridLiveSensorInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridLiveSensorInfo.ColumnHeadersHeight = 33;
            this.dataGridLiveSensorInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridLiveSensorInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Range,
            this.Resolution,
            this.Units,
            this.CurrentOutput});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridLiveSensorInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridLiveSensorInfo.EnableHeadersVisualStyles = false;
            this.dataGridLiveSensorInfo.GridColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.dataGridLiveSensorInfo.Location = new System.Drawing.Point(16, 20);
            this.dataGridLiveSensorInfo.Name = "dataGridLiveSensorInfo";
            this.dataGridLiveSensorInfo.ReadOnly = true;
            this.dataGridLiveSensorInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridLiveSensorInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridLiveSensorInfo.RowHeadersWidth = 114;
            this.dataGridLiveSensorInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.dataGridLiveSensorInfo.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridLiveSensorInfo.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridLiveSensorInfo.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.dataGridLiveSensorInfo.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridLiveSensorInfo.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.dataGridLiveSensorInfo.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridLiveSensorInfo.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridLiveSensorInfo.RowTemplate.Height = 20;
            this.dataGridLiveSensorInfo.RowTemplate.ReadOnly = true;
            this.dataGridLiveSensorInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridLiveSensorInfo.Size = new System.Drawing.Size(394, 153);
            this.dataGridLiveSensorInfo.TabIndex = 0;
            this.dataGridLiveSensorInfo.TabStop = false;
            // 
            // Range
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.Range.DefaultCellStyle = dataGridViewCellStyle5;
            this.Range.HeaderText = "Range (min-max)";
            this.Range.Name = "Range";
            this.Range.ReadOnly = true;
            this.Range.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Range.Width = 75;
            // 
            // Resolution
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.Resolution.DefaultCellStyle = dataGridViewCellStyle6;
            this.Resolution.HeaderText = "Resolution";
            this.Resolution.Name = "Resolution";
            this.Resolution.ReadOnly = true;
            this.Resolution.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Resolution.Width = 75;
            // 
            // Units
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.Units.DefaultCellStyle = dataGridViewCellStyle7;
            this.Units.HeaderText = "Units";
            this.Units.Name = "Units";
            this.Units.ReadOnly = true;
            this.Units.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Units.Width = 55;
            // 
            // CurrentOutput
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            this.CurrentOutput.DefaultCellStyle = dataGridViewCellStyle8;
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
            this.m_DataTraceGroupBox.Controls.Add(this.graphLiveDataTrace);
            this.m_DataTraceGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DataTraceGroupBox.ForeColor = System.Drawing.Color.White;
            this.m_DataTraceGroupBox.Location = new System.Drawing.Point(445, 0);
            this.m_DataTraceGroupBox.Name = "m_DataTraceGroupBox";
            this.m_DataTraceGroupBox.Size = new System.Drawing.Size(380, 188);
            this.m_DataTraceGroupBox.TabIndex = 12;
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
            // graphLiveDataTrace
            // 
            this.graphLiveDataTrace.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 7;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LabelStyle.Interval = 1D;
            chartArea1.AxisX.Title = "Time Stamp";
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisX2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX2.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 7;
            chartArea1.AxisY.LabelAutoFitMinFontSize = 5;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LabelStyle.Interval = 1D;
            chartArea1.AxisY.LabelStyle.IsStaggered = true;
            chartArea1.AxisY.ScaleView.MinSize = 0D;
            chartArea1.AxisY.ScaleView.Size = 1D;
            chartArea1.AxisY.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.ScrollBar.Enabled = false;
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY2.LabelStyle.Enabled = false;
            chartArea1.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY2.TitleForeColor = System.Drawing.Color.White;
            chartArea1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "DataTraceChartArea";
            this.graphLiveDataTrace.ChartAreas.Add(chartArea1);
            this.graphLiveDataTrace.Location = new System.Drawing.Point(7, 14);
            this.graphLiveDataTrace.Name = "graphLiveDataTrace";
            this.graphLiveDataTrace.Size = new System.Drawing.Size(365, 164);
            this.graphLiveDataTrace.TabIndex = 0;
            this.graphLiveDataTrace.Text = "DataTraceGraph";
            // 
            // LiveSensorData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_SensorInformationBox);
            this.Controls.Add(this.m_DataTraceGroupBox);
            this.Name = "LiveSensorData";
            this.Size = new System.Drawing.Size(827, 191);
            this.m_SensorInformationBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLiveSensorInfo)).EndInit();
            this.m_DataTraceGroupBox.ResumeLayout(false);
            this.m_DataTraceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphLiveDataTrace)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox m_SensorInformationBox;
        private System.Windows.Forms.DataGridView dataGridLiveSensorInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Range;
        private System.Windows.Forms.DataGridViewTextBoxColumn Resolution;
        private System.Windows.Forms.DataGridViewTextBoxColumn Units;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentOutput;
        private System.Windows.Forms.GroupBox m_DataTraceGroupBox;
        private System.Windows.Forms.Label m_DataTraceLabel;
        private System.Windows.Forms.DataVisualization.Charting.Chart graphLiveDataTrace;
    }
}
