/*
 * Turns the subject, trial and device settings held in a DeviceData into four fixed-size byte
 * blocks and sends them to each selected device through the connection manager. EraseAndConfigure
 * drives the flow: for each device ID it calls PackSetTime, PackTrialInfo, PackSubjectInfo and
 * PackSetConfig in that order, stopping at the first failure. It then hands the 9-, 180-, 131- and
 * 45-byte buffers to ConfigureDevice. Text fields are space-padded to a fixed width and written
 * one byte per char, dates and times are packed as BCD, and menu choices such as body location or
 * start mode become small code bytes. GetDeviceObject separately looks up a DeviceData by device
 * ID in the data manager's table.
 */
using JalsaVio.Utility;
using System;
using System.Collections.Generic;

/**
 * This class is used to take the input from UI like Select devices, Configuration form
 * and configure the device by using DotNetLibrary
 */

namespace JalsaVio
{
    /**
     * This class is used to take the input from UI like Select devices, Configuration form
     * and configure the device by using DotNetLibrary
     */
    public class ConfigurationSetup
    {
        /// <summary>
        /// The connection manager instance that performs the device configuration, marks configured
        /// devices and reports failed progress.
        /// </summary>
        ConnectionManager m_ConnectionManagerObject = ConnectionManager.ConnectionManagerInstance;
        /// <summary>
        /// The data manager instance whose deviceIDTable maps a device ID string to its DeviceData.
        /// </summary>
        DataManager m_DataManagerObject = DataManager.dataManager;

        /// <summary>
        /// Sets the configuration to the selected devices
        /// </summary>
        public eReturn EraseAndConfigure(List<string> configConnectedDevices, DeviceData configData, List<string> deviceNotConfigured, SetDeviceTime setDeviceTime)
        {
            // Starts as FAILURE, so an empty device list returns FAILURE without touching any
            // device.
            eReturn retVal = eReturn.FAILURE;
            // Buffer sizes match the layouts the Pack methods write: 9 bytes of time, 180 of trial
            // info, 131 of subject info and 45 of configuration. The same buffers are reused for
            // every device.
            byte[] setTime = new byte[9];
            byte[] trialData = new byte[180];
            byte[] subjectData = new byte[131];
            byte[] setConfig = new byte[45];

            // Every device is packed again from the same configData, so each one receives
            // identical bytes. Only the set-time field is shared, taken from
            // ObjDeviceInfo.SetConfigTime.
            for (int i = 0; i < configConnectedDevices.Count; i++)
            {
                retVal = PackSetTime(configData.ObjDeviceInfo.SetConfigTime, ref setTime);
                if (retVal == eReturn.SUCCESS)
                {
                    retVal = PackTrialInfo(configData, ref trialData);
                    if (retVal == eReturn.SUCCESS)
                    {
                        retVal = PackSubjectInfo(configData, ref subjectData);
                        if (retVal == eReturn.SUCCESS)
                        {
                            retVal = PackSetConfig(configData, ref setConfig);
                        }
                    }
                }

                // A packing failure skips the device call entirely. The device is still listed as
                // not configured and reported as Failed.
                if (retVal == eReturn.SUCCESS)
                {
                    // setDeviceTime is passed straight through to the connection manager together
                    // with the four packed blocks.
                    retVal = m_ConnectionManagerObject.ConfigureDevice(configConnectedDevices[i], setTime, trialData, subjectData, setConfig, setDeviceTime);

                    if (retVal == eReturn.SUCCESS)
                    {
                        m_ConnectionManagerObject.UpdateDevice(configConnectedDevices[i]);
                    }
                    else
                    {
                        // A device that was reached but refused or failed the configuration is
                        // collected here. No Failed progress event is raised from this method in
                        // this case.
                        deviceNotConfigured.Add(configConnectedDevices[i]);
                    }
                }
                else
                {
                    deviceNotConfigured.Add(configConnectedDevices[i]);
                    m_ConnectionManagerObject.OnConfigProgress(configConnectedDevices[i], ConfigOperation.Failed);
                }
                // An event is logged for each device whatever the outcome, carrying that device's
                // own result.
                EventLog.LogEvent(configConnectedDevices[i], configData, retVal);
            }
            // Only the last device's result is returned. The per-device outcome is found in
            // deviceNotConfigured, which gains one entry per failed device.
            return retVal;
        }

