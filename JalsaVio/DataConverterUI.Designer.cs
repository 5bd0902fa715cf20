using System.Drawing;
namespace JalsaVio
{
    partial class DataConverterUI
    {
        private Color CUSTOM_DARK_COLOUR = Color.FromArgb(0, 90, 180);
        private Color CUSTOM_BRIGHT_COLOUR = Color.FromArgb(0, 125, 255);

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
            this.m_CSVConvertorButton = new System.Windows.Forms.Button();
            this.m_EpochConverterButton = new System.Windows.Forms.Button();
            this.epochConverrterUI = new JalsaVio.EpochConverterUI();
            this.csvConverterUI = new JalsaVio.CSVConverterUI();
            this.SuspendLayout();
            // 
            // m_CSVConvertorButton
            // 
            this.m_CSVConvertorButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_CSVConvertorButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_CSVConvertorButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CSVConvertorButton.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_CSVConvertorButton.Location = new System.Drawing.Point(203, 3);
            this.m_CSVConvertorButton.Name = "m_CSVConvertorButton";
            this.m_CSVConvertorButton.Size = new System.Drawing.Size(140, 30);
            this.m_CSVConvertorButton.TabIndex = 16;
            this.m_CSVConvertorButton.Text = "CSV Converter";
            this.m_CSVConvertorButton.UseVisualStyleBackColor = false;
            this.m_CSVConvertorButton.Click += new System.EventHandler(this.CSVConvertorButton_Click);
            // 
            // m_EpochConverterButton
            // 
            this.m_EpochConverterButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_EpochConverterButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_EpochConverterButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_EpochConverterButton.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_EpochConverterButton.Location = new System.Drawing.Point(57, 3);
            this.m_EpochConverterButton.Name = "m_EpochConverterButton";
            this.m_EpochConverterButton.Size = new System.Drawing.Size(140, 30);
            this.m_EpochConverterButton.TabIndex = 17;
            this.m_EpochConverterButton.Text = "Epoch Converter";
            this.m_EpochConverterButton.UseVisualStyleBackColor = false;
            this.m_EpochConverterButton.Click += new System.EventHandler(this.EpochConverterButton_Click);
            // 
            // epochConverrterUI
            // 
            this.epochConverrterUI.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.epochConverrterUI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.epochConverrterUI.Location = new System.Drawing.Point(0, 41);
            this.epochConverrterUI.Name = "epochConverrterUI";
            this.epochConverrterUI.Size = new System.Drawing.Size(840, 350);
            this.epochConverrterUI.TabIndex = 56;
            // 
            // csvConverterUI
            // 
            this.csvConverterUI.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.csvConverterUI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.csvConverterUI.Location = new System.Drawing.Point(0, 23);
            this.csvConverterUI.Name = "csvConverterUI";
            this.csvConverterUI.SelectedDevice = null;
            this.csvConverterUI.Size = new System.Drawing.Size(840, 420);
            this.csvConverterUI.TabIndex = 55;
            // 
            // DataConverterUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.Controls.Add(this.m_CSVConvertorButton);
            this.Controls.Add(this.m_EpochConverterButton);
            this.Controls.Add(this.epochConverrterUI);
            this.Controls.Add(this.csvConverterUI);
            this.Name = "DataConverterUI";
            this.Size = new System.Drawing.Size(840, 435);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button m_CSVConvertorButton;
        private System.Windows.Forms.Button m_EpochConverterButton;
        private CSVConverterUI csvConverterUI;
        private EpochConverterUI epochConverrterUI;
    }
}
