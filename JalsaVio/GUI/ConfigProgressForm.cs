/*
 * Collects configuration progress events from the connection manager into a locked queue. A 200 ms
 * timer on the UI thread drains the queue into one list row per device ID and a bar counting
 * finished devices. The form closes itself once the finished count reaches the device count, and
 * on closing it stops the timer and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalsaVio.GUI
{
    /// <summary>
    /// Shows each device's step as it is erased and configured, and closes once every device has
    /// completed or failed.
    /// </summary>
    public partial class ConfigProgressForm : Form
    {
        private readonly int m_DeviceCount;
        private readonly List<ConfigProgressEventArgs> m_Received = new List<ConfigProgressEventArgs>();
        private readonly Dictionary<string, int> m_Rows = new Dictionary<string, int>();
        private int m_Finished;

        public ConfigProgressForm(int deviceCount)
        {
            InitializeComponent();
            m_DeviceCount = deviceCount;
            // The maximum is at least 1 so the bar has a range when no devices are given; with
            // zero devices the first tick closes the form.
            m_ProgressBar.Maximum = Math.Max(1, deviceCount);
            ConnectionManager.ConnectionManagerInstance.ConfigProgress += OnConfigProgress;
        }

        /// <summary>
        /// Raised on the configuring thread, possibly before the dialog shows; the timer takes the
        /// updates on the UI thread.
        /// </summary>
        private void OnConfigProgress(object sender, ConfigProgressEventArgs e)
        {
            lock (m_Received)
            {
                m_Received.Add(e);
            }
        }

        private void m_UpdateTimer_Tick(object sender, EventArgs e)
        {
            ConfigProgressEventArgs[] received;
            lock (m_Received)
            {
                // Copying and clearing under the lock keeps the lock brief, and the rows are then
                // updated outside it.
                received = m_Received.ToArray();
                m_Received.Clear();
            }
            foreach (ConfigProgressEventArgs progress in received)
            {
                int row;
                if (!m_Rows.TryGetValue(progress.DeviceID, out row))
                {
                    row = m_DeviceListBox.Items.Add("");
                    m_Rows[progress.DeviceID] = row;
                }
                m_DeviceListBox.Items[row] = progress.DeviceID + ": " + progress.Operation;
                if (progress.Operation == ConfigOperation.Completed || progress.Operation == ConfigOperation.Failed)
                {
                    // Capped because a ProgressBar throws when Value exceeds Maximum, which a
                    // further Completed or Failed report would otherwise cause.
                    m_ProgressBar.Value = Math.Min(m_ProgressBar.Maximum, ++m_Finished);
                }
            }
            if (m_Finished >= m_DeviceCount)
            {
                Close();
            }
        }

        private void ConfigProgressForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_UpdateTimer.Stop();
            // Unsubscribing stops the long-lived manager from holding and calling into the closed
            // form.
            ConnectionManager.ConnectionManagerInstance.ConfigProgress -= OnConfigProgress;
        }
    }
}