        public eReturn GetDeviceObject(string selectedDeviceId, out DeviceData deviceObject)
        {
            eReturn retVal = eReturn.FAILURE;
            deviceObject = null;
            // An unknown ID yields FAILURE with deviceObject left null. A found entry is cast to
            // DeviceData.
            if(m_DataManagerObject.deviceIDTable.Contains(selectedDeviceId))
            {
                deviceObject = (DeviceData)m_DataManagerObject.deviceIDTable[selectedDeviceId];
                retVal = eReturn.SUCCESS;
            }

            return retVal;
        }

        /// <summary>
        /// Fills 131 bytes: 0 body location, 1–20 subject code, 21–24 date of birth, 25 sex, 26–27
        /// height, 28–29 weight, 30 handedness, 31–130 notes.
        /// </summary>
        public eReturn PackSubjectInfo(DeviceData deviceData, ref byte[] subjectBuffer)
        {
            eReturn retVal = eReturn.FAILURE;

            byte bodyLocation = GetBodyLocation(deviceData.ObjSubjectInfo.BodyLocation);
            byte[] subjectCode = GetSubjectCode(deviceData.ObjSubjectInfo.SubjectCode);
            byte[] dateOfBirth = GetDOB(deviceData.ObjSubjectInfo.DateOfBirth);

            // Matching is exact and case-sensitive, so "Male" or null falls through to code 2.
            byte sex = 0;
            if (deviceData.ObjSubjectInfo.Sex == "male")
            {
                sex = 0;
            }
            else if (deviceData.ObjSubjectInfo.Sex == "female")
            {
                sex = 1;
            }
            else
            {
                sex = 2; //"blank"
            }

            // Height is stored in tenths as an unsigned 16-bit value, and the cast drops any
            // further fraction. 172.5 becomes 1725 = 0x06BD. On a little-endian machine GetBytes
            // gives BD 06, and the swap below writes 06 BD, high byte first.
            byte[] height = BitConverter.GetBytes((UInt16)(deviceData.ObjSubjectInfo.Height * 10));
            byte[] heightBytes = new byte[2] { height[1], height[0] };

            byte[] weight = BitConverter.GetBytes((UInt16)(deviceData.ObjSubjectInfo.Weight * 10));
            byte[] weightBytes = new byte[2] { weight[1], weight[0] };

            // As with sex, only the exact lowercase strings map to 0 and 1; anything else,
            // including null, gives 2.
            byte handedness = 0;
            if (deviceData.ObjSubjectInfo.Handedness == "left")
            {
                handedness = 0;
            }
            else if (deviceData.ObjSubjectInfo.Handedness == "right")
            {
                handedness = 1;
            }
            else
            {
                handedness = 2; //"blank"
            }

            byte[] subjectNotes = GetSubjectNotes(deviceData.ObjSubjectInfo.SubjectNotes);
            
            try
            {
                subjectBuffer[0] = bodyLocation;
                Array.Copy(subjectCode, 0, subjectBuffer, 1, 20);
                Array.Copy(dateOfBirth, 0, subjectBuffer, 21, 4);
                subjectBuffer[25] = sex;
                Array.Copy(heightBytes, 0, subjectBuffer, 26, 2);
                Array.Copy(weightBytes, 0, subjectBuffer, 28, 2);
                subjectBuffer[30] = handedness;
                // The notes helper can return more than 100 bytes for longer text. Only the first
                // 100 are copied, which cuts long notes off.
                Array.Copy(subjectNotes, 0, subjectBuffer, 31, 100);
                retVal = eReturn.SUCCESS;
            }
            catch (Exception)
            {
                // Reached when subjectBuffer is shorter than 131 bytes, or when a source array is
                // shorter than its field, so the copy cannot complete.
                retVal = eReturn.FAILURE;
            }

            return retVal;
        }

