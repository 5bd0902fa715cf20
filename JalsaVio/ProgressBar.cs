/*
 * Advances a splash bar by one step for each load-progress event of the main window. When that
 * window is shown, it fills the bar, unsubscribes from both events, makes the window opaque and
 * active, and closes.
 */
using System;
using System.Windows.Forms;

namespace JalsaVio
{
    /// <summary>
    /// The start-up splash: follows the main window's loading, then shows the main window, which
    /// is built invisible, and closes.
    /// </summary>
    public partial class ProgressBar : Form
    {
        private readonly JalsaVioForm m_MainForm;

        public ProgressBar(JalsaVioForm mainForm)
        {
            InitializeComponent();
            m_MainForm = mainForm;
            m_MainForm.LoadProgressIncremented += MainForm_LoadProgressIncremented;
            m_MainForm.Shown += MainForm_Shown;
        }

        private void MainForm_LoadProgressIncremented(object sender, EventArgs e)
        {
            // The cap keeps extra events from setting Value past Maximum, which would throw;
            // Refresh repaints at once instead of waiting for the next paint message.
            if (m_LoadProgressBar.Value < m_LoadProgressBar.Maximum)
            {
                m_LoadProgressBar.Value++;
            }
            Refresh();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            m_LoadProgressBar.Value = m_LoadProgressBar.Maximum;
            m_MainForm.LoadProgressIncremented -= MainForm_LoadProgressIncremented;
            m_MainForm.Shown -= MainForm_Shown;
            m_MainForm.Opacity = 1;
            m_MainForm.Activate();
            Close();
        }
    }
}
