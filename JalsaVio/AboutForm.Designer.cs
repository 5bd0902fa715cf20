namespace JalsaVio
{
    partial class AboutForm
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
            this.m_TitleLabel = new System.Windows.Forms.Label();
            this.m_VersionLabel = new System.Windows.Forms.Label();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_TitleLabel
            // 
            this.m_TitleLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_TitleLabel.ForeColor = System.Drawing.Color.White;
            this.m_TitleLabel.Location = new System.Drawing.Point(20, 20);
            this.m_TitleLabel.Name = "m_TitleLabel";
            this.m_TitleLabel.Size = new System.Drawing.Size(320, 25);
            this.m_TitleLabel.Text = "VelmeFen PC Software";
            // 
            // m_VersionLabel
            // 
            this.m_VersionLabel.ForeColor = System.Drawing.Color.White;
            this.m_VersionLabel.Location = new System.Drawing.Point(20, 55);
            this.m_VersionLabel.Name = "m_VersionLabel";
            this.m_VersionLabel.Size = new System.Drawing.Size(320, 20);
            // 
            // m_OkButton
            // 
            this.m_OkButton.BackColor = System.Drawing.Color.FromArgb(0, 90, 180);
            this.m_OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_OkButton.ForeColor = System.Drawing.Color.White;
            this.m_OkButton.Location = new System.Drawing.Point(255, 95);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(85, 28);
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = false;
            this.m_OkButton.Click += new System.EventHandler(this.m_OkButton_Click);
            // 
            // AboutForm
            // 
            this.AcceptButton = this.m_OkButton;
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.ClientSize = new System.Drawing.Size(360, 140);
            this.Controls.Add(this.m_TitleLabel);
            this.Controls.Add(this.m_VersionLabel);
            this.Controls.Add(this.m_OkButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About VelmeFen PC Software";
            this.Activated += new System.EventHandler(this.AboutForm_Activated);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label m_TitleLabel;
        private System.Windows.Forms.Label m_VersionLabel;
        private System.Windows.Forms.Button m_OkButton;
    }
}