        /// <summary>
        /// Fills 180 bytes: study centre at 0, study code at 20, investigator ID at 40, exercise
        /// code at 60, each 20 bytes, then 100 bytes of notes at 80.
        /// </summary>
        public eReturn PackTrialInfo(DeviceData deviceData, ref byte[] trialBuffer)
        {
            eReturn retVal = eReturn.FAILURE;
            byte[] studyCenterName = GetStudyCenter(deviceData.ObjTrialInfo.StudyCentre);
            byte[] studyCode = GetStudyCode(deviceData.ObjTrialInfo.StudyCode);
            byte[] investigatorID = GetInvestigatorId(deviceData.ObjTrialInfo.InvestigatorID);
            byte[] exerciseCode = GetExerciseCode(deviceData.ObjTrialInfo.ExerciseType);
            byte[] trialNotes = GetTrialNotes(deviceData.ObjTrialInfo.TrialNotes);

            try
            {
                Array.Copy(studyCenterName, 0, trialBuffer, 0, 20);
                Array.Copy(studyCode, 0, trialBuffer, 20, 20);
                Array.Copy(investigatorID, 0, trialBuffer, 40, 20);
                Array.Copy(exerciseCode, 0, trialBuffer, 60, 20);
                Array.Copy(trialNotes, 0, trialBuffer, 80, 100);
                retVal = eReturn.SUCCESS;
            }
            catch (Exception)
            {
                retVal = eReturn.FAILURE;
            }
            return retVal;
        }

        /// <summary>
        /// Null or empty text gives 20 zero bytes. Other text is right-padded with spaces to 20
        /// chars, then turned into one byte per char. "ABC" becomes 41 42 43 followed by seventeen
        /// 0x20 bytes. Longer text is not trimmed here and yields more than 20 bytes; the caller's
        /// 20-byte copy keeps only the first 20.
        /// </summary>
        private byte[] GetStudyCenter(string studyCenter)
        {
            byte[] studyCenterBytes = new byte[20];

            if (studyCenter != null && studyCenter != "")
            {
                int strLen = studyCenter.Length;
                if (strLen != 20)
                {
                    for (int i = 0; i < 20 - strLen; i++)
                    {
                        studyCenter = studyCenter + " ";
                    }
                }
                string hexString = ConvertToHex(studyCenter);
                studyCenterBytes = StringToByteArray(hexString);
            }

            return studyCenterBytes;
        }
        /// <summary>
        /// Same padding and encoding as GetStudyCenter, with a 20-byte width.
        /// </summary>
        private byte[] GetStudyCode(string studyCode)
        {
            byte[] studyCodeBytes = new byte[20];

            if (studyCode != null && studyCode != "")
            {
                int strLen = studyCode.Length;
                if (strLen != 20)
                {
                    for (int i = 0; i < 20 - strLen; i++)
                    {
                        studyCode = studyCode + " ";
                    }
                }
                string hexString = ConvertToHex(studyCode);
                studyCodeBytes = StringToByteArray(hexString);
            }

            return studyCodeBytes;
        }
        /// <summary>
        /// Same padding and encoding as GetStudyCenter, with a 20-byte width.
        /// </summary>
        private byte[] GetInvestigatorId(string investigatorID)
        {
            byte[] investigatorBytes = new byte[20];

            if (investigatorID != null && investigatorID != "")
            {
                int strLen = investigatorID.Length;
                if (strLen != 20)
                {
                    for (int i = 0; i < 20 - strLen; i++)
                    {
                        investigatorID = investigatorID + " ";
                    }
                }
                string hexString = ConvertToHex(investigatorID);
                investigatorBytes = StringToByteArray(hexString);
            }

            return investigatorBytes;
        }
        /// <summary>
        /// Same padding and encoding as GetStudyCenter, with a 20-byte width.
        /// </summary>
        private byte[] GetExerciseCode(string exerciseType)
        {
            byte[] exerciseCodeBytes = new byte[20];

            if (exerciseType != null && exerciseType != "")
            {
                int strLen = exerciseType.Length;
                if (strLen != 20)
                {
                    for (int i = 0; i < 20 - strLen; i++)
                    {
                        exerciseType = exerciseType + " ";
                    }
                }
                string hexString = ConvertToHex(exerciseType);
                exerciseCodeBytes = StringToByteArray(hexString);
            }

            return exerciseCodeBytes;
        }
        /// <summary>
        /// Same padding and encoding as GetStudyCenter, but with a 100-char width and 100 zero
        /// bytes for null or empty text.
        /// </summary>
        private byte[] GetTrialNotes(string trialNotes)
        {
            byte[] trialNotesBytes = new byte[100];

            if (trialNotes != null && trialNotes != "")
            {
                int strLen = trialNotes.Length;
                if (strLen != 100)
                {
                    for (int i = 0; i < 100 - strLen; i++)
                    {
                        trialNotes = trialNotes + " ";
                    }
                }
                string hexString = ConvertToHex(trialNotes);
                trialNotesBytes = StringToByteArray(hexString);
            }

            return trialNotesBytes;
        }

