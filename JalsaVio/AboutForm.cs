using System;
using System.Reflection;
using System.Windows.Forms;
using JalsaVio.Utility;

namespace JalsaVio
{
    /// <summary>
    /// The About dialog: the program's name and version.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            m_VersionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Set when the main window runs full screen with the taskbar hidden; the dialog keeps it
        /// hidden.
        /// </summary>
        public bool AboutFormSetResolution { get; set; }

        private void AboutForm_Activated(object sender, EventArgs e)
        {
            if (AboutFormSetResolution)
            {
                TaskBar.Hide();
            }
        }

        private void m_OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
