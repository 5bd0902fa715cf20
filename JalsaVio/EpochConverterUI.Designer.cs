namespace JalsaVio
{
    partial class EpochConverterUI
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.m_textBoxTempCompVal = new System.Windows.Forms.TextBox();
            this.m_checkBoxTempComp = new System.Windows.Forms.CheckBox();
            this.m_labelTempComp = new System.Windows.Forms.Label();
            this.ButtonEpochConvert = new System.Windows.Forms.Button();
            this.m_labelEpochConverterInputcsvFile = new System.Windows.Forms.Label();
            this.ButtonEpochConverterInputcsvFile = new System.Windows.Forms.Button();
            this.m_TextEpochConverterInputcsvFile = new System.Windows.Forms.TextBox();
            this.m_TextEpochConverterOutputcsvFile = new System.Windows.Forms.TextBox();
            this.m_labelEpochConverterOutputcsvFile = new System.Windows.Forms.Label();
            this.ButtonEpochConverterOutputcsvFile = new System.Windows.Forms.Button();
            this.m_labelEpochPeriodSec = new System.Windows.Forms.Label();
            this.m_ComboBoxEpochPeriod = new System.Windows.Forms.ComboBox();
            this.m_labelEpochPeriod = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.m_textBoxTempCompVal);
            this.groupBox1.Controls.Add(this.m_checkBoxTempComp);
            this.groupBox1.Controls.Add(this.m_labelTempComp);
            this.groupBox1.Controls.Add(this.ButtonEpochConvert);
            this.groupBox1.Controls.Add(this.m_labelEpochConverterInputcsvFile);
            this.groupBox1.Controls.Add(this.ButtonEpochConverterInputcsvFile);
            this.groupBox1.Controls.Add(this.m_TextEpochConverterInputcsvFile);
            this.groupBox1.Controls.Add(this.m_TextEpochConverterOutputcsvFile);
            this.groupBox1.Controls.Add(this.m_labelEpochConverterOutputcsvFile);
            this.groupBox1.Controls.Add(this.ButtonEpochConverterOutputcsvFile);
            this.groupBox1.Controls.Add(this.m_labelEpochPeriodSec);
            this.groupBox1.Controls.Add(this.m_ComboBoxEpochPeriod);
            this.groupBox1.Controls.Add(this.m_labelEpochPeriod);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(110, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(613, 280);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Epoch Converter";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(503, 129);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 13);
            this.label14.TabIndex = 50;
            this.label14.Text = "g/degC";
            // 
            // m_textBoxTempCompVal
            // 
            this.m_textBoxTempCompVal.Location = new System.Drawing.Point(445, 126);
            this.m_textBoxTempCompVal.MaxLength = 7;
            this.m_textBoxTempCompVal.Name = "m_textBoxTempCompVal";
            this.m_textBoxTempCompVal.Size = new System.Drawing.Size(51, 21);
            this.m_textBoxTempCompVal.TabIndex = 4;
            // 
            // m_checkBoxTempComp
            // 
            this.m_checkBoxTempComp.AutoSize = true;
            this.m_checkBoxTempComp.ForeColor = System.Drawing.Color.White;
            this.m_checkBoxTempComp.Location = new System.Drawing.Point(212, 128);
            this.m_checkBoxTempComp.Name = "m_checkBoxTempComp";
            this.m_checkBoxTempComp.Size = new System.Drawing.Size(233, 17);
            this.m_checkBoxTempComp.TabIndex = 3;
            this.m_checkBoxTempComp.Text = "Apply z-axis temperature compensation of:";
            this.m_checkBoxTempComp.UseVisualStyleBackColor = true;
            this.m_checkBoxTempComp.Click += new System.EventHandler(this.m_checkBoxTempComp_CheckedChanged);
            // 
            // m_labelTempComp
            // 
            this.m_labelTempComp.AutoSize = true;
            this.m_labelTempComp.ForeColor = System.Drawing.Color.White;
            this.m_labelTempComp.Location = new System.Drawing.Point(36, 128);
            this.m_labelTempComp.Name = "m_labelTempComp";
            this.m_labelTempComp.Size = new System.Drawing.Size(147, 13);
            this.m_labelTempComp.TabIndex = 47;
            this.m_labelTempComp.Text = "Temperature Compensation: ";
            // 
            // ButtonEpochConvert
            // 
            this.ButtonEpochConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(205)))));
            this.ButtonEpochConvert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ButtonEpochConvert.ForeColor = System.Drawing.Color.White;
            this.ButtonEpochConvert.Location = new System.Drawing.Point(252, 216);
            this.ButtonEpochConvert.Name = "ButtonEpochConvert";
            this.ButtonEpochConvert.Size = new System.Drawing.Size(113, 35);
            this.ButtonEpochConvert.TabIndex = 7;
            this.ButtonEpochConvert.Text = "Convert";
            this.ButtonEpochConvert.UseVisualStyleBackColor = false;
            this.ButtonEpochConvert.Click += new System.EventHandler(this.ButtonEpochConvert_Click);
            // 
            // m_labelEpochConverterInputcsvFile
            // 
            this.m_labelEpochConverterInputcsvFile.AutoSize = true;
            this.m_labelEpochConverterInputcsvFile.ForeColor = System.Drawing.Color.White;
            this.m_labelEpochConverterInputcsvFile.Location = new System.Drawing.Point(36, 50);
            this.m_labelEpochConverterInputcsvFile.Name = "m_labelEpochConverterInputcsvFile";
            this.m_labelEpochConverterInputcsvFile.Size = new System.Drawing.Size(140, 13);
            this.m_labelEpochConverterInputcsvFile.TabIndex = 46;
            this.m_labelEpochConverterInputcsvFile.Text = "Select input .csv/.bin file ...";
            // 
            // ButtonEpochConverterInputcsvFile
            // 
            this.ButtonEpochConverterInputcsvFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(205)))));
            this.ButtonEpochConverterInputcsvFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ButtonEpochConverterInputcsvFile.ForeColor = System.Drawing.Color.White;
            this.ButtonEpochConverterInputcsvFile.Location = new System.Drawing.Point(505, 45);
            this.ButtonEpochConverterInputcsvFile.Name = "ButtonEpochConverterInputcsvFile";
            this.ButtonEpochConverterInputcsvFile.Size = new System.Drawing.Size(69, 23);
            this.ButtonEpochConverterInputcsvFile.TabIndex = 1;
            this.ButtonEpochConverterInputcsvFile.Text = "Browse";
            this.ButtonEpochConverterInputcsvFile.UseVisualStyleBackColor = false;
            this.ButtonEpochConverterInputcsvFile.Click += new System.EventHandler(this.ButtonEpochConverterInputcsvFile_Click);
            // 
            // m_TextEpochConverterInputcsvFile
            // 
            this.m_TextEpochConverterInputcsvFile.Location = new System.Drawing.Point(212, 46);
            this.m_TextEpochConverterInputcsvFile.Name = "m_TextEpochConverterInputcsvFile";
            this.m_TextEpochConverterInputcsvFile.Size = new System.Drawing.Size(284, 21);
            this.m_TextEpochConverterInputcsvFile.TabIndex = 0;
            this.m_TextEpochConverterInputcsvFile.Text = "velmefen/data/csv/serialnumber_date_#.csv";
            // 
            // m_TextEpochConverterOutputcsvFile
            // 
            this.m_TextEpochConverterOutputcsvFile.Location = new System.Drawing.Point(212, 163);
            this.m_TextEpochConverterOutputcsvFile.Name = "m_TextEpochConverterOutputcsvFile";
            this.m_TextEpochConverterOutputcsvFile.Size = new System.Drawing.Size(284, 21);
            this.m_TextEpochConverterOutputcsvFile.TabIndex = 5;
            this.m_TextEpochConverterOutputcsvFile.Text = "velmefen/data/csv/serialnumber_date_#.csv";
            // 
            // m_labelEpochConverterOutputcsvFile
            // 
            this.m_labelEpochConverterOutputcsvFile.AutoSize = true;
            this.m_labelEpochConverterOutputcsvFile.ForeColor = System.Drawing.Color.White;
            this.m_labelEpochConverterOutputcsvFile.Location = new System.Drawing.Point(36, 167);
            this.m_labelEpochConverterOutputcsvFile.Name = "m_labelEpochConverterOutputcsvFile";
            this.m_labelEpochConverterOutputcsvFile.Size = new System.Drawing.Size(126, 13);
            this.m_labelEpochConverterOutputcsvFile.TabIndex = 45;
            this.m_labelEpochConverterOutputcsvFile.Text = "Select output .csv file ...";
            // 
            // ButtonEpochConverterOutputcsvFile
            // 
            this.ButtonEpochConverterOutputcsvFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(205)))));
            this.ButtonEpochConverterOutputcsvFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ButtonEpochConverterOutputcsvFile.ForeColor = System.Drawing.Color.White;
            this.ButtonEpochConverterOutputcsvFile.Location = new System.Drawing.Point(505, 162);
            this.ButtonEpochConverterOutputcsvFile.Name = "ButtonEpochConverterOutputcsvFile";
            this.ButtonEpochConverterOutputcsvFile.Size = new System.Drawing.Size(69, 23);
            this.ButtonEpochConverterOutputcsvFile.TabIndex = 6;
            this.ButtonEpochConverterOutputcsvFile.Text = "Browse";
            this.ButtonEpochConverterOutputcsvFile.UseVisualStyleBackColor = false;
            this.ButtonEpochConverterOutputcsvFile.Click += new System.EventHandler(this.ButtonEpochConverterOutputcsvFile_Click);
            // 
            // m_labelEpochPeriodSec
            // 
            this.m_labelEpochPeriodSec.AutoSize = true;
            this.m_labelEpochPeriodSec.ForeColor = System.Drawing.Color.White;
            this.m_labelEpochPeriodSec.Location = new System.Drawing.Point(267, 89);
            this.m_labelEpochPeriodSec.Name = "m_labelEpochPeriodSec";
            this.m_labelEpochPeriodSec.Size = new System.Drawing.Size(41, 13);
            this.m_labelEpochPeriodSec.TabIndex = 44;
            this.m_labelEpochPeriodSec.Text = "second";
            // 
            // m_ComboBoxEpochPeriod
            // 
            this.m_ComboBoxEpochPeriod.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_ComboBoxEpochPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBoxEpochPeriod.FormattingEnabled = true;
            this.m_ComboBoxEpochPeriod.Items.AddRange(new object[] {
            "1",
            "5",
            "10",
            "15",
            "30",
            "60"});
            this.m_ComboBoxEpochPeriod.Location = new System.Drawing.Point(212, 85);
            this.m_ComboBoxEpochPeriod.MaxLength = 10;
            this.m_ComboBoxEpochPeriod.Name = "m_ComboBoxEpochPeriod";
            this.m_ComboBoxEpochPeriod.Size = new System.Drawing.Size(49, 21);
            this.m_ComboBoxEpochPeriod.TabIndex = 2;
            // 
            // m_labelEpochPeriod
            // 
            this.m_labelEpochPeriod.AutoSize = true;
            this.m_labelEpochPeriod.ForeColor = System.Drawing.Color.White;
            this.m_labelEpochPeriod.Location = new System.Drawing.Point(36, 89);
            this.m_labelEpochPeriod.Name = "m_labelEpochPeriod";
            this.m_labelEpochPeriod.Size = new System.Drawing.Size(76, 13);
            this.m_labelEpochPeriod.TabIndex = 42;
            this.m_labelEpochPeriod.Text = "Epoch Period: ";
            // 
            // EpochConverrterUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EpochConverrterUI";
            this.Size = new System.Drawing.Size(840, 400);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox m_textBoxTempCompVal;
        private System.Windows.Forms.CheckBox m_checkBoxTempComp;
        private System.Windows.Forms.Label m_labelTempComp;
        private System.Windows.Forms.Button ButtonEpochConvert;
        private System.Windows.Forms.Label m_labelEpochConverterInputcsvFile;
        private System.Windows.Forms.Button ButtonEpochConverterInputcsvFile;
        public System.Windows.Forms.TextBox m_TextEpochConverterInputcsvFile;
        public System.Windows.Forms.TextBox m_TextEpochConverterOutputcsvFile;
        private System.Windows.Forms.Label m_labelEpochConverterOutputcsvFile;
        private System.Windows.Forms.Button ButtonEpochConverterOutputcsvFile;
        private System.Windows.Forms.Label m_labelEpochPeriodSec;
        private System.Windows.Forms.ComboBox m_ComboBoxEpochPeriod;
        private System.Windows.Forms.Label m_labelEpochPeriod;
    }
}