        /// <summary>
        /// Builds a string of two lowercase hex digits per char, which StringToByteArray then
        /// parses back. Together they yield each char's code as one byte: 'A' gives "41" and then
        /// 0x41.
        /// </summary>
        private string ConvertToHex(string asciiString)
        {
            string hex = "";

            string test = asciiString;
            foreach (char c in test)
            {
                int tmp = c;
                // Each char is written as two hex digits, one byte; a char above 0xFF has no byte
                // of its own and is written as '?'.
                if (tmp > 0xFF)
                {
                    tmp = '?';
                }
                // The int is formatted to text and parsed back before hex formatting; the value is
                // unchanged, so 233 gives "e9".
                hex += string.Format("{0:x2}", (uint)Convert.ToUInt32(tmp.ToString()));
            }

            return hex;
        }

        /// <summary>
        /// Reads the string two digits at a time as base-16 bytes, so "4120" gives 0x41 0x20. The
        /// hex strings here always have even length, two digits per char.
        /// </summary>
        private byte[] StringToByteArray(string hex)
        {
            int length = hex.Length;
            byte[] returnBytes = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
                returnBytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return returnBytes;
        }


        /// <summary>
        /// Maps the exact lowercase names to codes 1–14. Null, empty, differently cased or unknown
        /// text all give 0.
        /// </summary>
        private byte GetBodyLocation(string bodyLocation)
        {
            byte bodyLocationByte = 0;
            if (bodyLocation != null && bodyLocation != "")
            {
                switch (bodyLocation)
                {
                    case "left wrist":
                        bodyLocationByte = 1;
                        break;
                    case "right wrist":
                        bodyLocationByte = 2;
                        break;
                    case "left ankle":
                        bodyLocationByte = 3;
                        break;
                    case "right ankle":
                        bodyLocationByte = 4;
                        break;
                    case "left thigh":
                        bodyLocationByte = 5;
                        break;
                    case "right thigh":
                        bodyLocationByte = 6;
                        break;
                    case "left hip":
                        bodyLocationByte = 7;
                        break;
                    case "right hip":
                        bodyLocationByte = 8;
                        break;
                    case "left upper arm":
                        bodyLocationByte = 9;
                        break;
                    case "right upper arm":
                        bodyLocationByte = 10;
                        break;
                    case "chest":
                        bodyLocationByte = 11;
                        break;
                    case "back":
                        bodyLocationByte = 12;
                        break;
                    case "head":
                        bodyLocationByte = 13;
                        break;
                    case "other":
                        bodyLocationByte = 14;
                        break;
                    default:
                        bodyLocationByte = 0;
                        break;
                }
            }

            return bodyLocationByte;
        }

        /// <summary>
        /// Same padding and encoding as GetStudyCenter, with a 20-byte width.
        /// </summary>
        private byte[] GetSubjectCode(string subjectCode)
        {
            byte[] subjectCodeBytes = new byte[20];

            if (subjectCode != null && subjectCode != "")
            {
                int strLen = subjectCode.Length;
                if (strLen != 20)
                {
                    for (int i = 0; i < 20 - strLen; i++)
                    {
                        subjectCode = subjectCode + " ";
                    }
                }
                string hexString = ConvertToHex(subjectCode);
                subjectCodeBytes = StringToByteArray(hexString);
            }

            return subjectCodeBytes;
        }

