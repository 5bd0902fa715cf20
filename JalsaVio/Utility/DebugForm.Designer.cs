namespace JalsaVio.Utility
{
    partial class DebugForm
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
            this.m_LogTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_LogTextBox
            // 
            this.m_LogTextBox.BackColor = System.Drawing.Color.Black;
            this.m_LogTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_LogTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.m_LogTextBox.ForeColor = System.Drawing.Color.LightGray;
            this.m_LogTextBox.Multiline = true;
            this.m_LogTextBox.Name = "m_LogTextBox";
            this.m_LogTextBox.ReadOnly = true;
            this.m_LogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_LogTextBox.WordWrap = false;
            // 
            // DebugForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.m_LogTextBox);
            this.Name = "DebugForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VelmeFen PC Software - Debug Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DebugForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox m_LogTextBox;
    }
}
