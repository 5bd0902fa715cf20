/*
 * Provides a control for turning recorded .bin files into one .csv file, either one file on its
 * own or up to five files combined. The user fills the path boxes, typing or using the Browse
 * buttons, which remember the last folder per box in the application settings. Start Convert calls
 * ValidateFilePaths, which normalises the typed paths, checks their extension and existence, and
 * fills m_BinFilePathArray. It then resolves and checks the output path, asks before overwriting,
 * and hands the list to a DataConverter, picking the single-file or multi-file call. Two fields
 * carry state between the handlers: m_BinFilePathArray and m_SaveFileCancled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JalsaVio
{
    public partial class CSVConverterUI : UserControl
    {
        /// <summary>
        /// Holds the validated input paths in box order, from box 1 to box 5, with each path at
        /// most once. ValidateFilePaths fills it and StartConvertButton_Click reads it. Most
        /// outcomes clear it, so each conversion starts from a new validation.
        /// </summary>
        private List<string> m_BinFilePathArray = new List<string>();
        /// <summary>
        /// Stored by ActivateView each time the view is shown.
        /// </summary>
        public string SelectedDevice { get; set; }
        /// <summary>
        /// False only while the output box holds a .csv path picked in the save dialog.
        /// StartConvertButton_Click then skips its own overwrite question for that exact path. It
        /// starts true, and nearly every outcome of a conversion attempt sets it back to true.
        /// </summary>
        private bool m_SaveFileCancled = true;
    
        public CSVConverterUI()
        {
            // Must come before loadDataConverterUI, because the designer code creates the boxes
            // and buttons that it hides.
            InitializeComponent();
            loadDataConverterUI();
        }

        /// <summary>
        /// Resets the control to an empty form each time it is brought up for a device: the status
        /// text, the combine option and all six path boxes are cleared before it is shown.
        /// </summary>
        public void ActivateView(string selectedDevice)
        {
            // The using block disposes the HourGlass object when the block ends, even if a step
            // inside throws.
            using (new HourGlass())
            {
                // The status label is reached through the form's type name, so this clears the one
                // label shared with the rest of the program.
                JalsaVioForm.m_StatusMessageLabelToolStrip.Text = null;
                // The designer wires the toggle handler to Click, not CheckedChanged. Setting
                // CheckState from code therefore does not run it, and the visibility of boxes 2 to
                // 5 is left as it was.
                CheckBoxCombinebinFiles.CheckState = CheckState.Unchecked;
                m_TextDataConverterInputPath1.Clear();
                m_TextDataConverterInputPath2.Clear();
                m_TextDataConverterInputPath3.Clear();
                m_TextDataConverterInputPath4.Clear();
                m_TextDataConverterInputPath5.Clear();
                m_TextDataConverterOutputcsvPath.Clear();
                SelectedDevice = selectedDevice;
                // Show is called last, so the control appears only after all fields are reset.
                Show();
            }
        }

        /// <summary>
        /// Runs on Click, after the check box has already toggled, so CheckState here is the new
        /// state. Checking it shows boxes 2 to 5 with their Browse buttons and empties them.
        /// Unchecking only hides them.
        /// </summary>
        private void CheckBoxCombinebinFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (CheckBoxCombinebinFiles.CheckState == CheckState.Checked)
                {
                    m_TextDataConverterInputPath2.Visible = true;
                    // Every time combining is switched on, the extra boxes start empty, so paths
                    // from an earlier round never carry over.
                    m_TextDataConverterInputPath2.Clear();
                    DataConverterBrowseButton2.Visible = true;
                    m_TextDataConverterInputPath3.Visible = true;
                    m_TextDataConverterInputPath3.Clear();
                    DataConverterBrowseButton3.Visible = true;
                    m_TextDataConverterInputPath4.Visible = true;
                    m_TextDataConverterInputPath4.Clear();
                    DataConverterBrowseButton4.Visible = true;
                    m_TextDataConverterInputPath5.Visible = true;
                    m_TextDataConverterInputPath5.Clear();
                    DataConverterBrowseButton5.Visible = true;
                }
                else
                {
                    // The text in the hidden boxes stays, but ValidateFilePaths reads boxes 2 to 5
                    // only while the option is checked, so hidden paths are never used.
                    m_TextDataConverterInputPath2.Visible = false;
                    DataConverterBrowseButton2.Visible = false;
                    m_TextDataConverterInputPath3.Visible = false;
                    DataConverterBrowseButton3.Visible = false;
                    m_TextDataConverterInputPath4.Visible = false;
                    DataConverterBrowseButton4.Visible = false;
                    m_TextDataConverterInputPath5.Visible = false;
                    DataConverterBrowseButton5.Visible = false;
                }
            }
            catch (Exception exc)
            {
                // Any error in this handler is shown and then ends the whole application; the
                // other handlers in this class follow the same rule.
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Builds m_BinFilePathArray from box 1 and, when combining, from boxes 2 to 5. It returns
        /// SUCCESS or FAILURE and shows its own warnings. Empty boxes are skipped, and an
        /// extensionless path gets ".bin", written back into the box. A wrong extension stops at
        /// once. Missing files are gathered and reported together at the end. If box 1 is empty and
        /// combining is off, the list stays empty and SUCCESS is returned; the caller then reports
        /// that no file is selected.
        /// </summary>
        private eReturn ValidateFilePaths()
        {
            eReturn eRetval = eReturn.SUCCESS;

            // Starts from an empty list, so entries from an earlier click cannot reach this
            // conversion.
            m_BinFilePathArray.Clear();

            // Collects every path that passed the extension check but names no existing file, so
            // one message can list them all.
            List<string> FilesNotExistingList = new List<string>();

            //To Validate the file path 1
            if (!string.IsNullOrEmpty(m_TextDataConverterInputPath1.Text))
            {
                // Box 1 uses Path helpers to add the extension: "C:\data\run" becomes
                // "C:\data\run.bin" in the box itself.
                if (!Path.HasExtension(m_TextDataConverterInputPath1.Text))
                {
                    m_TextDataConverterInputPath1.Text = Path.ChangeExtension(m_TextDataConverterInputPath1.Text, "bin");
                }

                // The case-insensitive match on ".bin" accepts "RUN.BIN" as well as "run.bin".
                if (Path.GetExtension(m_TextDataConverterInputPath1.Text).ToLower() == ".bin")
                {
                    // The list is empty at this point, so this check always passes for box 1; it
                    // matters for the later boxes.
                    if (!m_BinFilePathArray.Contains(m_TextDataConverterInputPath1.Text))
                    {
                        // A path that does not exist is not added but noted, and checking goes on,
                        // so all missing files are reported together.
                        if (File.Exists(m_TextDataConverterInputPath1.Text))
                        {
                            m_BinFilePathArray.Add(m_TextDataConverterInputPath1.Text);
                            eRetval = eReturn.SUCCESS;
                        }
                        else
                        {
                            FilesNotExistingList.Add(m_TextDataConverterInputPath1.Text);
                        }
                    }
                }
                else
                {
                    // A wrong extension ends validation at once, with an emptied list, so none of
                    // the later boxes are checked.
                    MessageBox.Show(this, "Select a .bin file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    eRetval = eReturn.FAILURE;
                    m_BinFilePathArray.Clear();
                    return eRetval;
                }
            }
            else
            {
                // An empty box 1 is not an error here. When combining, the extra boxes may supply
                // every file.
                eRetval = eReturn.SUCCESS;
            }

            //To validate the other file paths
            if (CheckBoxCombinebinFiles.Checked)
            {
                //To validate the file path 2
                if (m_TextDataConverterInputPath2.Text != null && m_TextDataConverterInputPath2.Text != "")
                {
                    // Boxes 2 to 5 split on every dot, not only the extension. "C:\data\run" gives
                    // one part and gets ".bin" added. In "C:\v1.2\run" the dot in the folder name
                    // gives more than one part, so nothing is added, and the last part "2\run"
                    // fails the "bin" test below.
                    string[] SplitFilePath2 = m_TextDataConverterInputPath2.Text.Split('.');
                    if (SplitFilePath2.Length == 1)
                    {
                        m_TextDataConverterInputPath2.Text = m_TextDataConverterInputPath2.Text + ".bin";
                        SplitFilePath2 = m_TextDataConverterInputPath2.Text.Split('.');
                    }
                    // The last dot-separated part must be "bin" in any case, so "x.Bin" passes.
                    if (string.Compare(SplitFilePath2[SplitFilePath2.Length - 1], "bin", true) == 0)
                    {
                        // The comparison is exact and case-sensitive. A path already given in an
                        // earlier box is skipped without a message, so naming the same file twice
                        // converts it once.
                        if (!m_BinFilePathArray.Contains(m_TextDataConverterInputPath2.Text))
                        {
                            if (File.Exists(m_TextDataConverterInputPath2.Text))
                            {
                                m_BinFilePathArray.Add(m_TextDataConverterInputPath2.Text);
                                eRetval = eReturn.SUCCESS;
                            }
                            else
                            {
                                FilesNotExistingList.Add(m_TextDataConverterInputPath2.Text);
                            }
                        }
                    }
                    else
                    {
                        // Same early exit as for box 1: one warning, an emptied list, and the
                        // boxes after this one are not checked.
                        MessageBox.Show(this, "Select a .bin file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        eRetval = eReturn.FAILURE;
                        m_BinFilePathArray.Clear();
                        return eRetval;
                    }
                }
                else
                {
                    eRetval = eReturn.SUCCESS;
                }

                //To validate the file path 3
                if (m_TextDataConverterInputPath3.Text != null && m_TextDataConverterInputPath3.Text != "")
                {
                    // Box 3 repeats the box 2 steps against its own text box.
                    string[] SplitFilePath3 = m_TextDataConverterInputPath3.Text.Split('.');
                    if (SplitFilePath3.Length == 1)
                    {
                        m_TextDataConverterInputPath3.Text = m_TextDataConverterInputPath3.Text + ".bin";
                        SplitFilePath3 = m_TextDataConverterInputPath3.Text.Split('.');
                    }

                    if (string.Compare(SplitFilePath3[SplitFilePath3.Length - 1], "bin", true) == 0)
                    {
                        if (!m_BinFilePathArray.Contains(m_TextDataConverterInputPath3.Text))
                        {
                            if (File.Exists(m_TextDataConverterInputPath3.Text))
                            {
                                m_BinFilePathArray.Add(m_TextDataConverterInputPath3.Text);
                                eRetval = eReturn.SUCCESS;
                            }
                            else
                            {
                                FilesNotExistingList.Add(m_TextDataConverterInputPath3.Text);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Select a .bin file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        eRetval = eReturn.FAILURE;
                        m_BinFilePathArray.Clear();
                        return eRetval;
                    }
                }
                else
                {
                    eRetval = eReturn.SUCCESS;
                }

                //To validate the file path 4
                if (m_TextDataConverterInputPath4.Text != null && m_TextDataConverterInputPath4.Text != "")
                {
                    // Box 4 repeats the box 2 steps against its own text box.
                    string[] SplitFilePath4 = m_TextDataConverterInputPath4.Text.Split('.');
                    if (SplitFilePath4.Length == 1)
                    {
                        m_TextDataConverterInputPath4.Text = m_TextDataConverterInputPath4.Text + ".bin";
                        SplitFilePath4 = m_TextDataConverterInputPath4.Text.Split('.');
                    }
                    if (string.Compare(SplitFilePath4[SplitFilePath4.Length - 1], "bin", true) == 0)
                    {
                        if (!m_BinFilePathArray.Contains(m_TextDataConverterInputPath4.Text))
                        {
                            if (File.Exists(m_TextDataConverterInputPath4.Text))
                            {
                                m_BinFilePathArray.Add(m_TextDataConverterInputPath4.Text);
                                eRetval = eReturn.SUCCESS;
                            }
                            else
                            {
                                FilesNotExistingList.Add(m_TextDataConverterInputPath4.Text);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Select a .bin file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        eRetval = eReturn.FAILURE;
                        m_BinFilePathArray.Clear();
                        return eRetval;
                    }
                }
                else
                {
                    eRetval = eReturn.SUCCESS;
                }

                //To validate the file path 5
                if (m_TextDataConverterInputPath5.Text != null && m_TextDataConverterInputPath5.Text != "")
                {
                    // Box 5 repeats the box 2 steps; only its warning text differs.
                    string[] SplitFilePath5 = m_TextDataConverterInputPath5.Text.Split('.');
                    if (SplitFilePath5.Length == 1)
                    {
                        m_TextDataConverterInputPath5.Text = m_TextDataConverterInputPath5.Text + ".bin";
                        SplitFilePath5 = m_TextDataConverterInputPath5.Text.Split('.');
                    }
                    if (string.Compare(SplitFilePath5[SplitFilePath5.Length - 1], "bin", true) == 0)
                    {
                        if (!m_BinFilePathArray.Contains(m_TextDataConverterInputPath5.Text))
                        {
                            if (File.Exists(m_TextDataConverterInputPath5.Text))
                            {
                                m_BinFilePathArray.Add(m_TextDataConverterInputPath5.Text);
                                eRetval = eReturn.SUCCESS;
                            }
                            else
                            {
                                FilesNotExistingList.Add(m_TextDataConverterInputPath5.Text);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Please select a .bin file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        eRetval = eReturn.FAILURE;
                        m_BinFilePathArray.Clear();
                        return eRetval;
                    }
                }
                else
                {
                    eRetval = eReturn.SUCCESS;
                }
            }

            // Every FAILURE above returns early, so eRetval is SUCCESS whenever this is reached,
            // and the result depends only on whether any file was missing.
            if ((FilesNotExistingList.Count == 0) && (eRetval == eReturn.SUCCESS))
            {
                eRetval = eReturn.SUCCESS;
            }
            else
            {
                // Builds a numbered list of missing files. Two missing paths give "1. C:\a.bin\n2.
                // C:\b.bin\n".
                string strFileNotExisting = null;
                for (int fileCount = 0; fileCount < FilesNotExistingList.Count; fileCount++)
                {
                    strFileNotExisting = strFileNotExisting + (fileCount + 1).ToString() + ". ";
                    strFileNotExisting += FilesNotExistingList[fileCount];
                    strFileNotExisting += "\n";
                }

                MessageBox.Show(this, "Following files do not exist\n" + strFileNotExisting, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // If any file is missing, the whole list is dropped, so no conversion runs on the
                // files that do exist.
                m_BinFilePathArray.Clear();
                eRetval = eReturn.FAILURE;
            }

            return eRetval;
        }

        /// <summary>
        /// Lets the user pick the first input file. The dialog opens in the folder last used for
        /// this box, and a .bin pick is written to box 1 and its folder saved.
        /// </summary>
        private void DataConvertorBrowseButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // A new dialog is made for each click and disposed at the end of the try block.
                OpenFileDialog browseFiles = new OpenFileDialog();
                // FileName is emptied first, so a cancelled dialog leaves an empty name instead of
                // an earlier pick.
                browseFiles.FileName = null;
                string defaultPath = Properties.Settings.Default.DataConvertorInputBINPath1;
                // An unset or deleted remembered folder falls back to the program's data folder.
                if ((defaultPath == null) || (defaultPath == "") || (!Directory.Exists(defaultPath)))
                {
                    defaultPath = JalsaVio.Utility.Folders.GetDataFolder();
                }
                browseFiles.InitialDirectory = defaultPath;
                browseFiles.Filter = @"BIN|*.bin";

                // The dialog result is not read. Cancel leaves FileName empty, GetExtension
                // returns an empty string, and the check below then skips the update.
                browseFiles.ShowDialog();

                if (Path.GetExtension(browseFiles.FileName).ToLower() == ".bin")
                {
                    m_TextDataConverterInputPath1.Text = browseFiles.FileName;
                    // Only the folder is remembered, not the file, and Save writes the setting at
                    // once so it survives a restart.
                    Properties.Settings.Default.DataConvertorInputBINPath1 = Path.GetDirectoryName(browseFiles.FileName);
                    Properties.Settings.Default.Save();
                }
                // Dispose is skipped if an earlier line throws, because the catch block ends the
                // application.
                browseFiles.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Same steps as the first Browse handler, but for box 2, and it remembers its folder in
        /// its own setting.
        /// </summary>
        private void DataConverterBrowseButton2_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog browseFiles = new OpenFileDialog();
                browseFiles.FileName = null;
                string defaultPath = Properties.Settings.Default.DataConvertorInputBINPath2;
                if ((defaultPath == null) || (defaultPath == "") || (!Directory.Exists(defaultPath)))
                {
                    defaultPath = JalsaVio.Utility.Folders.GetDataFolder();
                }
                browseFiles.InitialDirectory = defaultPath;
                browseFiles.Filter = @"BIN|*.bin";

                browseFiles.ShowDialog();

                if (Path.GetExtension(browseFiles.FileName).ToLower() == ".bin")
                {
                    m_TextDataConverterInputPath2.Text = browseFiles.FileName;
                    Properties.Settings.Default.DataConvertorInputBINPath2 = Path.GetDirectoryName(browseFiles.FileName);
                    Properties.Settings.Default.Save();
                }
                browseFiles.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Same steps as the first Browse handler, for box 3, with its own remembered folder.
        /// </summary>
        private void DataConverterBrowseButton3_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog browseFiles = new OpenFileDialog();
                browseFiles.FileName = null;
                string defaultPath = Properties.Settings.Default.DataConvertorInputBINPath3;
                if ((defaultPath == null) || (defaultPath == "") || (!Directory.Exists(defaultPath)))
                {
                    defaultPath = JalsaVio.Utility.Folders.GetDataFolder();
                }
                browseFiles.InitialDirectory = defaultPath;
                browseFiles.Filter = @"BIN|*.bin";

                browseFiles.ShowDialog();

                if (Path.GetExtension(browseFiles.FileName).ToLower() == ".bin")
                {
                    m_TextDataConverterInputPath3.Text = browseFiles.FileName;
                    Properties.Settings.Default.DataConvertorInputBINPath3 = Path.GetDirectoryName(browseFiles.FileName);
                    Properties.Settings.Default.Save();
                }
                browseFiles.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Same steps as the first Browse handler, for box 4, with its own remembered folder.
        /// </summary>
        private void DataConverterBrowseButton4_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog browseFiles = new OpenFileDialog();
                browseFiles.FileName = null;
                string defaultPath = Properties.Settings.Default.DataConvertorInputBINPath4;
                if ((defaultPath == null) || (defaultPath == "") || (!Directory.Exists(defaultPath)))
                {
                    defaultPath = JalsaVio.Utility.Folders.GetDataFolder();
                }
                browseFiles.InitialDirectory = defaultPath;
                browseFiles.Filter = @"BIN|*.bin";

                browseFiles.ShowDialog();

                if (Path.GetExtension(browseFiles.FileName).ToLower() == ".bin")
                {
                    m_TextDataConverterInputPath4.Text = browseFiles.FileName;
                    Properties.Settings.Default.DataConvertorInputBINPath4 = Path.GetDirectoryName(browseFiles.FileName);
                    Properties.Settings.Default.Save();
                }
                browseFiles.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Same steps as the first Browse handler, for box 5, with its own remembered folder.
        /// </summary>
        private void DataConverterBrowseButton5_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog browseFiles = new OpenFileDialog();
                browseFiles.FileName = null;
                string defaultPath = Properties.Settings.Default.DataConvertorInputBINPath5;
                if ((defaultPath == null) || (defaultPath == "") || (!Directory.Exists(defaultPath)))
                {
                    defaultPath = JalsaVio.Utility.Folders.GetDataFolder();
                }
                browseFiles.InitialDirectory = defaultPath;
                browseFiles.Filter = @"BIN|*.bin";

                browseFiles.ShowDialog();

                if (Path.GetExtension(browseFiles.FileName).ToLower() == ".bin")
                {
                    m_TextDataConverterInputPath5.Text = browseFiles.FileName;
                    Properties.Settings.Default.DataConvertorInputBINPath5 = Path.GetDirectoryName(browseFiles.FileName);
                    Properties.Settings.Default.Save();
                }
                browseFiles.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Lets the user pick the output .csv path with the designer's save dialog. The same dialog
        /// object is kept between clicks, and StartConvertButton_Click later compares its FileName
        /// with the path it is about to write.
        /// </summary>
        private void DataConverterCSVBrowseButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name means a cancelled dialog gives an empty FileName, and the
                // output box keeps whatever was typed.
                saveCSVFile.FileName = null;
                string defaultPath = Properties.Settings.Default.DataConverterOutputCSVPath;
                if ((defaultPath == null) || (defaultPath == "") || (!Directory.Exists(defaultPath)))
                {
                    defaultPath = JalsaVio.Utility.Folders.GetDataFolder();
                }
                saveCSVFile.InitialDirectory = defaultPath;
                saveCSVFile.Filter = @"CSV|*.csv";

                // Unlike the input Browse handlers, the result is kept, because Cancel must reset
                // m_SaveFileCancled.
                DialogResult result = saveCSVFile.ShowDialog();

                // The .csv filter means a saved pick normally ends in ".csv"; only then are the
                // box, the flag and the remembered folder updated.
                if (Path.GetExtension(saveCSVFile.FileName).ToLower() == ".csv")
                {
                    m_TextDataConverterOutputcsvPath.Text = saveCSVFile.FileName;
                    // Marks the box text as chosen through the dialog, so the overwrite question
                    // is not asked again for this exact path.
                    m_SaveFileCancled = false;
                    Properties.Settings.Default.DataConverterOutputCSVPath = Path.GetDirectoryName(saveCSVFile.FileName);
                    Properties.Settings.Default.Save();
                }

                // Cancel always re-arms the overwrite question, even if an earlier pick is still
                // in the box.
                if (result == DialogResult.Cancel)
                {
                    m_SaveFileCancled = true;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Runs a conversion from the current boxes. It validates inputs, checks the combine rules,
        /// and resolves the output path: a bare name goes to the data folder, a missing ".csv" is
        /// added, and a folder gets a default file name. It then checks the drive, asks about
        /// overwriting and converts. Each outcome shows one message, and most clear the path list
        /// and reset m_SaveFileCancled.
        /// </summary>
        private void StartConvertButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The status text is set before the HourGlass scope and cleared again near the
                // end, so it shows only while the work runs.
                JalsaVioForm.m_StatusMessageLabelToolStrip.Text = @"Data conversion in progress...";
                using (new HourGlass())
                {
                    eReturn eRetval = eReturn.SUCCESS;

                    // Both of these values are overwritten by the ValidateFilePaths result two
                    // lines below.
                    eRetval = eReturn.FAILURE;
                    DataConverter converter = new DataConverter();

                    string saveToPath = null;
                    // Validation may rewrite the input boxes by adding ".bin", so the text checks
                    // that follow see the updated text.
                    eRetval = ValidateFilePaths();

                    // With combining on but all extra boxes empty, only a warning is shown and
                    // nothing is converted, even if box 1 is valid.
                    if ((CheckBoxCombinebinFiles.Checked) && (m_TextDataConverterInputPath2.Text == "") && (m_TextDataConverterInputPath3.Text == "") && (m_TextDataConverterInputPath4.Text == "") && (m_TextDataConverterInputPath5.Text == ""))
                    {
                        MessageBox.Show(this, "Please select multiple .bin files", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (eRetval == eReturn.SUCCESS)
                    {
                        // The list is empty when no box holds a path, or when validation failed
                        // and cleared it; a failed validation has already shown its message.
                        if (m_BinFilePathArray.Count != 0)
                        {
                            // The typed text is used, not the dialog's FileName, so manual edits
                            // to the box take effect.
                            saveToPath = m_TextDataConverterOutputcsvPath.Text;
                            if ((saveToPath != null) && (saveToPath != ""))
                            {
                                // A path that is not rooted and names no folder is treated as a
                                // bare file name and placed in the data folder; one that is not
                                // rooted but names a folder is rejected as an invalid path.
                                if (!Path.IsPathRooted(saveToPath))
                                {
                                    // Example: "out.csv" has no folder part and is accepted, but
                                    // "sub\out.csv" gives "out.csv" from GetFileName and is
                                    // rejected.
                                    if (Path.GetFileName(saveToPath) == saveToPath)
                                    {
                                        // Replacing the whole string with itself swaps in the
                                        // combined path, so "out.csv" becomes "out.csv" inside the
                                        // data folder.
                                        saveToPath = saveToPath.Replace(saveToPath, Path.Combine(JalsaVio.Utility.Folders.GetDataFolder(), m_TextDataConverterOutputcsvPath.Text));
                                    }
                                    else
                                    {
                                        // This code is only read at the check below, which sends
                                        // it to the invalid-path message.
                                        eRetval = eReturn.INVALID_FILE_PATH;
                                    }
                                }

                                // Rooted paths and bare names both reach this point; only relative
                                // paths with a folder part are turned away.
                                if (eRetval != eReturn.INVALID_FILE_PATH)
                                {
                                    // As with the input boxes, a dot anywhere counts. A path with
                                    // a dot only in a folder name is not given ".csv" and then
                                    // fails the "csv" test.
                                    string[] SplitOutputSaveFilePath = saveToPath.Split('.');
                                    if (SplitOutputSaveFilePath.Length == 1)
                                    {
                                        saveToPath = saveToPath + ".csv";
                                        SplitOutputSaveFilePath = saveToPath.Split('.');
                                    }

                                    // When the path has no extension the appended ".csv" makes the
                                    // last part "csv", so the part before it ends in the text
                                    // typed; if that text ends in a folder separator (a folder was
                                    // given), a default file name is put in front of ".csv".
                                    // Example: "C:\out\" becomes "C:\out\.csv" and then
                                    // "C:\out\GeneaG3ConvertedFile.csv".
                                    char[] ch1 = SplitOutputSaveFilePath[SplitOutputSaveFilePath.Length - 2].ToCharArray();
                                    if (ch1[ch1.Length - 1] == Path.DirectorySeparatorChar)
                                    {
                                        saveToPath = saveToPath.Replace(".csv", "GeneaG3ConvertedFile.csv");
                                    }

                                    // The last dot-separated part must be "csv" in any case.
                                    // Otherwise the user is asked to choose a .csv file.
                                    if (string.Compare(SplitOutputSaveFilePath[SplitOutputSaveFilePath.Length - 1], "csv", true) == 0)
                                    {
                                        // The drive is the root of the path, so "D:\x.csv" checks
                                        // that "D:\" exists. Every path reaching this line is rooted.
                                        string driveName = Path.GetPathRoot(saveToPath);
                                        if (System.IO.Directory.Exists(driveName))
                                        {
                                            // None stands for not yet decided; the branches below
                                            // always set Yes or No before the check that uses it.
                                            DialogResult fileExistOverwrite = DialogResult.None;

                                            // The question is skipped only when the dialog was
                                            // used and the final path still equals its pick. A
                                            // typed path, an edited one, or one changed above by
                                            // adding ".csv" or the default name is checked for an
                                            // existing file.
                                            if(m_SaveFileCancled == true || saveToPath != saveCSVFile.FileName)
                                            {
                                                if (File.Exists(saveToPath))
                                                {
                                                    // Answering No leaves fileExistOverwrite at No.
                                                    // Nothing is converted and no further message is
                                                    // shown.
                                                    fileExistOverwrite = MessageBox.Show(this, "File " + saveToPath + " already exists.\nDo you want to replace it?", "VelmeFen PC Software", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                }
                                                else
                                                {
                                                    fileExistOverwrite = DialogResult.Yes;
                                                }
                                            }
                                            else
                                            {
                                                fileExistOverwrite = DialogResult.Yes;
                                            }

                                            if (fileExistOverwrite == DialogResult.Yes)
                                            {
                                                // Combining needs the check box on and more than one
                                                // distinct valid file. With the box on but only one
                                                // file left after removing duplicates, the
                                                // single-file conversion runs.
                                                bool combine = false;
                                                if (CheckBoxCombinebinFiles.CheckState != CheckState.Checked)
                                                {
                                                    combine = false;
                                                }
                                                else
                                                {
                                                    combine = true;
                                                }

                                                // Example: box 1 "a.bin" and box 2 "b.bin" with
                                                // combining on give two entries and one combined
                                                // .csv.
                                                if ((m_BinFilePathArray.Count > 1) && (combine == true))
                                                {
                                                    try
                                                    {
                                                        eRetval = converter.ConvertMultipleBinToCsv(m_BinFilePathArray, saveToPath);
                                                    }
                                                    catch
                                                    {
                                                        // Any error, not only a full disk: the plain
                                                        // failure, which removes the partly written
                                                        // output.
                                                        eRetval = eReturn.FAILURE;
                                                    }
                                                }
                                                else
                                                {
                                                    // The single-file path converts only the first
                                                    // entry, which is box 1's file when box 1 is filled,
                                                    // and otherwise the first filled extra box.
                                                    string strSaveToPath = saveToPath;

                                                    try
                                                    {
                                                        eRetval = converter.ConvertSingleBinToCsv(m_BinFilePathArray[0], strSaveToPath);
                                                    }
                                                    catch
                                                    {
                                                        // Any error, not only a full disk: the plain
                                                        // failure, which removes the partly written
                                                        // output.
                                                        eRetval = eReturn.FAILURE;
                                                    }

                                                    // Resets the flag for the single-file case whatever
                                                    // the result, including an aborted conversion.
                                                    m_SaveFileCancled = true;
                                                }

                                                // Each recognised result gets its own message. Most
                                                // also clear the list and reset the flag, so the
                                                // next click validates again and asks about
                                                // overwriting again.
                                                if (eRetval == eReturn.SUCCESS)
                                                {
                                                    MessageBox.Show(this, "Data Conversion successful", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    m_BinFilePathArray.Clear();
                                                    m_SaveFileCancled = true;
                                                }
                                                else if (eRetval == eReturn.CORRUPTED_BIN_FILE)
                                                {
                                                    // A corrupt input is reported without deleting the
                                                    // output, because the message tells the user the
                                                    // output may be partial.
                                                    MessageBox.Show(this, "Data Conversion incomplete/failed. Selected .bin file is incomplete or corrupt, the output file may also be incomplete", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    m_BinFilePathArray.Clear();
                                                    m_SaveFileCancled = true;
                                                }
                                                else if (eRetval == eReturn.FILE_IO_EXCEPTION)
                                                {
                                                    MessageBox.Show(this, "Data Conversion failed. Error in opening file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    m_BinFilePathArray.Clear();
                                                    m_SaveFileCancled = true;
                                                }
                                                else if (eRetval == eReturn.ALL_FILES_CORRUPTED)
                                                {
                                                    // This result is checked for both conversion calls,
                                                    // not only the combined one.
                                                    MessageBox.Show(this, "Data Conversion failed. All .bin files are corrupted", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    m_BinFilePathArray.Clear();
                                                    m_SaveFileCancled = true;
                                                } 
                                                else if(eRetval == eReturn.ABORT_CONVERSION)
                                                {
                                                    //DO NOTHING - NO MESSAGEBOX
                                                }
                                                else
                                                {
                                                    // ABORT_CONVERSION shows nothing and leaves the list
                                                    // and flag as they are. A disk-space result is
                                                    // reported, and its partial output is not deleted.
                                                    if (eRetval == eReturn.OUT_OF_MEMORY)
                                                    {
                                                        MessageBox.Show(this, "There is not enough space on the disk.", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                                        m_BinFilePathArray.Clear();
                                                        m_SaveFileCancled = true;
                                                    }
                                                    else
                                                    {
                                                        // Every other failure, including FAILURE from the
                                                        // catch blocks above, removes the partly written
                                                        // output first.
                                                        if (File.Exists(saveToPath))
                                                        {
                                                            try
                                                            {
                                                                // Errors while deleting are ignored, so the failure
                                                                // message below is still shown.
                                                                File.Delete(saveToPath);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }

                                                        MessageBox.Show(this, "Data Conversion failed", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        m_BinFilePathArray.Clear();
                                                        m_SaveFileCancled = true;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the root of the path, such as a drive
                                            // letter not present, does not exist as a directory.
                                            MessageBox.Show(this, "Specified drive does not exist. Please enter valid path", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            m_SaveFileCancled = true;
                                        }
                                    }
                                    else
                                    {
                                        // Unlike most other outcomes, this warning and the drive
                                        // warning keep the validated list; it is rebuilt on the
                                        // next click.
                                        MessageBox.Show(this, "Select a .csv file ", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        m_SaveFileCancled = true;
                                    }
                                }
                                else
                                {
                                    // Shown for a relative output path that includes a folder, as
                                    // set by the path check above.
                                    MessageBox.Show(this, "Invalid output .csv file path. Please enter valid path", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    m_BinFilePathArray.Clear();
                                    m_SaveFileCancled = true;
                                }
                            }
                            else
                            {
                                // An empty output box stops the run before any file is touched.
                                MessageBox.Show(this, "Select a filename/path for the output .csv file", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                m_BinFilePathArray.Clear();
                                m_SaveFileCancled = true;
                            }
                        }
                        else
                        {
                            // Reached when validation succeeded but every input box was empty.
                            MessageBox.Show(this, "No .bin file is selected", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            m_BinFilePathArray.Clear();
                            m_SaveFileCancled = true;
                        }
                    }

                    // Runs after every branch inside the HourGlass scope. If something throws, the
                    // catch below ends the application instead.
                    JalsaVioForm.m_StatusMessageLabelToolStrip.Text = null;
                }
            }
            catch (Exception exc)
            {
                // An error anywhere above, outside the two inner catch blocks around the
                // conversion calls, is shown and then the application is closed.
                MessageBox.Show(this, exc.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Hides boxes 2 to 5 and their Browse buttons, so the first view matches the unchecked
        /// combine option; the toggle handler shows them again.
        /// </summary>
        public void loadDataConverterUI()
        {
            m_TextDataConverterInputPath2.Visible = false;
            DataConverterBrowseButton2.Visible = false;
            m_TextDataConverterInputPath3.Visible = false;
            DataConverterBrowseButton3.Visible = false;
            m_TextDataConverterInputPath4.Visible = false;
            DataConverterBrowseButton4.Visible = false;
            m_TextDataConverterInputPath5.Visible = false;
            DataConverterBrowseButton5.Visible = false;
        }
    }
}
