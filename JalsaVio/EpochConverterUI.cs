/*
 * Collects an input .csv or .bin file, an output .csv path, an epoch period and an optional z-axis
 * temperature compensation value, checks them, and passes the work to one of two converters chosen
 * by the input extension. ActivateView resets every field each time the view is shown. The two
 * Browse handlers fill the path boxes and store the last used folders in application settings. The
 * field m_SaveCSVFileCanceled links the output Browse handler to the Convert handler: it decides
 * whether Convert must ask before replacing an existing output file.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace JalsaVio
{
    public partial class EpochConverterUI : UserControl
    {
        private string m_InputCsvFilePath;
        /// <summary>
        /// True means Convert must ask before replacing an existing output file itself. Only a .csv
        /// name picked in the save dialog sets it to false. Every failed check and every finished
        /// conversion sets it back to true, so the skipped prompt applies to one run at most.
        /// </summary>
        bool m_SaveCSVFileCanceled = true;

        /// <summary>
        /// Inclusive bounds for the compensation value, checked in ButtonEpochConvert_Click: -10
        /// passes, while 12.5 or -10.01 is rejected before any conversion starts.
        /// </summary>
        private float MIN_TEMP_COMP = -10;
        private float MAX_TEMP_COMP = 10;

        /// <summary>
        /// Kept as an invariant-culture string with a dot. ActivateView converts it for display, so
        /// under a culture that uses a comma as the decimal separator the box shows -0,0035.
        /// </summary>
        private string DEF_TEMP_COMP = "-0.0035";

        public EpochConverterUI()
        {
            // Fields keep their declared starting values, so m_SaveCSVFileCanceled is true until
            // the output dialog clears it.
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the view to a blank state each time it is opened: both paths empty, compensation
        /// unchecked, and the default value restored. This keeps values typed in an earlier visit
        /// from carrying into the next conversion.
        /// </summary>
        public void ActivateView()
        {
            using (new HourGlass())
            {
                // The status label is a static shared with the main form, so this also clears any
                // message left by another view.
                JalsaVioForm.m_StatusMessageLabelToolStrip.Text = null;
                this.m_TextEpochConverterInputcsvFile.Clear();
                this.m_TextEpochConverterOutputcsvFile.Clear();
                this.m_checkBoxTempComp.Checked = false;
                // Shown with the user's decimal separator, as the value is parsed with it.
                this.m_textBoxTempCompVal.Text = float.Parse(this.DEF_TEMP_COMP, System.Globalization.CultureInfo.InvariantCulture).ToString();
                // Setting Checked in code raises no Click event, so the handler that normally
                // keeps the box in step is not called. The text box must be disabled here
                // directly.
                this.m_textBoxTempCompVal.Enabled = this.m_checkBoxTempComp.Checked;
                /* Make the Epoch converter user interface visible on the screen */
                this.Show();
            }
        }

        /// <summary>
        /// Wired to the checkbox's Click event in the designer. For a CheckBox, Checked is already
        /// toggled when Click fires, by mouse or keyboard, so the value box is enabled exactly
        /// while compensation is ticked.
        /// </summary>
        private void m_checkBoxTempComp_CheckedChanged(object sender, EventArgs e)
        {
            this.m_textBoxTempCompVal.Enabled = this.m_checkBoxTempComp.Checked;
        }

        /// <summary>
        /// Handle Convert button click event
        /// </summary>
        private void ButtonEpochConvert_Click(object sender, EventArgs e)
        {
            // An exception anywhere below shows its message and exits the application. The finally
            // block still runs first.
            try
            {
                JalsaVioForm.m_StatusMessageLabelToolStrip.Text = "Epoch Converter in progress...";

                string inputfileName = null;
                string outputFolderPath = null;

                // Paths come from the text boxes, so a path typed by hand is accepted just like
                // one picked through Browse.
                inputfileName = this.m_TextEpochConverterInputcsvFile.Text;
                outputFolderPath = this.m_TextEpochConverterOutputcsvFile.Text;

                using (new HourGlass())
                {
                    eReturn res = eReturn.FAILURE;

                    // Checks run in order. The first one that fails warns the user, resets the
                    // overwrite flag and returns before any file is touched.
                    if (string.IsNullOrEmpty(inputfileName))
                    {
                        MessageBox.Show(this, "Please select .csv OR .bin input file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.m_SaveCSVFileCanceled = true;
                        return;
                    }

                    // Compared in lower case, so "DATA.BIN" counts as .bin. A name with no
                    // extension yields an empty string and is rejected.
                    string inputExt = Path.GetExtension(inputfileName).ToLower();
                    if (inputExt != ".bin" && inputExt != ".csv")
                    {
                        MessageBox.Show(this, "Please select .csv OR .bin input file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.m_SaveCSVFileCanceled = true;
                        return;
                    }

                    if (!File.Exists(inputfileName))
                    {
                        MessageBox.Show(this, "Selected input .csv OR .bin file does not exist", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.m_SaveCSVFileCanceled = true;
                        return;
                    }

                    if (string.IsNullOrEmpty(outputFolderPath))
                    {
                        MessageBox.Show(this, "Select a filename/path for the output .csv file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.m_SaveCSVFileCanceled = true;
                        return;
                    }
                    
                    // A relative output path is resolved under the data folder. For example,
                    // "run1.csv" becomes the data folder joined with "run1.csv".
                    if (!Path.IsPathRooted(outputFolderPath))
                    {
                        outputFolderPath = Path.Combine(Utility.Folders.GetDataFolder(), this.m_TextEpochConverterOutputcsvFile.Text);
                    }
                    
                    // A name without an extension gets .csv added, so "run1" becomes "run1.csv". A
                    // name such as "run1.txt" keeps its extension and fails the next check.
                    if (!Path.HasExtension(outputFolderPath))
                    {
                        outputFolderPath = Path.ChangeExtension(outputFolderPath, "csv");
                    }

                    if (Path.GetExtension(outputFolderPath).ToLower() != ".csv")
                    {
                        MessageBox.Show(this, "Please select .csv output file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.m_SaveCSVFileCanceled = true;
                        return;
                    }
                    
                    // Only the folder has to exist. The output file itself is written by the
                    // converter.
                    if (!Directory.Exists(Path.GetDirectoryName(outputFolderPath)))
                    {
                        MessageBox.Show(this, "Specified output folder does not exist. Please enter valid path", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.m_SaveCSVFileCanceled = true;
                        return;
                    }

                    // The combo box is a DropDownList, so its Text is either empty or one of the
                    // six listed numbers. This is why the Convert.ToInt32 call below needs no
                    // parse check.
                    if ("" == this.m_ComboBoxEpochPeriod.Text)
                    {
                        MessageBox.Show(this, "Please select epoch period", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.m_SaveCSVFileCanceled = true;
                        return;
                    }

                    // Stays 0 when compensation is unticked. Only the .bin converter receives it.
                    float tempCompVal = 0f;
                    if (this.m_checkBoxTempComp.Checked)
                    {
                        // TryParse uses the current culture, which matches how ActivateView shows
                        // the default value.
                        if (!float.TryParse(this.m_textBoxTempCompVal.Text, out tempCompVal) ||
                            tempCompVal < MIN_TEMP_COMP ||
                            tempCompVal > MAX_TEMP_COMP)
                        {
                            MessageBox.Show(this, "Please enter a valid temperature compensation value", "VelmeFen PC Software",  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.m_SaveCSVFileCanceled = true;
                            return;
                        }
                    }

                    DialogResult result = DialogResult.None;

                    // When the flag is true, Convert asks before overwriting an existing file.
                    // When it is false, the path was just chosen in the save dialog and no prompt
                    // is shown here. A missing file needs no prompt either way.
                    if (this.m_SaveCSVFileCanceled)
                    {
                        if (File.Exists(outputFolderPath))
                        {
                            result = MessageBox.Show(this, "File " + outputFolderPath + " already exists\nDo you want to replace it?", "VelmeFen PC Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        else
                        {
                            result = DialogResult.Yes;
                        }
                    }
                    else
                    {
                        result = DialogResult.Yes;
                    }

                    if (DialogResult.Yes == result)
                    {
                        int epochPeriod = System.Convert.ToInt32(this.m_ComboBoxEpochPeriod.Text);
                        // Only the .bin converter fills this count. The .csv path leaves it at 0,
                        // so that path always gets the plain success message.
                        uint nonMatchingRows = 0;
                        if (inputExt == ".bin")
                        {
                            DataConverter converter = new DataConverter();
                            res = converter.CompressBinToCSV(inputfileName, outputFolderPath, epochPeriod, tempCompVal, out nonMatchingRows);
                        }
                        else
                        {
                            EpochConverter converter = new EpochConverter();
                            res = converter.SampleCSVFile(inputfileName, outputFolderPath, epochPeriod);
                        }
                        // Reset whatever the result, so the next run asks again unless the output
                        // is browsed anew.
                        this.m_SaveCSVFileCanceled = true;
                        switch (res)
                        {
                            case eReturn.SUCCESS:
                                // A non-zero count selects the resource format with a placeholder.
                                // For example, 3 non-matching rows produce
                                // EpochConvertWithRecovered with 3 filled in.
                                string sMsg = (nonMatchingRows==0) ? Properties.Resources.EpochConvertSuccess 
                                                                  : String.Format(Properties.Resources.EpochConvertWithRecovered, nonMatchingRows);
                                MessageBox.Show(this, sMsg, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case eReturn.CORRUPTED_BIN_FILE:
                                MessageBox.Show(this, "Epoch conversion incomplete/failed. Input .csv/.bin file was incomplete or corrupt, the output file may also be incomplete", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case eReturn.INVALID_CSV_FILE:
                                MessageBox.Show(this, "Epoch conversion failed. Invalid .csv/.bin file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case eReturn.FILE_IO_EXCEPTION:
                                MessageBox.Show(this, "Epoch conversion failed. Error in opening .csv/.bin file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case eReturn.OUT_OF_MEMORY:
                                // The OUT_OF_MEMORY result is reported to the user as a disk-space
                                // message.
                                MessageBox.Show(this, "There is not enough space on the disk.", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            default:
                                MessageBox.Show(this, "Epoch conversion failed", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Application.Exit ends the whole program, not just this view.
                MessageBox.Show(this, ex.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            finally
            {
                // Every end, a check that stops the conversion early included, clears the
                // "in progress" message.
                JalsaVioForm.m_StatusMessageLabelToolStrip.Text = null;
            }
        }

        /// <summary>
        /// Handle inputcsvFile button click event.
        /// </summary>
        private void ButtonEpochConverterInputcsvFile_Click(object sender, EventArgs e)
        {
            try
            {
                string fileExtension = null;

                /* User selects .csv OR .bin input file */
                OpenFileDialog openFileDialog = new OpenFileDialog();

                openFileDialog.FileName = null;
                // BIN is listed first, so the dialog opens with the .bin filter selected.
                openFileDialog.Filter = "BIN|*.bin|CSV|*.csv";

                /* Launch FileOpen dialog box */
                string initialCSVPath = Properties.Settings.Default.EpochConverterInputCSVPath;
                // Starts in the folder saved from the last valid pick. Falls back to the data
                // folder when the setting is empty or the folder no longer exists.
                if (initialCSVPath == null || initialCSVPath == "" || !Directory.Exists(initialCSVPath))
                {
                    initialCSVPath = Utility.Folders.GetDataFolder();
                }
                openFileDialog.InitialDirectory = initialCSVPath;
                
                // The dialog result is not read. Because FileName was cleared beforehand, it stays
                // empty after Cancel, and the test below then leaves the text box unchanged.
                openFileDialog.ShowDialog();
                if (openFileDialog.FileName != "" && openFileDialog.FileName != null)
                {
                    this.m_TextEpochConverterInputcsvFile.Text = openFileDialog.FileName;
                    fileExtension = Path.GetExtension(this.m_TextEpochConverterInputcsvFile.Text).ToLower();

                    if ("" == this.m_TextEpochConverterInputcsvFile.Text)
                    {
                        MessageBox.Show(this, "Select a .bin file ", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // Only a .csv or .bin pick saves its folder, and Save writes the setting
                        // at once, so it survives a restart.
                        if (".csv" == fileExtension || ".bin" == fileExtension)
                        {
                            Properties.Settings.Default.EpochConverterInputCSVPath = Path.GetDirectoryName(this.m_TextEpochConverterInputcsvFile.Text);
                            Properties.Settings.Default.Save();
                            this.m_InputCsvFilePath = this.m_TextEpochConverterInputcsvFile.Text;
                            return;
                        }
                        else
                        {
                            // A name with another extension, for example one typed into the
                            // dialog, is cleared from the box so Convert cannot use it.
                            this.m_TextEpochConverterInputcsvFile.Text = null;
                            MessageBox.Show(this, "Enter valid file path", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Handle outputcsvFile button click event.
        /// </summary>
        private void ButtonEpochConverterOutputcsvFile_Click(object sender, EventArgs e)
        {
            try
            {
                string fileExtension = null;

                /* User selects .csv output file */
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                saveFileDialog.FileName = null;
                saveFileDialog.Filter = "CSV|*.csv";

                // Uses its own saved folder, separate from the input folder, with the same
                // fallback to the data folder.
                string initialCSVPath = Properties.Settings.Default.EpochConverterOutputCSVPath;
                if (initialCSVPath == null || initialCSVPath == "" || !Directory.Exists(initialCSVPath))
                {
                    initialCSVPath = Utility.Folders.GetDataFolder();
                }
                saveFileDialog.InitialDirectory = initialCSVPath;

                // FileName was cleared before the dialog opened, so it is empty after Cancel and
                // the block below is skipped.
                DialogResult result = saveFileDialog.ShowDialog();
                if (saveFileDialog.FileName != "" && saveFileDialog.FileName != null)
                {
                    this.m_TextEpochConverterOutputcsvFile.Text = saveFileDialog.FileName;
                    fileExtension = Path.GetExtension(this.m_TextEpochConverterOutputcsvFile.Text).ToLower();
                    
                    if ("" == this.m_TextEpochConverterOutputcsvFile.Text)
                    {
                        MessageBox.Show(this, "Select a .bin file ", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (".csv" == fileExtension)
                        {
                            this.m_InputCsvFilePath = this.m_TextEpochConverterOutputcsvFile.Text;
                            // A .csv name chosen here clears the flag, so the next Convert does
                            // not ask about replacing the file again. The save dialog asks about
                            // an existing file by default.
                            this.m_SaveCSVFileCanceled = false;
                            Properties.Settings.Default.EpochConverterOutputCSVPath = Path.GetDirectoryName(this.m_TextEpochConverterOutputcsvFile.Text);
                            Properties.Settings.Default.Save();
                        }
                        else
                        {
                            // Any other extension is cleared and the flag is left as it was, so
                            // Convert will still prompt about overwriting.
                            this.m_TextEpochConverterOutputcsvFile.Clear();
                            MessageBox.Show(this, "Enter valid file path", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    /* User selects Cancel in the Save File Dialog Box */
                    if (DialogResult.Cancel == result)
                    {
                        this.m_SaveCSVFileCanceled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

    }
}