        /// <summary>
        /// Packs the date as four BCD bytes: two for the year, then month and day from the low byte
        /// of their BCD pair. Month 7 gives 0x07 and day 12 gives 0x12.
        /// </summary>
        private byte[] GetDOB(DateTime dateOfBirth)
        {

            byte[] dateOfBirthBytes = new byte[4];

            // A year of 1800 or earlier, such as an unset DateTime in year 1, leaves all four
            // bytes zero.
            if (dateOfBirth.Year > 1800)
            {
                byte[] year = IntToBCD(dateOfBirth.Year);
                byte[] month = IntToBCD(dateOfBirth.Month);
                byte[] date = IntToBCD(dateOfBirth.Day);

                Array.Copy(year, 0, dateOfBirthBytes, 0, 2);
                Array.Copy(month, 1, dateOfBirthBytes, 2, 1);
                Array.Copy(date, 1, dateOfBirthBytes, 3, 1);
            }
            return dateOfBirthBytes;
        }


        /// <summary>
        /// Splits the number into four decimal digits and packs them two per byte, high digit in
        /// the high nibble. 1234 gives 0x12 0x34 and 7 gives 0x00 0x07. Only 0–9999 gives valid
        /// BCD; a thousands count above 9 spills past its nibble.
        /// </summary>
        private byte[] IntToBCD(int input)
        {
            int tempinput;
            int thousands = input / 1000;
            tempinput = input - thousands * 1000;
            int hundreds = tempinput / 100;
            tempinput = tempinput - hundreds * 100;
            int tens = tempinput / 10;
            tempinput = tempinput - tens * 10;
            int ones = tempinput;
            byte[] output = { (byte)(thousands << 4 | hundreds), (byte)(tens << 4 | ones) };
            return output;
        }

        /// <summary>
        /// Same padding and encoding as GetTrialNotes, with a 100-byte width.
        /// </summary>
        private byte[] GetSubjectNotes(string subjectNotes)
        {
            byte[] subjectNotesBytes = new byte[100];

            if (subjectNotes != null && subjectNotes != "")
            {
                int strLen = subjectNotes.Length;
                if (strLen != 100)
                {
                    for (int i = 0; i < 100 - strLen; i++)
                    {
                        subjectNotes = subjectNotes + " ";
                    }
                }
                string hexString = ConvertToHex(subjectNotes);
                subjectNotesBytes = StringToByteArray(hexString);
            }

            return subjectNotesBytes;
        }

        /// <summary>
        /// Writes 9 bytes: year as two BCD bytes, then one BCD byte each for month, day, hour,
        /// minute and second, then two bytes of milliseconds. It fails only when setTime is shorter
        /// than 9 bytes.
        /// </summary>
        public eReturn PackSetTime(DateTime dateTime, ref byte[] setTime)
        {
            eReturn retVal = eReturn.FAILURE;

            byte[] year = IntToBCD(dateTime.Year);
            byte[] month = IntToBCD(dateTime.Month);
            byte[] date = IntToBCD(dateTime.Day);

            byte[] hours = IntToBCD(dateTime.Hour);
            byte[] minutes = IntToBCD(dateTime.Minute);
            byte[] seconds = IntToBCD(dateTime.Second);
            byte[] millisec = IntToBCD(dateTime.Millisecond);
            // Shifts the three millisecond digits left by one nibble so they fill the top 12 bits.
            // 123 ms gives BCD 0x01 0x23; after the shifts the bytes are 0x12 0x30.
            millisec[0] <<= 4;
            millisec[0] |= ((byte)(millisec[1] >> 4));
            millisec[1] <<= 4;
            byte[] msec = new byte[2] { millisec[0], millisec[1] };

            try
            {
                Array.Copy(year, 0, setTime, 0, 2);
                Array.Copy(month, 1, setTime, 2, 1);
                Array.Copy(date, 1, setTime, 3, 1);
                Array.Copy(hours, 1, setTime, 4, 1);
                Array.Copy(minutes, 1, setTime, 5, 1);
                Array.Copy(seconds, 1, setTime, 6, 1);
                Array.Copy(msec, 0, setTime, 7, 2);
                retVal = eReturn.SUCCESS;
            }
            catch (Exception)
            {
                retVal = eReturn.FAILURE;
            }
            return retVal;
        }

