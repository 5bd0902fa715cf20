/*
 * Moves recorded data from a connected device into files and onto a chart. Starting and aborting
 * extraction, reading its error count and fetching a data preview are all handed to the shared
 * ConnectionManager instance for a given device ID. CreateBinFile writes the text header of the
 * .bin file from the DeviceData held in DataManager's device table and records the chosen path and
 * options in that device's status info. ParseAndPackGetCalibInfo unpacks a raw calibration reply,
 * the GetDateTimeFormat pair renders timestamps for the header, and DisplayDataPreview plots a
 * DeviceData's samples as normalised chart series.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Windows.Forms;

namespace JalsaVio
{
    public class DataExtract
    {
        /// <summary>
        /// One data page holds 300 samples of 6 bytes each, which gives 1800 data bytes.
        /// </summary>
        private const ushort m_NoOfPageDataPoints = 300;
        private const ushort m_PageHeaderLength = 22;
        private const ushort m_NoOfRecordedDataBytes = m_NoOfPageDataPoints * 6;
        /// <summary>
        /// Together with the 22-byte page header a page is 22 + 300 × 6 = 1822 bytes, the value
        /// written here as a literal.
        /// </summary>
        private const ushort m_NoOfBytesPerPage = 1822;// m_PageHeaderLength + m_NoOfRecordedDataBytes
        private const ushort m_LengthOfDataPoints = 6;


        /// <summary>
        /// call data extraction thread for abort data extraction..
        /// </summary>
        public void AbortExtractData()
        {
            // Forwards the abort to the shared ConnectionManager, the same instance that
            // ExtractData asks to start the extraction thread.
            ConnectionManager.ConnectionManagerInstance.AbortDataExtraction();
        }


        /// <summary>
        /// call the function to start the data extraction thread
        /// </summary>
        /// <param name="binFilePath"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public eReturn ExtractData(string binFilePath, string deviceId, bool createCSV)
        {
            eReturn retVal = eReturn.FAILURE;

            // SUCCESS here only means the extraction thread was asked to start; the outcome of the
            // extraction itself does not come back through this value. A null device ID gives
            // DEVICE_NOT_CONNECTED without contacting the ConnectionManager.
            if (deviceId != null)
            {
                ConnectionManager.ConnectionManagerInstance.SpawnDataExtractionThread(deviceId, binFilePath, createCSV);
                retVal = eReturn.SUCCESS;
            }
            else
            {
                retVal = eReturn.DEVICE_NOT_CONNECTED;
            }

            return retVal;
        }

        public int LastExtractErrorCount
        {
            // Read live from the ConnectionManager singleton, so the value reflects whichever
            // extraction last updated it.
            get { return (ConnectionManager.ConnectionManagerInstance.m_extractErrorCount); }
        }

        /// <summary>
        /// Function to get a preview of recorded data from the device.
        /// </summary>
        /// <param name="recordedData">Recorded data object.</param>
        /// <param name="deviceID">Device ID</param>
        /// <returns></returns>
        public eReturn GetPreviewData(ref DeviceData recordedData, string deviceID)
        {
            eReturn retVal = eReturn.FAILURE;

            // A null device ID leaves the FAILURE default. Otherwise the ConnectionManager fills
            // recordedData and its status is returned as it stands.
            if (deviceID != null)
            {
                retVal = ConnectionManager.ConnectionManagerInstance.GetDataPreview(ref recordedData, deviceID);
            }


            return retVal;
        }

        /// <summary>
        /// Function to parse and pack get calib info data.
        /// </summary>
        /// <param name="buffer">data recieved from device after sending download calib cmd</param>
        /// <param name="calib"></param>
        /// <returns></returns>
        public eReturn ParseAndPackGetCalibInfo(byte[] buffer, CalibrationInformation calib)
        {
            eReturn retVal = eReturn.SUCCESS;
            // The reply must be exactly 28 bytes: nine 2-byte fields (18 bytes) followed by a
            // 10-byte electronic ID. Any other length returns BUFFER_LENGTH_NOT_PROPER and leaves
            // calib unchanged.
            if (buffer.Length != 28)
            {
                retVal = eReturn.BUFFER_LENGTH_NOT_PROPER;
            }
            else
            {
                // Each pair is reversed before BitConverter reads it, so on a little-endian host
                // the first byte of each pair is the high byte. For example, bytes 0x01 and 0x02
                // at offsets 0 and 1 give xGain 0x0102 = 258. The values are signed, so a high
                // byte of 0x80 or more yields a negative number.
                byte[] xGain = { buffer[1], buffer[0] };
                byte[] xOffset = { buffer[3], buffer[2] };
                byte[] yGain = { buffer[5], buffer[4] };
                byte[] yOffset = { buffer[7], buffer[6] };
                byte[] zGain = { buffer[9], buffer[8] };
                byte[] zOffset = { buffer[11], buffer[10] };
                byte[] volts = { buffer[13], buffer[12] };
                byte[] lux = { buffer[15], buffer[14] };
                byte[] clockOffset = { buffer[17], buffer[16] };

                // Bytes 18 to 27 hold the electronic ID and are copied in order.
                byte[] electronicID = new byte[10];
                for (int loop = 0; loop < 10; loop++)
                {
                    electronicID[loop] = buffer[loop + 18];
                }
                try
                {
                    calib.Xgain = BitConverter.ToInt16(xGain, 0);
                    calib.Xoffset = BitConverter.ToInt16(xOffset, 0);
                    calib.Ygain = BitConverter.ToInt16(yGain, 0);
                    calib.Yoffset = BitConverter.ToInt16(yOffset, 0);
                    calib.Zgain = BitConverter.ToInt16(zGain, 0);
                    calib.Zoffset = BitConverter.ToInt16(zOffset, 0);
                    calib.Volts = BitConverter.ToInt16(volts, 0);
                    calib.Lux = BitConverter.ToInt16(lux, 0);
                    calib.ClockOffset = BitConverter.ToInt16(clockOffset, 0);
                    // Each byte is decoded as ASCII, so the string is always 10 characters long
                    // and keeps any padding bytes the device sends; bytes above 127 become '?'.
                    calib.DeviceElectronicID = System.Text.Encoding.ASCII.GetString(electronicID);
                    retVal = eReturn.SUCCESS;
                }
                catch
                {
                    // Fields assigned before a failure stay set in calib.
                    retVal = eReturn.FAILURE;
                }
            }
            return retVal;
        }//get calib info

        /// <summary>
        /// Function to create bin file in the selected path by the user.
        /// Function first initializes streams where data is to be generated (o/p-bin file).
        /// Then different headers (device specific information) are loaded to bin file.
        /// Finally streams are closed.
        /// </summary>
        /// <param name="binFilePath">selected path by user to generate bin file.</param>
        /// <param name="deviceID">Device ID</param>
        /// <param name="operatorID">Operator ID</param>
        /// <param name="extractNotes">extract notes</param>
        /// <param name="noOfPagesAvailable">number of pages available.</param>
        /// <param name="binFileName">binfile path passed by the user.</param>
        /// <param name="saveAsCSV">The data should be converted to csv file at the end of extraction</param>
        /// <returns></returns>
        public eReturn CreateBinFile(string binFilePath, string deviceID, string operatorID, string extractNotes, ref int noOfPagesAvailable, string binFileName, bool saveAsCSV)
        {
            eReturn retVal = eReturn.FAILURE;
            StreamWriter sWriter = null;
            try
            {
                DeviceData recordedData = new DeviceData();

                // The device must be in DataManager's device table and report at least one page.
                // Otherwise DEVICE_NOT_CONNECTED or NO_PAGE_AVAILABLE is returned, and neither the
                // clock nor the file system is touched.
                if (DataManager.dataManager.deviceIDTable.Contains(deviceID))
                {
                    recordedData = (DeviceData)DataManager.dataManager.deviceIDTable[deviceID];
                    if (recordedData.ObjDeviceStatusInfo.NoPagesAvailable == 0)
                    {
                        retVal = eReturn.NO_PAGE_AVAILABLE;
                    }
                    else
                    {
                        retVal = eReturn.SUCCESS;
                    }
                }
                else//if no device connect to device
                {
                    retVal = eReturn.DEVICE_NOT_CONNECTED;
                }
				
				//Calculate Clock Drift
				string extractNoteAppend = "";
				if(retVal == eReturn.SUCCESS)
				{
					DateTime deviceClock = new DateTime();
					// A failed RTC read leaves the drift note empty but does not stop the header
					// from being written.
					if(ConnectionManager.ConnectionManagerInstance.GetDeviceRTC(deviceID, ref deviceClock) == eReturn.SUCCESS)
					{
						int timeZoneMinutes = GeneralUtility.TimeZoneStringToMinutes(recordedData.ObjDeviceInfo.TimeZone);
						// The device clock runs in its configured zone, so subtracting that zone's
						// offset gives UTC. For example, a reading of 12:00:05 in a zone of +60
						// minutes becomes 11:00:05.
						deviceClock = deviceClock.AddMinutes(-timeZoneMinutes); //Convert from device clock time to UTC time.
						// Positive drift means the device clock is ahead. With UTC now at 11:00:00
						// the example gives 5 s, formatted with three decimals in the current
						// culture's number format, e.g. (device clock drift 5.000s).
						TimeSpan clockDrift = deviceClock - DateTime.UtcNow;
						extractNoteAppend = String.Format("(device clock drift {0:N3}s)", (clockDrift.TotalSeconds));
					}
				}

                if (retVal == eReturn.SUCCESS)//if device connected
                {
                    // A null operator ID or null notes become a single space, so neither the
                    // header lines nor the status info receive null.
                    if (operatorID == null) operatorID = " ";
                    if (extractNotes == null) extractNotes = " ";
					
                    // With a null path no file is created, nothing is written, noOfPagesAvailable
                    // is left as passed in, and the method still returns SUCCESS.
                    if (binFilePath != null)
                    {
                        try//file doesn't get created, but it is directory not found exception is NOT handled.. so handled here
                        {
                            // FileMode.Create replaces any existing file of that name. Any
                            // exception while opening, such as a missing directory, gives
                            // FILE_IO_EXCEPTION and nothing is written.
                            sWriter = new StreamWriter(File.Open(binFilePath, FileMode.Create));
                            // The .bin format's lines end in CR LF, whatever the platform's own.
                            sWriter.NewLine = "\r\n";
                            retVal = eReturn.SUCCESS;
                        }
                        catch (Exception e1)
                        {
                            retVal = eReturn.FILE_IO_EXCEPTION;
                        }
                        if (retVal == eReturn.SUCCESS)//if no exception during stream writer creation
                        {
                            //device specific info should go here - start
                            sWriter.WriteLine("Device Identity");
                            sWriter.WriteLine("Device Unique Serial Code:{0}", recordedData.ObjDeviceInfo.DeviceUniqueSerialCode);
                            sWriter.WriteLine("Device Type:{0}", recordedData.ObjDeviceInfo.DeviceType);
                            sWriter.WriteLine("Device Model:{0}", recordedData.ObjDeviceInfo.DeviceModel);
                            sWriter.WriteLine("Device Firmware Version:{0}", recordedData.ObjDeviceInfo.FirmwareVersion);

                            string dateString = null;
                            // dateString is reused for each timestamp line; GetDateTimeFormat
                            // resets it to empty on every call.
                            GetDateTimeFormat(recordedData.ObjDeviceInfo.CalibrationDate, ref dateString);
                            sWriter.WriteLine("Calibration Date:{0}", dateString);


                            sWriter.WriteLine();
                            sWriter.WriteLine("Device Capabilities");
                            sWriter.WriteLine("Accelerometer Range:{0}", recordedData.ObjDeviceInfo.AccRange);
                            sWriter.WriteLine("Accelerometer Resolution:{0}", recordedData.ObjDeviceInfo.AccResolution);
                            sWriter.WriteLine("Accelerometer Units:{0}",recordedData.ObjDeviceInfo.AccUnits);

                            sWriter.WriteLine("Light Meter Range:{0}",recordedData.ObjDeviceInfo.LightmeterRange);
                            sWriter.WriteLine("Light Meter Resolution:{0}",recordedData.ObjDeviceInfo.LightmeterResolution);
                            sWriter.WriteLine("Light Meter Units:{0}",recordedData.ObjDeviceInfo.LightmeterUnits);

                            sWriter.WriteLine("Temperature Sensor Range:{0}", recordedData.ObjDeviceInfo.TemperatureRange);
                            sWriter.WriteLine("Temperature Sensor Resolution:{0}", recordedData.ObjDeviceInfo.TemperatureResolution);
                            sWriter.WriteLine("Temperature Sensor Units:{0}", recordedData.ObjDeviceInfo.TemperatureUnits);


                            sWriter.WriteLine();
                            sWriter.WriteLine("Configuration Info");
                            // The current culture's decimal separator is swapped for a dot so the
                            // file reads the same on every locale; for example, 12,5 becomes 12.5
                            // Hz.
                            sWriter.WriteLine("Measurement Frequency:" + recordedData.ObjDeviceInfo.MeasurementFreq.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0], '.') + " Hz");
                            sWriter.WriteLine("Measurement Period:{0} Hours", recordedData.ObjDeviceInfo.MeasurementPeriod);

                            GetDateTimeFormat(recordedData.ObjDeviceInfo.StartTime, ref dateString);
                        	sWriter.WriteLine("Start Time:{0}", dateString);

                            sWriter.WriteLine("Time Zone:{0}", recordedData.ObjDeviceInfo.TimeZone);


                            sWriter.WriteLine();
                            sWriter.WriteLine("Trial Info");
                            sWriter.WriteLine("Study Centre:{0}", recordedData.ObjTrialInfo.StudyCentre);
                            sWriter.WriteLine("Study Code:{0}", recordedData.ObjTrialInfo.StudyCode);
                            sWriter.WriteLine("Investigator ID:{0}", recordedData.ObjTrialInfo.InvestigatorID);
                            sWriter.WriteLine("Exercise Type:{0}", recordedData.ObjTrialInfo.ExerciseType);
                            sWriter.WriteLine("Config Operator ID:{0}", recordedData.ObjDeviceInfo.ConfigOperatorID);

                            GetDateTimeFormat(recordedData.ObjDeviceInfo.ConfigTime, ref dateString);
                            sWriter.WriteLine("Config Time:{0}", dateString);

                            sWriter.WriteLine("Config Notes:{0}", recordedData.ObjTrialInfo.TrialNotes);
                            sWriter.WriteLine("Extract Operator ID:{0}", operatorID);

                            // The extract time comes from this computer's local clock, not from
                            // the device.
                            GetDateTimeFormat(DateTime.Now, ref dateString);
                            sWriter.WriteLine("Extract Time:{0}", dateString);

                            // The drift note comes first and the user's notes follow after one
                            // space, e.g. (device clock drift 5.000s) retest. Blank notes,
                            // including the single space put in for null, leave the drift note
                            // alone, and that note may itself be empty.
                            string trialExtractNotes = extractNoteAppend;
                            if (extractNotes.Trim() != "")
                                trialExtractNotes += (trialExtractNotes.Length > 0 ? " " : "") + extractNotes;
                            sWriter.WriteLine("Extract Notes:{0}", trialExtractNotes);


                            sWriter.WriteLine();
                            sWriter.WriteLine("Subject Info");
                            sWriter.WriteLine("Device Location Code:{0}", recordedData.ObjSubjectInfo.BodyLocation);
                            sWriter.WriteLine("Subject Code:{0}", recordedData.ObjSubjectInfo.SubjectCode);
                            // Month and day are not zero-padded here, so month 3 and day 7 are
                            // written as -3-7.
                            sWriter.WriteLine("Date of Birth:{0}", recordedData.ObjSubjectInfo.DateOfBirth.Year.ToString() + "-" + recordedData.ObjSubjectInfo.DateOfBirth.Month.ToString() + "-" + recordedData.ObjSubjectInfo.DateOfBirth.Day.ToString());
                            sWriter.WriteLine("Sex:{0}", recordedData.ObjSubjectInfo.Sex);

                            // A height or weight of zero is written as an empty value.
                            if (recordedData.ObjSubjectInfo.Height == 0)
                            {
                                sWriter.WriteLine("Height:");
                            }
                            else
                            {
                                sWriter.WriteLine("Height:{0}", recordedData.ObjSubjectInfo.Height);
                            }

                            if (recordedData.ObjSubjectInfo.Weight == 0.0f)
                            {
                                sWriter.WriteLine("Weight:");
                            }
                            else
                            {
                                // The weight text is rewritten only when the culture's separator
                                // is not a dot; for example, 72,5 becomes 72.5.
                                if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0] != '.')
                                {
                                    string weightString = recordedData.ObjSubjectInfo.Weight.ToString();
                                    sWriter.WriteLine("Weight:{0}", weightString.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0], '.'));
                                }
                                else
                                {
                                    sWriter.WriteLine("Weight:{0}", recordedData.ObjSubjectInfo.Weight);
                                }

                            }

                            sWriter.WriteLine("Handedness Code:{0}", recordedData.ObjSubjectInfo.Handedness);
                            // Padded as the .bin reader reads it, to at least 100 characters.
                            sWriter.WriteLine("Subject Notes:{0}", (recordedData.ObjSubjectInfo.SubjectNotes ?? "").PadRight(100));



                            sWriter.WriteLine();
                            sWriter.WriteLine("Calibration Data");
                            sWriter.WriteLine("x gain:{0}", recordedData.ObjCalibInfo.Xgain);
                            sWriter.WriteLine("x offset:{0}", recordedData.ObjCalibInfo.Xoffset);
                            sWriter.WriteLine("y gain:{0}", recordedData.ObjCalibInfo.Ygain);
                            sWriter.WriteLine("y offset:{0}", recordedData.ObjCalibInfo.Yoffset);
                            sWriter.WriteLine("z gain:{0}", recordedData.ObjCalibInfo.Zgain);
                            sWriter.WriteLine("z offset:{0}", recordedData.ObjCalibInfo.Zoffset);
                            sWriter.WriteLine("Volts:{0}", recordedData.ObjCalibInfo.Volts);
                            sWriter.WriteLine("Lux:{0}", recordedData.ObjCalibInfo.Lux);



                            sWriter.WriteLine();
                            sWriter.WriteLine("Memory Status");

                            // The page count is handed back through the ref parameter as well as
                            // written to the header.
                            noOfPagesAvailable = (int)recordedData.ObjDeviceStatusInfo.NoPagesAvailable;
                            sWriter.WriteLine("Number of Pages:{0}", recordedData.ObjDeviceStatusInfo.NoPagesAvailable);

                            sWriter.WriteLine();
                            //device specific info should go here - end
                            recordedData.ObjDeviceStatusInfo.BinFilePath = binFileName;
                            recordedData.ObjDeviceStatusInfo.SaveAsCSV   = saveAsCSV;
                            recordedData.ObjDeviceStatusInfo.ExtractNotes = extractNotes;
                            recordedData.ObjDeviceStatusInfo.ExtractOperatorID = operatorID;

                            retVal = eReturn.SUCCESS;
                            if (sWriter != null)
                            {
                                // Closing flushes the buffered header text to the file.
                                sWriter.Close();
                            }
                        }//if no exception during stream writer creation
                    }//if file path given
                }
                // A missing device, a device with no pages, or a file that could not be opened
                // reaches the caller as its status value.
                return retVal;
            }
            catch (OutOfMemoryException e)
            {
				if (sWriter != null)
				{
                    sWriter.Close();
				}
                // An out-of-memory condition closes the writer, if one was opened, and returns
                // OUT_OF_MEMORY at once.
                return eReturn.OUT_OF_MEMORY;
            }
            catch (IndexOutOfRangeException e)
            {
				if (sWriter != null)
				{
                    sWriter.Close();
				}
                // An index error is reported as INVALID_CSV_FILE after the writer, if open, is
                // closed.
                retVal = eReturn.INVALID_CSV_FILE;
            }

            return retVal;
        }	

        // get date time format(started off as year-month-day replaced the code to return eReturn as in extraction
        private eReturn GetDateTimeFormat(PageTime pageTime, ref string dateString)
        {
            // Builds year-month-day hour:minute:second:millisecond, with a colon rather than a dot
            // before the milliseconds. The year is zero-padded to 4 digits, the milliseconds to 3
            // and every other field to 2; for example, month 3 becomes 03.
            dateString = "";
            if (pageTime.Year.ToString().Length < 4)
            {
                // One zero is added per missing digit, so year 987 gets one and becomes 0987.
                for (int loop = 4 - pageTime.Year.ToString().Length; loop > 0; loop--)
                {
                    dateString = dateString + "0";
                }
                dateString = dateString + pageTime.Year.ToString();
                dateString = dateString + "-";
            }
            else
            {
                dateString = pageTime.Year.ToString();
                dateString = dateString + "-";
            }

            if (pageTime.Month.ToString().Length < 2)
            {
                dateString = dateString + "0";
                dateString = dateString + pageTime.Month.ToString();
                dateString = dateString + "-";
            }
            else
            {
                dateString = dateString + pageTime.Month.ToString();
                dateString = dateString + "-";
            }

            if (pageTime.Date.ToString().Length < 2)
            {
                dateString = dateString + "0";
                dateString = dateString + pageTime.Date.ToString();
                dateString = dateString + " ";
            }
            else
            {
                dateString = dateString + pageTime.Date.ToString();
                dateString = dateString + " ";
            }

            if (pageTime.Hour.ToString().Length < 2)
            {
                dateString = dateString + "0";
                dateString = dateString + pageTime.Hour.ToString();
                dateString = dateString + ":";
            }
            else
            {
                dateString = dateString + pageTime.Hour.ToString();
                dateString = dateString + ":";
            }

            if (pageTime.Minute.ToString().Length < 2)
            {
                dateString = dateString + "0";
                dateString = dateString + pageTime.Minute.ToString();
                dateString = dateString + ":";
            }
            else
            {
                dateString = dateString + pageTime.Minute.ToString();
                dateString = dateString + ":";
            }

            if (pageTime.Second.ToString().Length < 2)
            {
                dateString = dateString + "0";
                dateString = dateString + pageTime.Second.ToString();
                dateString = dateString + ":";
            }
            else
            {
                dateString = dateString + pageTime.Second.ToString();
                dateString = dateString + ":";
            }

            // Millisecond 5 gets two zeros and becomes 005, and millisecond 42 becomes 042. Values
            // of three or more digits are written as they stand.
            if (pageTime.Millisecond.ToString().Length < 3)
            {
                for (int loop = 3 - pageTime.Millisecond.ToString().Length; loop > 0; loop--)
                {
                    dateString = dateString + "0";
                }
                dateString = dateString + pageTime.Millisecond.ToString();
            }
            else
            {
                dateString = dateString + pageTime.Millisecond.ToString();
            }

            // Always SUCCESS; the callers in this class only use dateString.
            return eReturn.SUCCESS;
        }


        private eReturn GetDateTimeFormat(DateTime dateTime, ref string dateString)
        {
            // The DateTime is wrapped in a PageTime so that both overloads share one formatting
            // path.
            PageTime pageTime = new PageTime(dateTime);
            return GetDateTimeFormat(pageTime, ref dateString);
        }

        /// <summary>
        /// Function to generate preview of recorded data in available and selected bin file.
        /// Function loads values for accelerometer (x,y,z), light meter, button status and
        /// temperature for the recorded data.
        /// </summary>
        /// <param name="dataPreview">User control - dataPreview.</param>
        /// <param name="deviceDataObject">Device data object to handle device related data</param>
        /// <returns>
        ///     SUCCESS - preview plotted
        ///     DATABINDEXCEPTION - Exception handled in this module
        /// </returns>
        public eReturn DisplayDataPreview(Chart dataPreview, DeviceData deviceDataObject)
        {
            eReturn retVal = eReturn.FAILURE;


            // Existing series are removed first, so a repeated call redraws the chart rather than
            // adding to it.
            dataPreview.Series.Clear();
            string seriesName = "AccX";
            dataPreview.Series.Add(seriesName);
            dataPreview.Series[seriesName].ChartType = SeriesChartType.Line;
            dataPreview.Series[seriesName].BorderWidth = 1;
            dataPreview.Series[seriesName].Color = Color.Crimson;
            dataPreview.Series[seriesName].Enabled = true;

            seriesName = "AccY";
            dataPreview.Series.Add(seriesName);
            dataPreview.Series[seriesName].ChartType = SeriesChartType.Line;
            dataPreview.Series[seriesName].BorderWidth = 1;
            dataPreview.Series[seriesName].Color = Color.LimeGreen;
            dataPreview.Series[seriesName].Enabled = true;

            seriesName = "AccZ";
            dataPreview.Series.Add(seriesName);
            dataPreview.Series[seriesName].ChartType = SeriesChartType.Line;
            dataPreview.Series[seriesName].BorderWidth = 1;
            dataPreview.Series[seriesName].Color = Color.DeepSkyBlue;
            dataPreview.Series[seriesName].Enabled = true;

            			
            // Optional series are added only when the device reports that sensor. The plotting
            // loop checks the same flags, so it never looks up a series that was not created.
            if (deviceDataObject.ObjDeviceInfo.LightSensorPresent)
            {
                seriesName = "LightMeter";
                dataPreview.Series.Add(seriesName);
                dataPreview.Series[seriesName].ChartType = SeriesChartType.Line;
                dataPreview.Series[seriesName].BorderWidth = 1;
                dataPreview.Series[seriesName].Color = Color.DeepPink;
                dataPreview.Series[seriesName].Enabled = true;
            }
            if (deviceDataObject.ObjDeviceInfo.ButtonPresent)
            {
                seriesName = "ButtonStatus";
                dataPreview.Series.Add(seriesName);
                dataPreview.Series[seriesName].ChartType = SeriesChartType.Line;
                dataPreview.Series[seriesName].BorderWidth = 1;
                dataPreview.Series[seriesName].Color = Color.Goldenrod;
                dataPreview.Series[seriesName].Enabled = true;
            }
            if (deviceDataObject.ObjDeviceInfo.TempSensorPresent)
            {
                seriesName = "Temp";
                dataPreview.Series.Add(seriesName);
                dataPreview.Series[seriesName].ChartType = SeriesChartType.Line;
                dataPreview.Series[seriesName].BorderWidth = 1;
                dataPreview.Series[seriesName].Color = Color.MediumOrchid;
                dataPreview.Series[seriesName].Enabled = true;
            }



            // The chart must contain an area named DataPreviewChartArea. Turning off the X margin
            // lets the lines run to the edges of the chart area.
            dataPreview.ChartAreas["DataPreviewChartArea"].AxisX.IsMarginVisible = false;

            try
            {
                // The TimeStamp count sets how many samples are plotted. Each sensor array is read
                // at the same position, so it must be at least that long.
                int arrLen = deviceDataObject.ObjRecordedData.TimeStamp.Count;

                double plot_aces = 0;
                for (int loop = 0; loop < arrLen; loop++)
                {
                    // Accelerometer values come already normalised from DeviceData and are plotted
                    // against the sample's timestamp.
                    plot_aces = deviceDataObject.RecordedAccXAxisNormalised(loop);
                    dataPreview.Series["AccX"].Points.AddXY(deviceDataObject.ObjRecordedData.TimeStamp[loop], plot_aces);

                    plot_aces = deviceDataObject.RecordedAccYAxisNormalised(loop);
                    dataPreview.Series["AccY"].Points.AddXY(deviceDataObject.ObjRecordedData.TimeStamp[loop], plot_aces);

                    plot_aces = deviceDataObject.RecordedAccZAxisNormalised(loop);
                    dataPreview.Series["AccZ"].Points.AddXY(deviceDataObject.ObjRecordedData.TimeStamp[loop], plot_aces);

                    if (deviceDataObject.ObjDeviceInfo.LightSensorPresent)
                    {
                        // Light is divided by 5000 and clamped to the range 0 to 1, so 2500 plots
                        // at 0.5 and 7000 plots at 1.
                        plot_aces = (deviceDataObject.ObjRecordedData.ArrLightMeter[loop]) / 5000.0;
                        if (plot_aces < 0) plot_aces = 0;
                        else if (plot_aces > 1) plot_aces = 1;

                        dataPreview.Series["LightMeter"].Points.AddXY(deviceDataObject.ObjRecordedData.TimeStamp[loop], plot_aces);
                    }
                    if (deviceDataObject.ObjDeviceInfo.ButtonPresent)
                    {
                        // A button status of 0 plots at (0 + 5) / 8 = 0.625 and a status of 1 at
                        // (2 + 5) / 8 = 0.875, which keeps this trace in the upper part of the
                        // scale.
                        plot_aces = ((Convert.ToInt16(deviceDataObject.ObjRecordedData.ArrButtonStatus[loop]) * 2.0) + 5.0) / 8.0;
                        if (plot_aces < 0) plot_aces = 0;
                        else if (plot_aces > 1) plot_aces = 1;
                        dataPreview.Series["ButtonStatus"].Points.AddXY(deviceDataObject.ObjRecordedData.TimeStamp[loop], plot_aces);
                    }
                    if (deviceDataObject.ObjDeviceInfo.TempSensorPresent)
                    {
                        // Temperature is divided by 70 and clamped, so 35 plots at 0.5 and a
                        // negative reading plots at 0.
                        plot_aces = (deviceDataObject.ObjRecordedData.ArrTemperature[loop]) / 70.0;
                        if (plot_aces < 0) plot_aces = 0;
                        else if (plot_aces > 1) plot_aces = 1;
                        dataPreview.Series["Temp"].Points.AddXY(deviceDataObject.ObjRecordedData.TimeStamp[loop], plot_aces);
                    }
                }
                retVal = eReturn.SUCCESS;
            }
            catch (Exception e)
            {
                // Any exception while plotting gives DATABINDEXCEPTION. Points added before it
                // stay on the chart.
                retVal = eReturn.DATABINDEXCEPTION;
            }

            return retVal;
        }
    }
}
