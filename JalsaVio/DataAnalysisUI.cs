/*
 * Lets the user open a .bin or CSV recording, plot it, pick a range of points to plot as a subset,
 * and then save that subset or export the recording's samples in its time range. Opening a file
 * sets m_FilePath and, only if loading and plotting succeed, m_Viewer; every later handler works
 * through that Viewer. The expected order is open, then select, then save or export: AskCsvPath
 * refuses until a Viewer exists and the subset chart has series. Report turns each eReturn from
 * the Viewer into a status-line text or an error message box.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace JalsaVio
{
    /// <summary>
    /// The Data Analysis page: plots a .bin or raw CSV recording through Viewer, plots a selected
    /// portion of it, and saves the portion or exports its time range to a CSV file.
    /// </summary>
    public partial class DataAnalysisUI : UserControl
    {
        /// <summary>
        /// The line of the first record in the CSV files this program writes, after 100 lines
        /// of header.
        /// </summary>
        private const int CSV_FIRST_RECORD_LINE = 101;

        /// <summary>
        /// Null until a file loads and plots successfully, and set back to null when a load fails,
        /// so the other handlers treat the control as having no file.
        /// </summary>
        private Viewer m_Viewer;
        /// <summary>
        /// Set as soon as the dialog returns OK, even if loading then fails; IsBin reads it again
        /// at export time.
        /// </summary>
        private string m_FilePath;

        public DataAnalysisUI()
        {
            InitializeComponent();
        }

        public void ActivateView()
        {
            Show();
        }

        private void m_OpenButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Bin Files (*.bin)|*.bin|CSV Files (*.csv)|*.csv" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                m_FilePath = dialog.FileName;
            }
            // The check box states are copied only here, so changing them later has no effect
            // until a file is opened again.
            m_Viewer = new Viewer
            {
                AccXChecked = m_AccXCheckBox.Checked,
                AccYChecked = m_AccYCheckBox.Checked,
                AccZChecked = m_AccZCheckBox.Checked,
                LightMeterChecked = m_LightMeterCheckBox.Checked,
                ButtonStatusChecked = m_ButtonStatusCheckBox.Checked,
                TempChecked = m_TempCheckBox.Checked,
            };
            // The old subset is cleared so that AskCsvPath refuses to save or export until a
            // selection is plotted from the new file.
            m_SubsetChart.Series.Clear();
            m_RangeLabel.Text = "";
            eReturn result;
            // The wait cursor covers both loading and plotting, and is disposed when the block
            // ends.
            using (new HourGlass())
            {
                // The extension picks the loader, and plotting runs only if loading succeeded.
                result = IsBin ? m_Viewer.GetDataFromBINFile(m_FilePath) : m_Viewer.GetDataFromCSVFile(m_FilePath, CSV_FIRST_RECORD_LINE);
                if (result == eReturn.SUCCESS)
                {
                    result = m_Viewer.PlotDataAnalysisGraph(m_AnalysisChart);
                }
            }
            // On failure the chart is cleared too, so no plot of an earlier file stays on screen.
            if (!Report(result, "File loaded"))
            {
                m_Viewer = null;
                m_AnalysisChart.Series.Clear();
                return;
            }
            m_FileLabel.Text = m_FilePath;
            // The default selection is the whole recording, from point 1 to the last point.
            m_FromUpDown.Value = 1;
            // Assigning a Value above Maximum would throw, so the count is clamped: 2,500,000
            // points give To = 1,000,000.
            m_ToUpDown.Value = Math.Min(m_ToUpDown.Maximum, m_Viewer.DateList.Count);
        }

        private bool IsBin
        {
            // Case-insensitive, so ".BIN" counts; any other extension is handled as CSV.
            get { return string.Compare(Path.GetExtension(m_FilePath), ".bin", true) == 0; }
        }

        /// <summary>
        /// Points From to To of the plot, counted from 1, make the subset.
        /// </summary>
        private void m_SelectButton_Click(object sender, EventArgs e)
        {
            // Before a file is open, the button does nothing.
            if (m_Viewer == null)
            {
                return;
            }
            string range = "";
            double from = (double)m_FromUpDown.Value, to = (double)m_ToUpDown.Value;
            // Each step runs only if the one before returned SUCCESS, so the first failure is the
            // one reported.
            eReturn result = m_Viewer.GetStartAndEndDateFromGraph(m_AnalysisChart, from, to, ref range);
            if (result == eReturn.SUCCESS)
            {
                result = m_Viewer.GetDataForSelectedPortion(m_AnalysisChart, from, to);
            }
            if (result == eReturn.SUCCESS)
            {
                result = m_Viewer.PlotDataSubsetGraph(m_SubsetChart);
            }
            if (Report(result, "Selection plotted"))
            {
                // The range text uses '#' between its start and end dates; it is shown only when
                // every step succeeded.
                m_RangeLabel.Text = range.Replace("#", "  to  ");
            }
        }

        private void m_SaveSubsetButton_Click(object sender, EventArgs e)
        {
            string path = AskCsvPath();
            if (path != null)
            {
                // AskCsvPath has already checked that m_Viewer is not null.
                Report(m_Viewer.SaveDataSubset(m_SubsetChart, path), "Subset saved to " + path);
            }
        }

        /// <summary>
        /// The recording's samples within the subset's time range, to CSV.
        /// </summary>
        private void m_ExportButton_Click(object sender, EventArgs e)
        {
            string path = AskCsvPath();
            if (path == null)
            {
                return;
            }
            eReturn result;
            // Only the .bin export sets this, so CSV exports never add the recovered-pages note.
            uint recovered = 0;
            using (new HourGlass())
            {
                // Both branches read the recording at m_FilePath rather than the plotted subset.
                result = IsBin ? m_Viewer.ConvertBinToCSVinRange(m_FilePath, path, out recovered) : m_Viewer.SaveCSVDataSubsetInfo(m_FilePath, path);
            }
            Report(result, "Range exported to " + path + (recovered > 0 ? " (" + recovered + " pages recovered)" : ""));
        }

        /// <summary>
        /// Null until a subset is plotted, or when the dialog is cancelled.
        /// </summary>
        private string AskCsvPath()
        {
            // Both checks are needed: a Viewer can exist before any selection has been plotted.
            if (m_Viewer == null || m_SubsetChart.Series.Count == 0)
            {
                MessageBox.Show(this, "Please open a file and plot a selection first", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            using (var dialog = new SaveFileDialog { Filter = "CSV Files (*.csv)|*.csv", DefaultExt = ".csv" })
            {
                // A cancelled dialog gives null, which both callers treat as "do nothing".
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Shows the outcome: the success text in the status line, or the reason in a message.
        /// </summary>
        private bool Report(eReturn result, string success)
        {
            string message;
            // Only SUCCESS returns true; codes with no case of their own fall to the generic
            // message.
            switch (result)
            {
                case eReturn.SUCCESS:
                    m_StatusLabel.Text = success;
                    return true;
                case eReturn.INVALID_CSV_FILE:
                    message = "The file is not a recording that can be analysed";
                    break;
                case eReturn.CSV_FORMAT_NOT_SUPPORTED:
                    message = "The CSV file's format is not supported - only raw data CSV files can be analysed";
                    break;
                case eReturn.CORRUPTED_BIN_FILE:
                case eReturn.CORRUPTED_CSV_FILE:
                    message = "The file is incomplete or corrupt";
                    break;
                case eReturn.FILE_IN_USE:
                case eReturn.FILE_IO_EXCEPTION:
                case eReturn.FILE_DOESNOT_EXIST:
                    message = "The file could not be opened";
                    break;
                case eReturn.NODATAPOINTFOUND:
                    message = "No data points were found in the selection";
                    break;
                case eReturn.OUT_OF_MEMORY:
                    message = "There is not enough memory or disk space";
                    break;
                default:
                    message = "The operation failed";
                    break;
            }
            // A failure replaces any earlier success text in the status line and also shows a
            // message box.
            m_StatusLabel.Text = message;
            MessageBox.Show(this, message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