        /// <summary>
        /// Fills 45 bytes: 0 frequency code, 1–2 measurement period, 3 start mode, 4–12 start time,
        /// 13–15 time zone, 16–35 operator ID, 36–44 config time. On failure nothing is written to
        /// setConfig.
        /// </summary>
        public eReturn PackSetConfig(DeviceData deviceData, ref byte[] setConfig)
        {
            eReturn retVal = eReturn.FAILURE;

            byte freq = GetFreq(deviceData.ObjDeviceInfo.MeasurementFreq);
            // Only the first two bytes GetBytes returns are used, swapped to high byte first. On a
            // little-endian machine these are the value's two lowest-order bytes.
            byte[] measurementPeriod = BitConverter.GetBytes(deviceData.ObjDeviceInfo.MeasurementPeriod);
            byte[] measPeriod = new byte[2] { measurementPeriod[1], measurementPeriod[0] };
            byte startMode = GetStartMode(deviceData.ObjDeviceInfo.StartMode);

            byte[] startTime = new byte[9];
            byte[] timeZone = new byte[3];
            PageTime pageTime = deviceData.ObjDeviceInfo.StartTime;
            try
            {
                DateTime dateTime = new DateTime((int)pageTime.Year, (int)pageTime.Month, (int)pageTime.Date, (int)pageTime.Hour,
                (int)pageTime.Minute, (int)pageTime.Second, (int)pageTime.Millisecond);
                retVal = PackSetTime(dateTime, ref startTime);
            }
            catch (Exception)
            {
                // A start time that does not form a valid DateTime still counts as success. The
                // start-time field is then left as nine zero bytes and packing continues.
                retVal = eReturn.SUCCESS;
            }

            // retVal is SUCCESS here on both start-time paths, so a time zone is parsed whenever
            // one is set. A null time zone leaves the three bytes zero.
            if ((retVal == eReturn.SUCCESS) && (deviceData.ObjDeviceInfo.TimeZone != null))
            {
                string[] timeZ = deviceData.ObjDeviceInfo.TimeZone.Split(' ');
                // Expects two space-separated parts with the offset second, such as "GMT +05:30".
                // That offset gives sign 0, then 0x05 and 0x30. Any other number of parts writes
                // zeros.
                if (timeZ.Length == 2)
                {
                    // An offset with no sign, no colon or no number cannot be packed, so the
                    // block fails.
                    try
                    {
                        // A '+' anywhere in the offset selects sign byte 0; its first occurrence
                        // is removed before splitting on ':'.
                        if (timeZ[1].Contains("+"))
                        {
                            string[] timeZZ = timeZ[1].Remove(timeZ[1].IndexOf('+'), 1).Split(':');
                            timeZone[0] = 0;
                            byte[] timebcd = IntToBCD(Convert.ToInt32(timeZZ[0]));
                            timeZone[1] = timebcd[1];
                            timebcd = IntToBCD(Convert.ToInt32(timeZZ[1]));
                            timeZone[2] = timebcd[1];
                        }
                        else
                        {
                            string[] timeZZ = timeZ[1].Remove(timeZ[1].IndexOf('-'), 1).Split(':');
                            // A '-' offset gets sign byte 1. Hours and minutes keep only the low
                            // BCD byte, so each must be 0–99.
                            timeZone[0] = 1;
                            byte[] timebcd = IntToBCD(Convert.ToInt32(timeZZ[0]));
                            timeZone[1] = timebcd[1];
                            timebcd = IntToBCD(Convert.ToInt32(timeZZ[1]));
                            timeZone[2] = timebcd[1];
                        }
                    }
                    catch (Exception)
                    {
                        return eReturn.FAILURE;
                    }
                }
                else
                {
                    timeZone[0] = 0;
                    timeZone[1] = 0;
                    timeZone[2] = 0;
                }
            }

            //GETTING CONFIG OPERATOR : CONFIG OPERATOR IS VERY SHORT STRING
            byte[] operatorIDString = GetOperatorID(deviceData.ObjDeviceInfo.ConfigOperatorID);

            // Unlike the start time, a config time that is not a valid DateTime fails the whole
            // block.
            byte[] configTime = new byte[9];
            PageTime cfgTime = deviceData.ObjDeviceInfo.ConfigTime;

            try
            {
                DateTime dateTime = new DateTime((int)cfgTime.Year, (int)cfgTime.Month, (int)cfgTime.Date, (int)cfgTime.Hour,
                (int)cfgTime.Minute, (int)cfgTime.Second, (int)cfgTime.Millisecond);
                retVal = PackSetTime(dateTime, ref configTime);
            }
            catch (Exception)
            {
                retVal = eReturn.FAILURE;
            }

            if (retVal == eReturn.SUCCESS)
            {
                setConfig[0] = freq;

                try
                {
                    Array.Copy(measPeriod, 0, setConfig, 1, 2);
                    setConfig[3] = startMode;
                    // The start time is copied even when it was left zero after an invalid date.
                    Array.Copy(startTime, 0, setConfig, 4, 9);
                    Array.Copy(timeZone, 0, setConfig, 13, 3);
                    Array.Copy(operatorIDString, 0, setConfig, 16, 20);
                    Array.Copy(configTime, 0, setConfig, 36, 9);
                }
                catch (Exception)
                {
                    retVal = eReturn.FAILURE;
                }
            }

            return retVal;
        }
        
