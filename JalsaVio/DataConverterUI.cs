/*
 * Hosts an epoch converter panel and a CSV converter panel in the same area and switches between
 * them with two buttons. The button of the panel on show gets the bright blue colour and the other
 * gets the dark one. ActivateView prepares both panels, clears the main form's status text and
 * always opens on the epoch panel.
 */
using System;
using System.Windows.Forms;


using System.Drawing;

namespace JalsaVio
{
    public partial class DataConverterUI : UserControl
    {

        public DataConverterUI()
        {
            InitializeComponent();
            loadDataConverterUI();
        }



        public void loadDataConverterUI()
        { 
        }

        /// <summary>
        /// Show the Data converter view
        /// </summary>
        public void ActivateView(string selectedDevice)
        {
            // The HourGlass object is held for the whole activation and disposed when the block
            // ends, including when a step throws.
            using (new HourGlass())
            {
                epochConverrterUI.ActivateView();
                // Only the CSV panel is given the selected device.
                csvConverterUI.ActivateView(selectedDevice);
                JalsaVioForm.m_StatusMessageLabelToolStrip.Text = null;
                // Calling the handler directly, with null event data, makes the epoch panel the
                // one on show after every activation.
                EpochConverterButton_Click(m_EpochConverterButton, null);

                //Put Form into view
                this.Show();
            }
        }

        /// <summary>
        /// Button event handler.
        /// CSV convert button clicked - Show the CSV converter view
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        public void CSVConvertorButton_Click(object sender, EventArgs e)
        {
            m_CSVConvertorButton.BackColor = CUSTOM_BRIGHT_COLOUR;
            m_CSVConvertorButton.ForeColor = Color.White;

            m_EpochConverterButton.BackColor = CUSTOM_DARK_COLOUR;
            m_EpochConverterButton.ForeColor = Color.White;

            // The two panels overlap in the layout, so the other panel must be hidden for the
            // chosen one to be seen.
            epochConverrterUI.Hide();
            csvConverterUI.Show();
        }

        private void EpochConverterButton_Click(object sender, EventArgs e)
        {
            // The highlighted button marks the panel now on show.
            m_EpochConverterButton.BackColor = CUSTOM_BRIGHT_COLOUR;
            m_CSVConvertorButton.BackColor = CUSTOM_DARK_COLOUR;

            epochConverrterUI.Show();
            csvConverterUI.Hide();
        }
    }

}
