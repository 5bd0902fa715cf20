using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalsaVio
{
    partial class CSVConverterUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">bool</param>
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
            this.m_groupcsvConverter = new System.Windows.Forms.GroupBox();
            this.CheckBoxCombinebinFiles = new System.Windows.Forms.CheckBox();
            this.DataConverterCSVBrowseButton = new System.Windows.Forms.Button();
            this.m_TextDataConverterOutputcsvPath = new System.Windows.Forms.TextBox();
            this.m_labelDataConverterSelectcsvPath = new System.Windows.Forms.Label();
            this.m_labelDataConverterSelectInputPath = new System.Windows.Forms.Label();
            this.DataConverterBrowseButton2 = new System.Windows.Forms.Button();
            this.m_TextDataConverterInputPath2 = new System.Windows.Forms.TextBox();
            this.DataConverterBrowseButton3 = new System.Windows.Forms.Button();
            this.m_TextDataConverterInputPath3 = new System.Windows.Forms.TextBox();
            this.DataConverterBrowseButton4 = new System.Windows.Forms.Button();
            this.m_TextDataConverterInputPath4 = new System.Windows.Forms.TextBox();
            this.DataConverterBrowseButton5 = new System.Windows.Forms.Button();
            this.m_TextDataConverterInputPath5 = new System.Windows.Forms.TextBox();
            this.StartConvertButton = new System.Windows.Forms.Button();
            this.DataConvertorBrowseButton1 = new System.Windows.Forms.Button();
            this.m_TextDataConverterInputPath1 = new System.Windows.Forms.TextBox();
            this.saveCSVFile = new System.Windows.Forms.SaveFileDialog();
            this.m_groupcsvConverter.SuspendLayout();
            this.SuspendLayout();

            // m_groupcsvConverter
            this.m_groupcsvConverter.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.m_groupcsvConverter.Controls.Add(this.CheckBoxCombinebinFiles);
            this.m_groupcsvConverter.Controls.Add(this.DataConverterCSVBrowseButton);
            this.m_groupcsvConverter.Controls.Add(this.m_TextDataConverterOutputcsvPath);
            this.m_groupcsvConverter.Controls.Add(this.m_labelDataConverterSelectcsvPath);
            this.m_groupcsvConverter.Controls.Add(this.m_labelDataConverterSelectInputPath);
            this.m_groupcsvConverter.Controls.Add(this.DataConverterBrowseButton2);
            this.m_groupcsvConverter.Controls.Add(this.m_TextDataConverterInputPath2);
            this.m_groupcsvConverter.Controls.Add(this.DataConverterBrowseButton3);
            this.m_groupcsvConverter.Controls.Add(this.m_TextDataConverterInputPath3);
            this.m_groupcsvConverter.Controls.Add(this.DataConverterBrowseButton4);
            this.m_groupcsvConverter.Controls.Add(this.m_TextDataConverterInputPath4);
            this.m_groupcsvConverter.Controls.Add(this.DataConverterBrowseButton5);
            this.m_groupcsvConverter.Controls.Add(this.m_TextDataConverterInputPath5);
            this.m_groupcsvConverter.Controls.Add(this.StartConvertButton);
            this.m_groupcsvConverter.Controls.Add(this.DataConvertorBrowseButton1);
            this.m_groupcsvConverter.Controls.Add(this.m_TextDataConverterInputPath1);
            this.m_groupcsvConverter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_groupcsvConverter.ForeColor = System.Drawing.Color.White;
            this.m_groupcsvConverter.Location = new System.Drawing.Point(171, 19);
            this.m_groupcsvConverter.Name = "m_groupcsvConverter";
            this.m_groupcsvConverter.Size = new System.Drawing.Size(499, 373);
            this.m_groupcsvConverter.TabIndex = 1;
            this.m_groupcsvConverter.TabStop = false;
            this.m_groupcsvConverter.Text = "CSV Converter";

            // CheckBoxCombinebinFiles
            this.CheckBoxCombinebinFiles.AutoSize = true;
            this.CheckBoxCombinebinFiles.Location = new System.Drawing.Point(67, 95);
            this.CheckBoxCombinebinFiles.Name = "CheckBoxCombinebinFiles";
            this.CheckBoxCombinebinFiles.Size = new System.Drawing.Size(110, 17);
            this.CheckBoxCombinebinFiles.TabIndex = 2;
            this.CheckBoxCombinebinFiles.Text = "Combine .bin files";
            this.CheckBoxCombinebinFiles.UseVisualStyleBackColor = true;
            this.CheckBoxCombinebinFiles.Click += new System.EventHandler(this.CheckBoxCombinebinFiles_CheckedChanged);

            // DataConverterCSVBrowseButton
            this.DataConverterCSVBrowseButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.DataConverterCSVBrowseButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 104, 205);
            this.DataConverterCSVBrowseButton.FlatAppearance.BorderSize = 0;
            this.DataConverterCSVBrowseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DataConverterCSVBrowseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.DataConverterCSVBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataConverterCSVBrowseButton.ForeColor = System.Drawing.Color.White;
            this.DataConverterCSVBrowseButton.Location = new System.Drawing.Point(364, 281);
            this.DataConverterCSVBrowseButton.Name = "DataConverterCSVBrowseButton";
            this.DataConverterCSVBrowseButton.Size = new System.Drawing.Size(69, 23);
            this.DataConverterCSVBrowseButton.TabIndex = 12;
            this.DataConverterCSVBrowseButton.Text = "Browse";
            this.DataConverterCSVBrowseButton.UseVisualStyleBackColor = true;
            this.DataConverterCSVBrowseButton.Click += new System.EventHandler(this.DataConverterCSVBrowseButton_Click);

            // m_TextDataConverterOutputcsvPath
            this.m_TextDataConverterOutputcsvPath.Location = new System.Drawing.Point(67, 282);
            this.m_TextDataConverterOutputcsvPath.Name = "m_TextDataConverterOutputcsvPath";
            this.m_TextDataConverterOutputcsvPath.Size = new System.Drawing.Size(281, 21);
            this.m_TextDataConverterOutputcsvPath.TabIndex = 11;

            // m_labelDataConverterSelectcsvPath
            this.m_labelDataConverterSelectcsvPath.Location = new System.Drawing.Point(67, 253);
            this.m_labelDataConverterSelectcsvPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelDataConverterSelectcsvPath.Name = "m_labelDataConverterSelectcsvPath";
            this.m_labelDataConverterSelectcsvPath.Size = new System.Drawing.Size(248, 19);
            this.m_labelDataConverterSelectcsvPath.TabIndex = 131;
            this.m_labelDataConverterSelectcsvPath.Text = "Select the output .csv file path ...";

            // m_labelDataConverterSelectInputPath
            this.m_labelDataConverterSelectInputPath.Location = new System.Drawing.Point(67, 29);
            this.m_labelDataConverterSelectInputPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelDataConverterSelectInputPath.Name = "m_labelDataConverterSelectInputPath";
            this.m_labelDataConverterSelectInputPath.Size = new System.Drawing.Size(248, 19);
            this.m_labelDataConverterSelectInputPath.TabIndex = 126;
            this.m_labelDataConverterSelectInputPath.Text = "Select the input .bin file ...";

            // DataConverterBrowseButton2
            this.DataConverterBrowseButton2.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.DataConverterBrowseButton2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 104, 205);
            this.DataConverterBrowseButton2.FlatAppearance.BorderSize = 0;
            this.DataConverterBrowseButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DataConverterBrowseButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.DataConverterBrowseButton2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataConverterBrowseButton2.ForeColor = System.Drawing.Color.White;
            this.DataConverterBrowseButton2.Location = new System.Drawing.Point(363, 126);
            this.DataConverterBrowseButton2.Name = "DataConverterBrowseButton2";
            this.DataConverterBrowseButton2.Size = new System.Drawing.Size(69, 23);
            this.DataConverterBrowseButton2.TabIndex = 4;
            this.DataConverterBrowseButton2.Text = "Browse";
            this.DataConverterBrowseButton2.UseVisualStyleBackColor = true;
            this.DataConverterBrowseButton2.Click += new System.EventHandler(this.DataConverterBrowseButton2_Click);

            // m_TextDataConverterInputPath2
            this.m_TextDataConverterInputPath2.Location = new System.Drawing.Point(67, 127);
            this.m_TextDataConverterInputPath2.Name = "m_TextDataConverterInputPath2";
            this.m_TextDataConverterInputPath2.Size = new System.Drawing.Size(281, 21);
            this.m_TextDataConverterInputPath2.TabIndex = 3;

            // DataConverterBrowseButton3
            this.DataConverterBrowseButton3.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.DataConverterBrowseButton3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 104, 205);
            this.DataConverterBrowseButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DataConverterBrowseButton3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataConverterBrowseButton3.ForeColor = System.Drawing.Color.White;
            this.DataConverterBrowseButton3.Location = new System.Drawing.Point(363, 154);
            this.DataConverterBrowseButton3.Name = "DataConverterBrowseButton3";
            this.DataConverterBrowseButton3.Size = new System.Drawing.Size(69, 23);
            this.DataConverterBrowseButton3.TabIndex = 6;
            this.DataConverterBrowseButton3.Text = "Browse";
            this.DataConverterBrowseButton3.UseVisualStyleBackColor = true;
            this.DataConverterBrowseButton3.Click += new System.EventHandler(this.DataConverterBrowseButton3_Click);

            // m_TextDataConverterInputPath3
            this.m_TextDataConverterInputPath3.Location = new System.Drawing.Point(67, 155);
            this.m_TextDataConverterInputPath3.Name = "m_TextDataConverterInputPath3";
            this.m_TextDataConverterInputPath3.Size = new System.Drawing.Size(281, 21);
            this.m_TextDataConverterInputPath3.TabIndex = 5;

            // DataConverterBrowseButton4
            this.DataConverterBrowseButton4.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.DataConverterBrowseButton4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 104, 205);
            this.DataConverterBrowseButton4.FlatAppearance.BorderSize = 0;
            this.DataConverterBrowseButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DataConverterBrowseButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.DataConverterBrowseButton4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataConverterBrowseButton4.ForeColor = System.Drawing.Color.White;
            this.DataConverterBrowseButton4.Location = new System.Drawing.Point(363, 182);
            this.DataConverterBrowseButton4.Name = "DataConverterBrowseButton4";
            this.DataConverterBrowseButton4.Size = new System.Drawing.Size(69, 23);
            this.DataConverterBrowseButton4.TabIndex = 8;
            this.DataConverterBrowseButton4.Text = "Browse";
            this.DataConverterBrowseButton4.UseVisualStyleBackColor = true;
            this.DataConverterBrowseButton4.Click += new System.EventHandler(this.DataConverterBrowseButton4_Click);

            // m_TextDataConverterInputPath4
            this.m_TextDataConverterInputPath4.Location = new System.Drawing.Point(67, 183);
            this.m_TextDataConverterInputPath4.Name = "m_TextDataConverterInputPath4";
            this.m_TextDataConverterInputPath4.Size = new System.Drawing.Size(281, 21);
            this.m_TextDataConverterInputPath4.TabIndex = 7;

            // DataConverterBrowseButton5
            this.DataConverterBrowseButton5.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.DataConverterBrowseButton5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 104, 205);
            this.DataConverterBrowseButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DataConverterBrowseButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.DataConverterBrowseButton5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataConverterBrowseButton5.ForeColor = System.Drawing.Color.White;
            this.DataConverterBrowseButton5.Location = new System.Drawing.Point(363, 210);
            this.DataConverterBrowseButton5.Name = "DataConverterBrowseButton5";
            this.DataConverterBrowseButton5.Size = new System.Drawing.Size(69, 23);
            this.DataConverterBrowseButton5.TabIndex = 10;
            this.DataConverterBrowseButton5.Text = "Browse";
            this.DataConverterBrowseButton5.UseVisualStyleBackColor = true;
            this.DataConverterBrowseButton5.Click += new System.EventHandler(this.DataConverterBrowseButton5_Click);

            // m_TextDataConverterInputPath5
            this.m_TextDataConverterInputPath5.Location = new System.Drawing.Point(67, 211);
            this.m_TextDataConverterInputPath5.Name = "m_TextDataConverterInputPath5";
            this.m_TextDataConverterInputPath5.Size = new System.Drawing.Size(281, 21);
            this.m_TextDataConverterInputPath5.TabIndex = 9;

            // StartConvertButton
            this.StartConvertButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.StartConvertButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 104, 205);
            this.StartConvertButton.FlatAppearance.BorderSize = 0;
            this.StartConvertButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.StartConvertButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.StartConvertButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.StartConvertButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartConvertButton.ForeColor = System.Drawing.Color.White;
            this.StartConvertButton.Location = new System.Drawing.Point(197, 324);
            this.StartConvertButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.StartConvertButton.Name = "StartConvertButton";
            this.StartConvertButton.Size = new System.Drawing.Size(104, 35);
            this.StartConvertButton.TabIndex = 13;
            this.StartConvertButton.Text = "Start Convert";
            this.StartConvertButton.UseVisualStyleBackColor = true;
            this.StartConvertButton.Click += new System.EventHandler(this.StartConvertButton_Click);

            // DataConvertorBrowseButton1
            this.DataConvertorBrowseButton1.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.DataConvertorBrowseButton1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 104, 205);
            this.DataConvertorBrowseButton1.FlatAppearance.BorderSize = 0;
            this.DataConvertorBrowseButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.DataConvertorBrowseButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 244, 192);
            this.DataConvertorBrowseButton1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.DataConvertorBrowseButton1.ForeColor = System.Drawing.Color.White;
            this.DataConvertorBrowseButton1.Location = new System.Drawing.Point(363, 59);
            this.DataConvertorBrowseButton1.Name = "DataConvertorBrowseButton1";
            this.DataConvertorBrowseButton1.Size = new System.Drawing.Size(69, 23);
            this.DataConvertorBrowseButton1.TabIndex = 1;
            this.DataConvertorBrowseButton1.Text = "Browse";
            this.DataConvertorBrowseButton1.UseVisualStyleBackColor = true;
            this.DataConvertorBrowseButton1.Click += new System.EventHandler(this.DataConvertorBrowseButton1_Click);

            // m_TextDataConverterInputPath1
            this.m_TextDataConverterInputPath1.Location = new System.Drawing.Point(67, 60);
            this.m_TextDataConverterInputPath1.Name = "m_TextDataConverterInputPath1";
            this.m_TextDataConverterInputPath1.Size = new System.Drawing.Size(281, 21);
            this.m_TextDataConverterInputPath1.TabIndex = 0;

            // CSVConverterUI
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.Controls.Add(this.m_groupcsvConverter);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CSVConverterUI";
            this.Size = new System.Drawing.Size(840, 420);
            this.m_groupcsvConverter.ResumeLayout(false);
            this.m_groupcsvConverter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        //// DataConverter
        private System.Windows.Forms.GroupBox m_groupcsvConverter;
        public System.Windows.Forms.CheckBox CheckBoxCombinebinFiles;
        private System.Windows.Forms.Button DataConverterCSVBrowseButton;
        public System.Windows.Forms.TextBox m_TextDataConverterOutputcsvPath;
        private System.Windows.Forms.Label m_labelDataConverterSelectcsvPath;
        private System.Windows.Forms.Label m_labelDataConverterSelectInputPath;
        private System.Windows.Forms.Button DataConverterBrowseButton2;
        public System.Windows.Forms.TextBox m_TextDataConverterInputPath2;
        private System.Windows.Forms.Button DataConverterBrowseButton3;
        public System.Windows.Forms.TextBox m_TextDataConverterInputPath3;
        private System.Windows.Forms.Button DataConverterBrowseButton4;
        public System.Windows.Forms.TextBox m_TextDataConverterInputPath4;
        private System.Windows.Forms.Button DataConverterBrowseButton5;
        public System.Windows.Forms.TextBox m_TextDataConverterInputPath5;
        private System.Windows.Forms.Button StartConvertButton;
        private System.Windows.Forms.Button DataConvertorBrowseButton1;
        public System.Windows.Forms.TextBox m_TextDataConverterInputPath1;
        private SaveFileDialog saveCSVFile;
    }
}
