namespace JalsaVio
{
    partial class ProgressBar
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
            this.m_LoadingLabel = new System.Windows.Forms.Label();
            this.m_LoadProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_TitleLabel
            // 
            this.m_TitleLabel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
            this.m_TitleLabel.ForeColor = System.Drawing.Color.White;
            this.m_TitleLabel.Location = new System.Drawing.Point(20, 25);
            this.m_TitleLabel.Name = "m_TitleLabel";
            this.m_TitleLabel.Size = new System.Drawing.Size(360, 30);
            this.m_TitleLabel.Text = "VelmeFen PC Software";
            this.m_TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_LoadingLabel
            // 
            this.m_LoadingLabel.ForeColor = System.Drawing.Color.White;
            this.m_LoadingLabel.Location = new System.Drawing.Point(20, 70);
            this.m_LoadingLabel.Name = "m_LoadingLabel";
            this.m_LoadingLabel.Size = new System.Drawing.Size(360, 20);
            this.m_LoadingLabel.Text = "Loading...";
            this.m_LoadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_LoadProgressBar
            // 
            this.m_LoadProgressBar.Location = new System.Drawing.Point(20, 100);
            this.m_LoadProgressBar.Maximum = 3;
            this.m_LoadProgressBar.Name = "m_LoadProgressBar";
            this.m_LoadProgressBar.Size = new System.Drawing.Size(360, 20);
            // 
            // ProgressBar
            // 
            this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.m_TitleLabel);
            this.Controls.Add(this.m_LoadingLabel);
            this.Controls.Add(this.m_LoadProgressBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProgressBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VelmeFen PC Software";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label m_TitleLabel;
        private System.Windows.Forms.Label m_LoadingLabel;
        private System.Windows.Forms.ProgressBar m_LoadProgressBar;
    }
}