        private byte GetFreq(float frequency)
        {
            byte frequencyByte = 0;

            // Exact float comparison maps each supported rate to codes 1–13, so 50 gives 6. The
            // 66.7f and 85.7f cases match only that exact float value. Any other rate gives 0.
            if (frequency == 10)
            {
                frequencyByte = 1;
            }
            else if (frequency == 20)
            {
                frequencyByte = 2;
            }
            else if (frequency == 25)
            {
                frequencyByte = 3;
            }
            else if (frequency == 30)
            {
                frequencyByte = 4;
            }
            else if (frequency == 40)
            {
                frequencyByte = 5;
            }
            else if (frequency == 50)
            {
                frequencyByte = 6;
            }
            else if (frequency == 60)
            {
                frequencyByte = 7;
            }
            else if (frequency == 66.7f)
            {
                frequencyByte = 8;
            }
            else if (frequency == 75)
            {
                frequencyByte = 9;
            }
            else if (frequency == 85.7f)
            {
                frequencyByte = 10;
            }
            else if (frequency == 100)
            {
                frequencyByte = 11;
            }
            else if (frequency == 1000)
            {
                frequencyByte = 12;
            }
            else if (frequency == 500)
            {
                frequencyByte = 13;
            }
            else
            {
                frequencyByte = 0;
            }
            return frequencyByte;
        }

        /// <summary>
        /// Maps the exact UI wording to codes 1–4. "Not configured", null, empty or unknown text
        /// all give 0.
        /// </summary>
        private byte GetStartMode(string startMode)
        {
            byte startModeByte = 0;
            if (startMode != null && startMode != "")
            {
                switch (startMode)
                {
                    case "Not configured":
                        startModeByte = 0;
                        break;
                    case "On button press":
                        startModeByte = 1;
                        break;
                    case "On button press - button active":
                        startModeByte = 2;
                        break;
                    case "Immediately on disconnect":
                        startModeByte = 3;
                        break;
                    case "At future time":
                        startModeByte = 4;
                        break;
                    default:
                        startModeByte = 0;
                        break;
                }
            }
            return startModeByte;
        }

        /// <summary>
        /// Same padding and encoding as GetStudyCenter, with a 20-byte width.
        /// </summary>
        private byte[] GetOperatorID(string operatorID)
        {
            byte[] operatorIDBytes = new byte[20];

            if (operatorID != null && operatorID != "")
            {
                int strLen = operatorID.Length;
                if (strLen != 20)
                {
                    for (int i = 0; i < 20 - strLen; i++)
                    {
                        operatorID = operatorID + " ";
                    }
                }
                string hexString = ConvertToHex(operatorID);
                operatorIDBytes = StringToByteArray(hexString);
            }

            return operatorIDBytes;
        }
    }
}
