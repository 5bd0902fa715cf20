namespace JalsaVio.GUI
{
    partial class ConfigProgressForm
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
            this.components = new System.ComponentModel.Container();
            this.m_TitleLabel = new System.Windows.Forms.Label();
            this.m_DeviceListBox = new System.Windows.Forms.ListBox();
            this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_TitleLabel
            // 
            this.m_TitleLabel.ForeColor = System.Drawing.Color.White;
            this.m_TitleLabel.Location = new System.Drawing.Point(15, 12);
            this.m_TitleLabel.Name = "m_TitleLabel";
            this.m_TitleLabel.Size = new System.Drawing.Size(370, 18);
            this.m_TitleLabel.Text = "Erasing and configuring devices...";
            // 
            // m_DeviceListBox
            // 
            this.m_DeviceListBox.Location = new System.Drawing.Point(15, 35);
            this.m_DeviceListBox.Name = "m_DeviceListBox";
            this.m_DeviceListBox.Size = new System.Drawing.Size(370, 95);
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(15, 140);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(370, 20);
            // 
            // m_UpdateTimer
            // 
            this.m_UpdateTimer.Enabled = true;
            this.m_UpdateTimer.Interval = 200;
            this.m_UpdateTimer.Tick += new System.EventHandler(this.m_UpdateTimer_Tick);
            // 
            // ConfigProgressForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.ClientSize = new System.Drawing.Size(400, 175);
            this.ControlBox = false;
            this.Controls.Add(this.m_TitleLabel);
            this.Controls.Add(this.m_DeviceListBox);
            this.Controls.Add(this.m_ProgressBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ConfigProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VelmeFen PC Software";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigProgressForm_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label m_TitleLabel;
        private System.Windows.Forms.ListBox m_DeviceListBox;
        private System.Windows.Forms.ProgressBar m_ProgressBar;
        private System.Windows.Forms.Timer m_UpdateTimer;
    }
}
