using System;
using System.Collections.Generic;

namespace GeneaPCDriver
{
    // Enum: Defines all possible commands
    enum Commands
    {
        /// <summary>
        /// Each value is sent as the first byte of a command packet, numbered from 1, so inserting
        /// or reordering members changes what the logger receives for every command after that
        /// point.
        /// </summary>
        COMMAND_GETSTATUS = 1,
        COMMAND_ERASE,
        COMMAND_SETTRIALINFO,
        COMMAND_GETTRIALINFO,
        COMMAND_GETMEMORY,
        COMMAND_SETTIME,
        COMMAND_GETID,
        COMMAND_GETCONFIG,
        COMMAND_SETCONFIG,
        COMMAND_GETSUBINFO,
        COMMAND_SETSUBINFO,
        COMMAND_GETCALIB,
        COMMAND_SETFIRMWARE,
        COMMAND_SETSERIALNO,
        COMMAND_SETLIGHTCALIB,
        COMMAND_SETACCELCALIB,
        COMMAND_SETACCELRANGE,
        COMMAND_GETDATA,
        COMMAND_MANUFTESTPASS,
        COMMAND_RESETLIGHT,
        COMMAND_SYNCTIME
    }

    /// <summary>
    /// interface defines all functions of geneag3 command driver
    /// function is abstract without body (Shall not be implemented) 
    /// and derived class shall implement interface's all methods
    /// </summary>
    interface IGeneaG3CommandInterface
    {
        bool InitialiseDevice(string devicePathName);
        eReturn GetDeviceStatus(ref byte[] statusBuffer);
        eReturn Erase();
        eReturn SetTime(byte[] timeBuffer);
        eReturn GetDeviceInfo(ref byte[] deviceInfoBuffer);
        eReturn GetConfiguration(ref byte[] configInfoBuffer);
        eReturn SetConfiguration(byte[] configInfoBuffer);
        eReturn GetTrialInfo(ref byte[] trialInfoBuffer);
        eReturn SetTrialInfo(byte[] trialInfoBuffer);
        eReturn GetSubjectInfo(ref byte[] subInfoBuffer);
        eReturn SetSubjectInfo(byte[] subInfoBuffer);
        eReturn GetMemoryUsed(ref byte[] memoryStatusBuffer);
        eReturn GetRecordedData(byte[] startingPageNo, byte[] noOfPages, List<byte[]> recordedDataBuffer);
        eReturn GetCalibInfo(ref byte[] calibInfoBuffer);
        eReturn SetSerialNumber(byte[] serialNumberBuffer);
        eReturn SetLightCalib(byte[] lightCalibBuffer);
        eReturn SetAccelCalib(byte[] accelCalibBuffer);
        eReturn SetAccelRange(byte[] accelRangeBuffer);
        eReturn SetFirmware(byte[] upgradeFirmwareBuffer);
        eReturn SyncTime(ref byte[] syncTimeBuffer);
    }

    /// <summary>
    /// Class Defines all geneag3 commands definitions
    /// class Inherited from interface and implements all methods of inreface
    /// </summary>
    public class GENEAG3WinUSBPCDriver : IGeneaG3CommandInterface
    {
        /// <summary>
        /// Object of winusb for communication service
        /// </summary>
        WinUSBCommunication m_ObjWinUSBCommunication = new WinUSBCommunication();

        /// <summary>
        /// Constant define Ok response for if error has occoured in operation
        /// </summary>

        string m_StrOK = "4f4b";
        /// <summary>
        /// Compared case-insensitively against the hex string of the first two reply bytes, as
        /// m_StrOK is; these two codes map to DEVICE_BUSY and ERROR_INCORRECT_PASSWORD.
        /// </summary>
        string m_StrBusy = "4259";
        string m_StrIncorrectPassword = "4550";

        /// <summary>
        /// Passed to FlushReadBuffer whenever a bulk transfer in GetRecordedData ends in
        /// ERROR_SEM_TIMEOUT.
        /// </summary>
        uint FLUSH_READ_TIMEOUT = 4000;

        /// <summary>
        /// This function intialises the winusb driver functionality
        /// and obtains the device path name
        /// </summary>
        /// <param name="devicePathName"></param>
        public bool InitialiseDevice(string devicePathName)
        {
            // Every other command uses the handle opened here, so this has to succeed before any
            // of them is called.
            return m_ObjWinUSBCommunication.InitializeDevice(devicePathName);
        }

        /// <summary>
        /// This function returns the device status byte defines
        /// logging in progress/error/memory usage status
        /// </summary>
        /// <param name="deviceStatusData"></param>
        public eReturn GetDeviceStatus(ref byte[] deviceStatusData)
        {
            // command Variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_GETSTATUS) };
            // Every method keeps the same layering: a failed write or read gives
            // ERROR_DEVICE_COMMUNICATION, a failed copy gives FAILURE, and a reply other than OK
            // gives ERROR_FIRMWARE.
            eReturn err_ret = eReturn.FAILURE;

            // send command through control write fucntion
            err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // responseData array receives data from control read
                byte[] responseData = new byte[20];

                // response array stores the response of the operation
                byte[] responseofOperation = new byte[2];

                // read response
                err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // statusDataLength get the length of low level device buffer
                    int statusDataLength = deviceStatusData.Length;

                    // strResponse stores string of responseofOperation in human readable form
                    string strResponse = string.Empty;

                    // The reply is 20 bytes: a two-byte code, then status bytes. A caller buffer
                    // longer than 18 throws, and that is reported as FAILURE before the code is
                    // checked.
                    try
                    {
                        // from the response data first 2 bytes are stored in responseofOperation 
                        // array variable from 0 to index 2
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);

                        // remaining bytes are stored in deviceStatusData
                        // array variable from 2 to statusDataLenght
                        Array.Copy(responseData, 2, deviceStatusData, 0, statusDataLength);

                        // convert the response of operation from hex to string
                        strResponse = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                        // At this point the copy has worked but the reply code has not yet been
                        // checked.
                        err_ret = eReturn.SUCCESS;
                    }

                    catch
                    {
                        // error in execution of try block
                        err_ret = eReturn.FAILURE;
                    }

                    // When the copy fails, FAILURE is returned even if the device replied OK.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The status bytes are already in the caller buffer, so they stay there
                        // even when the code turns out not to be OK.
                        err_ret = eReturn.FAILURE;

                        // compare the response with comparestring
                        if (string.Compare(strResponse, m_StrOK, true) == 0)
                        {
                            // operation got succeed set return value as success
                            err_ret = eReturn.SUCCESS;
                        }
                        else
                        {
                            // error in the firmware response, 
                            // set return value to device firmware error
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // error specified in the return value
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // error specified in the return value
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Exactly one result code is returned, and no exception reaches the caller.
            return err_ret;
        }


    

        /// <summary>
        /// This function erases all the data 
        /// to perform logging
        /// </summary>
        public eReturn Erase()
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_ERASE) };
            // Erase is the only getter-style command here that also recognises the busy reply.
            eReturn err_ret = eReturn.FAILURE;

            // send command through control write function
            err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // response array stores the response of the operation
                byte[] responseofOperation = new byte[2];

                // read response
                err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseofOperation);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // convert the response of operation from hex to string
                    string strResponseOfOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                    // compare the response with comparestring
                    if (string.Compare(strResponseOfOperation, m_StrOK, true) == 0)
                    {
                        // The reply is only the two-byte code and carries no payload.
                        err_ret = eReturn.SUCCESS;
                    }
                    else if (string.Compare(strResponseOfOperation, m_StrBusy, true) == 0)
                    {
                        // A busy reply is kept apart from ERROR_FIRMWARE so the caller can retry
                        // the erase.
                        err_ret = eReturn.DEVICE_BUSY;
                    }
                    // else of strbusy for error firmware
                    else
                    {
                        // Any code other than OK or busy ends up here.
                        err_ret = eReturn.ERROR_FIRMWARE;
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the write worked but the read of the reply did not.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // The read is not tried once the command write has failed.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            return err_ret;
        }

        /// <summary>
        /// This function sets device clock value
        /// </summary>
        /// <param name="timeBuffer"></param>
        public eReturn SetTime(byte[] timeBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[10];
            // Layout is the command byte followed by up to 9 time bytes. Unused tail bytes remain
            // zero, so a shorter timeBuffer is sent zero-padded.
            command[0] = Convert.ToByte(Commands.COMMAND_SETTIME);

            // A timeBuffer longer than 9 bytes makes the copy throw, which returns FAILURE without
            // anything being sent.
            int timeLength = timeBuffer.Length;
            // FAILURE stands for a host-side packing error, and nothing reaches the device in that
            // case.
            eReturn err_ret = eReturn.FAILURE;

            try
            {
                // Copying starts at index 1 because index 0 holds the command code.
                Array.Copy(timeBuffer, 0, command, 1, timeLength);
                // Marks that packing worked, so the send may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // error in execution of try block
                err_ret = eReturn.FAILURE;
            }

            // The control write is attempted only after the packet was built in full.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;

                // send command through control write function
                err_ret = m_ObjWinUSBCommunication.ControlWrite(command);


                // A write that fails leaves the device unchanged as far as this code can tell, and
                // no reply is read.
                if (err_ret == eReturn.SUCCESS)
                {
                    // response array stores the response of the operation
                    byte[] responseofOperation = new byte[2];

                    // read response
                    err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseofOperation);

                    // if above operation suceeds then proceed for further operation
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // convert the response of operation from hex to string
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                        // compare the response with comparestring
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // There is no password branch for the clock, so any reply other than
                            // OK is reported as ERROR_FIRMWARE.
                            err_ret = eReturn.SUCCESS;
                        }
                        else
                        {
                            // set return value to firmware error,
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // The write succeeded but no reply was read, so the clock state is
                        // unknown.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the command write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single code covering packing, transfer and reply.
            return err_ret;
        }

        /// <summary>
        ///  This function returns device ID information
        /// </summary>
        /// <param name="deviceInfoBuffer"></param>
        public eReturn GetDeviceInfo(ref byte[] deviceInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_GETID) };
            // The ID exchange goes over bulk transfers, while status and configuration use control
            // transfers.
            eReturn err_ret = eReturn.FAILURE;

            // send command through bulk write function
            err_ret = m_ObjWinUSBCommunication.BulkWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // The reply is 454 bytes: a two-byte code and up to 452 ID bytes. A larger
                // deviceInfoBuffer returns FAILURE.
                byte[] responseData = new byte[454];
                // This receives the two-byte reply code split off from responseData.
                byte[] responseofOperation = new byte[2];

                // read response
                err_ret = m_ObjWinUSBCommunication.BulkRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {

                    // The caller decides how many ID bytes to take, and they are copied from
                    // offset 2.
                    int deviceInfoLength = deviceInfoBuffer.Length;
                    // This stays empty when the copy throws, though in that case it is never
                    // compared.
                    string strResponseofOperation = string.Empty;

                    // Both copies are inside one try, so any length mismatch is reported as
                    // FAILURE.
                    try
                    {

                        // The first two bytes are always the reply code.
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);
                        // ID bytes are copied into the caller buffer before the code is checked.
                        Array.Copy(responseData, 2, deviceInfoBuffer, 0, deviceInfoLength);

                        // convert the hexcadecimal values to string
                        strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // This marks only that the copy worked; the reply code still has to be OK.
                        err_ret = eReturn.SUCCESS;
                    }

                    catch
                    {
                        // Reached when deviceInfoBuffer is larger than the 452 payload bytes.
                        err_ret = eReturn.FAILURE;
                    }

                    // The code comparison is skipped when the copy has failed.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The comparison that follows always replaces this value.
                        err_ret = eReturn.FAILURE;
                        // The check ignores case, so a hex string in upper or lower case both
                        // match.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // ID bytes are valid only when this value is returned.
                            err_ret = eReturn.SUCCESS;
                        }

                        else
                        {
                            // Any reply code other than OK leads here, and no busy or password
                            // code is recognised.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the bulk read of the reply fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // Reached when the bulk write of the command fails.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Returns one code; deviceInfoBuffer may already hold bytes even when the result is
            // not SUCCESS.
            return err_ret;
        }

        /// <summary>
        ///  This function returns device configuration information
        /// </summary>
        /// <param name="configInfoBuffer"></param>
        public eReturn GetConfiguration(ref byte[] configInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_GETCONFIG) };
            // The configuration is read back over a control transfer.
            eReturn err_ret = eReturn.FAILURE;

            // send command through control write function
            err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // responseData array receives data from control read
                byte[] responseData = new byte[47];

                // response array stores the response of the operation
                byte[] responseofOperation = new byte[2];

                // read response
                err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // configInfoLength stores the length of lower level buffer
                    int configInfoLength = configInfoBuffer.Length;
                    // The reply is 47 bytes: two code bytes and 45 configuration bytes, so
                    // configInfoBuffer can take at most 45.
                    string strResponseofOperation = string.Empty;

                    // A buffer longer than 45 bytes throws inside this try and is reported as
                    // FAILURE.
                    try
                    {
                        // copy first two bytes into responseofOperation variable 
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);

                        // copy remaining bytes into configInfoBuffer
                        Array.Copy(responseData, 2, configInfoBuffer, 0, configInfoLength);

                        // converts responseofOperation varible from binary to string 
                        // for comparison purpose
                        strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // This marks only that the copy worked; the reply code still has to be OK.
                        err_ret = eReturn.SUCCESS;
                    }
                    catch
                    {
                        // Reached when configInfoBuffer exceeds the 45 payload bytes.
                        err_ret = eReturn.FAILURE;
                    }
                    // The code comparison is skipped when the copy has failed.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The comparison that follows always replaces this value.
                        err_ret = eReturn.FAILURE;

                        // compare string shall be ok for successful operation
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // Configuration bytes are valid only when this value is returned.
                            err_ret = eReturn.SUCCESS;
                        }
                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the control read fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // Reached when the control write fails.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This function sets device configuration information
        /// </summary>
        /// <param name="configInfoBuffer"></param>
        public eReturn SetConfiguration(byte[] configInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[46];
            // The packet is 46 bytes, the command plus 45 configuration bytes, which is the size
            // GetConfiguration returns. A shorter input is sent zero-padded.
            command[0] = Convert.ToByte(Commands.COMMAND_SETCONFIG);
            // More than 45 bytes makes the copy throw, and FAILURE is returned without anything
            // being sent.
            int configInfoLength = configInfoBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;
            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(configInfoBuffer, 0, command, 1, configInfoLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when configInfoBuffer holds more than 45 bytes.
                err_ret = eReturn.FAILURE;
            }
            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;
                // send command through control write function
                err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // response array stores the response of the operation
                    byte[] responseofOperation = new byte[2];
  
                    // read response
                    err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseofOperation);

                    // if above operation suceeds then proceed for further operation
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The reply is only the two-byte code.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                        // compare string shall be ok for successful operation
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // Returned only for an OK reply.
                            err_ret = eReturn.SUCCESS;
                        }
                        else
                        {
                            // Any code other than OK leads here, and a password reply is not
                            // recognised.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the control read fails after the write.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the control write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This function returns trial informtion status
        /// trial information available only in pro device user definable variables to customize
        /// logger device operation
        /// </summary>
        /// <param name="trialInfoBuffer"></param>
        public eReturn GetTrialInfo(ref byte[] trialInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_GETTRIALINFO) };
            // Trial information travels over bulk transfers.
            eReturn err_ret = eReturn.FAILURE;

            // send command through bulk write function
            err_ret = m_ObjWinUSBCommunication.BulkWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // The reply is 182 bytes: two code bytes and up to 180 trial bytes, which matches
                // the 180-byte payload of SetTrialInfo.
                byte[] responseData = new byte[182];
                // This receives the two-byte reply code.
                byte[] responseofOperation = new byte[2];

                // A failed bulk read is reported as ERROR_DEVICE_COMMUNICATION below.
                err_ret = m_ObjWinUSBCommunication.BulkRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // The caller decides how many trial bytes to take.
                    int trialInfoLength = trialInfoBuffer.Length;
                    // This stays empty when the copy throws.
                    string strResponseofOperation = string.Empty;

                    // A trialInfoBuffer longer than 180 bytes throws here, which gives FAILURE.
                    try
                    {

                        // The first two bytes are the reply code.
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);
                        // Trial bytes are copied into the caller buffer before the code is
                        // checked.
                        Array.Copy(responseData, 2, trialInfoBuffer, 0, trialInfoLength);

                        // convert the hexcadecimal values to string
                        strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // This marks only that the copy worked; the reply code still has to be OK.
                        err_ret = eReturn.SUCCESS;
                    }

                    catch
                    {
                        // Reached when trialInfoBuffer exceeds the 180 payload bytes.
                        err_ret = eReturn.FAILURE;
                    }

                    // The code comparison is skipped when the copy has failed.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The comparison that follows always replaces this value.
                        err_ret = eReturn.FAILURE;

                        // The check ignores case when comparing against the OK code.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // Trial bytes are valid only when this value is returned.
                            err_ret = eReturn.SUCCESS;
                        }

                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the bulk read fails.
                    err_ret =eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // Reached when the bulk write fails.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        ///  This function sets trial informtion status 
        /// trial information available only in pro device user definable variables to customize
        /// logger device operation
        /// </summary>
        /// <param name="trialInfoBuffer"></param>
        public eReturn SetTrialInfo(byte[] trialInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[181];
            // The packet is 181 bytes, the command plus 180 trial bytes. A shorter input is sent
            // zero-padded.
            command[0] = Convert.ToByte(Commands.COMMAND_SETTRIALINFO);
            // More than 180 bytes makes the copy throw and returns FAILURE without sending.
            int trialInfoLength = trialInfoBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;
            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(trialInfoBuffer, 0, command, 1, trialInfoLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when trialInfoBuffer holds more than 180 bytes.
                err_ret = eReturn.FAILURE;
            }
            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;

                // send command through bulk write function
                err_ret = m_ObjWinUSBCommunication.BulkWrite(command);

                // No reply is read when the write has failed.
                if (err_ret == eReturn.SUCCESS)
                {
                    // The reply is only the two-byte code.
                    byte[] responseofOperation = new byte[2];
                    // The reply comes back on the same bulk pipe as the write.
                    err_ret = m_ObjWinUSBCommunication.BulkRead(ref responseofOperation);

                    // The code is compared only after a successful read.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // Converts the reply code to its hex string for the comparison.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                        // Any reply other than OK fails, and no password code is recognised.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The trial details were accepted by the device.
                            err_ret = eReturn.SUCCESS;
                        }
                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the bulk read fails.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the bulk write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        ///  This function returns subject informtion status
        /// </summary>
        /// <param name="subInfoBuffer"></param>
        public eReturn GetSubjectInfo(ref byte[] subInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_GETSUBINFO) };
            // Subject information travels over bulk transfers.
            eReturn err_ret = eReturn.FAILURE;

            // send command through bulk write function
            err_ret = m_ObjWinUSBCommunication.BulkWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // responseData variable holds the data from bulk read
                byte[] responseData = new byte[133];

                // response array stores the response from bulk read of the operation
                byte[] responseofOperation = new byte[2];

                // The reply is 133 bytes: two code bytes and up to 131 subject bytes, which
                // matches the SetSubjectInfo payload.
                err_ret = m_ObjWinUSBCommunication.BulkRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // subInfoLength store the length of fuinction varible
                    int subInfoLength = subInfoBuffer.Length;

                    // strResposeofOperation string stores the string value of 2 byte response 
                    string strResponseofOperation = string.Empty;

                    // A subInfoBuffer longer than 131 bytes throws here, which gives FAILURE.
                    try
                    {
                        // stores first 2 byte value in responseofOperation variable
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);

                        // stores the remainig value in subInfoBuffer variable
                        Array.Copy(responseData, 2, subInfoBuffer, 0, subInfoLength);

                        // converting 2 byte response in string for comparison
                        strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // This marks only that the copy worked; the reply code still has to be OK.
                        err_ret = eReturn.SUCCESS;
                    }

                    catch
                    {
                        // Reached when subInfoBuffer exceeds the 131 payload bytes.
                        err_ret = eReturn.FAILURE;
                    }

                    // comparing 2 byte response to passstring
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The comparison that follows always replaces this value.
                        err_ret = eReturn.FAILURE;

                        // The check ignores case when comparing against the OK code.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // Subject bytes are valid only when this value is returned.
                            err_ret = eReturn.SUCCESS;
                        }

                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the bulk read fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // Reached when the bulk write fails.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Returns one code; subInfoBuffer may already hold bytes even when the result is not
            // SUCCESS.
            return err_ret;
        }

        /// <summary>
        /// This function sets subject informtion status 
        /// </summary>
        /// <param name="subInfoBuffer"></param>
        public eReturn SetSubjectInfo(byte[] subInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[132];
            // The packet is 132 bytes, the command plus 131 subject bytes. A shorter input is sent
            // zero-padded.
            command[0] = Convert.ToByte(Commands.COMMAND_SETSUBINFO);

            // More than 131 bytes makes the copy throw and returns FAILURE without sending.
            int subInfoLength = subInfoBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;

            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(subInfoBuffer, 0, command, 1, subInfoLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when subInfoBuffer holds more than 131 bytes.
                err_ret = eReturn.FAILURE;
            }
            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;

                // send command through bulk write function
                err_ret = m_ObjWinUSBCommunication.BulkWrite(command);

                // No reply is read when the write has failed.
                if (err_ret == eReturn.SUCCESS)
                {
                    // The reply is only the two-byte code.
                    byte[] responseofOperation = new byte[2];
                    // The reply comes back on the same bulk pipe as the write.
                    err_ret = m_ObjWinUSBCommunication.BulkRead(ref responseofOperation);

                    // The code is compared only after a successful read.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // Converts the reply code to its hex string for the comparison.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                        // Any reply other than OK fails.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The subject details were accepted by the device.
                            err_ret = eReturn.SUCCESS;
                        }
                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the bulk read fails.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the bulk write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This function returns memory usage status 
        /// </summary>
        /// <param name="memoryStatusBuffer"></param>
        public eReturn GetMemoryUsed(ref byte[] memoryStatusBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_GETMEMORY) };
            // Memory use is read over a control transfer.
            eReturn err_ret = eReturn.FAILURE;

            // send command through control write function
            err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // responseData variable holds the data from control read
                byte[] responseData = new byte[5];

                // response array stores the response of the operation
                byte[] responseofOperation = new byte[2];

                // The reply is 5 bytes: two code bytes and 3 memory bytes, so memoryStatusBuffer
                // can take at most 3.
                err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // memoryStatuslength variable stores the length of low level function variable
                    int memoryStatuslength = memoryStatusBuffer.Length;
                    // This stays empty when the copy throws.
                    string strResponseofOperation = string.Empty;

                    // A buffer longer than 3 bytes throws here, which gives FAILURE.
                    try
                    {
                        // copies first 2 byte value in responseofOperation variable
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);

                        // copies remaining byte value in memoryStatusBuffer variable
                        Array.Copy(responseData, 2, memoryStatusBuffer, 0, memoryStatuslength);

                        // converts 2 byte response to string
                        strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // This marks only that the copy worked; the reply code still has to be OK.
                        err_ret = eReturn.SUCCESS;
                    }

                    catch
                    {
                        // Reached when memoryStatusBuffer exceeds the 3 payload bytes.
                        err_ret = eReturn.FAILURE;
                    }

                    // The code comparison is skipped when the copy has failed.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The comparison that follows always replaces this value.
                        err_ret = eReturn.FAILURE;

                        // comparing 2 byte response to passstring
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The memory bytes are valid only when this value is returned.
                            err_ret = eReturn.SUCCESS;
                        }

                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the control read fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // Reached when the control write fails.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This function returns subject recorded data status 
        /// how mnay pages to be read specified on startingPageno and noOfPages
        /// </summary>
        /// <param name="startingPageNo"></param>
        /// <param name="noOfPages"></param>
        /// <param name="recordedDataBuffer"></param>
        public eReturn GetRecordedData(byte[] startingPageNo, byte[] noOfPages, List<byte[]> recordedDataBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[7];
            // The page count is taken as three bytes, with noOfPages[0] as the most significant.
            // They are reversed into a little-endian int with a zero top byte. For example
            // {0x00,0x01,0x02} gives 0x000102, which is 258 pages. noOfPages needs at least 3
            // elements, or this throws outside the try.
            byte[] pageCountBytes = new byte[4] { noOfPages[2], noOfPages[1], noOfPages[0], 0 };

            // Layout is the command byte, 3 start-page bytes, then 3 page-count bytes in the same
            // byte order as the caller gives them.
            command[0] = Convert.ToByte(Commands.COMMAND_GETDATA);
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;

            // A startingPageNo longer than 3 bytes throws here and returns FAILURE without
            // sending.
            try
            {
                // The start page fills indices 1 to 3.
                Array.Copy(startingPageNo, 0, command, 1, startingPageNo.Length);
                // The count goes at index 4 and uses startingPageNo.Length as its length, so both
                // arrays are expected to be 3 bytes long.
                Array.Copy(noOfPages, 0, command, 4, startingPageNo.Length);

                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when either array does not fit its slot.
                err_ret = eReturn.FAILURE;
            }
            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write loop below replaces this value.
                err_ret = eReturn.FAILURE;

                // [2018/12/28] if response counter is having value greater we consider it as error condition;
                // pir it as counter may increment but winusb driver raises timeout error;
                // send buffer flush command;
                for (int i = 0; i < 10; i++)
                {
                    // send command through bulk write function
                    err_ret = m_ObjWinUSBCommunication.BulkWrite(command);
                    // Only a semaphore timeout is retried, with at most 10 writes. Any other
                    // result, success or error, ends the loop at once.
                    if (err_ret != eReturn.ERROR_SEM_TIMEOUT)
                    {
                        // Leaving here keeps the result of the last write.
                        break;
                    }
                    // Flushing the read side before the next write keeps stale bytes from a
                    // timed-out exchange out of the next reply.
                    m_ObjWinUSBCommunication.FlushReadBuffer(FLUSH_READ_TIMEOUT);
                }
                // If all 10 writes time out, this test fails and ERROR_DEVICE_COMMUNICATION is
                // returned.
                if (err_ret == eReturn.SUCCESS)
                {
                    // pageCount variable stores the integer conversion value of pageCountBytes
                    int pageCount = BitConverter.ToInt32(pageCountBytes, 0);

                    // responsedata array contains the data requested from the device
                    byte[] responseData = new byte[1824 * pageCount];
                    // Each page takes 1824 bytes in the reply: two code bytes and 1822 data bytes.
                    // For 258 pages that is 470592 bytes.
                    byte[] responseofOperation = new byte[2];

                    // responseCounter is the counter variable for number of bytes transferred
                    // read value greater than 32k bytes not possible
                    // hence expecting exact response size interger value is sufficinet
                    uint responseCounter = 0;

                    // read bulk data
                    err_ret = m_ObjWinUSBCommunication.BulkRead(ref responseData, out responseCounter);

                    // if firmware responds with the bytes less than 1824 bytes 
                    // then it is an firmware error, 
                    // as firmware not responding properly, 
                    // the driver keeps on waiting for data 
                    // and does waits till the timout expires,
                    // no data stale to read the condition

                    if (eReturn.ERROR_SEM_TIMEOUT == err_ret)
                    {
                        // send buffer flush command
                        m_ObjWinUSBCommunication.FlushReadBuffer(FLUSH_READ_TIMEOUT);

                        // clear array position from responseCounter to end of 32K+1824 bytes
                        for (uint i = responseCounter; i < responseData.Length; i++)
                        {
                            // A read that times out counts as a short reply. Bytes past
                            // responseCounter are zeroed so that unfilled pages come out as all
                            // zeros rather than as leftover data.
                            responseData[i] = 0x00;
                        }

                        // set error return value as success
                        err_ret = eReturn.SUCCESS;
                    }

                    // A timeout has been turned into SUCCESS above, so only other read errors skip
                    // the split.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // convert data variable initialsed to 0
                        int pageOffset = 0;

                        // for loop for (noOfPages[0] * 1824)
                        for (int i = 0; i < pageCount; i++)
                        {
                            // variable for storing section of 1822 bytes of data
                            byte[] data = new byte[1822];

                            // strresponse variable stores the string response 
                            string strResponseofOperation = string.Empty;

                            // The copies stay inside responseData because its length is exactly
                            // 1824 times the page count.
                            try
                            {
                                // copy from overall response array to responseofOperation array
                                Array.Copy(responseData, pageOffset, responseofOperation, 0, 2);

                                // stores remaining bytes into data variable
                                // data length always = 1822
                                int dataLength = data.Length;
                                // Data starts 2 bytes into each 1824-byte page, just after that
                                // page's code.
                                Array.Copy(responseData, pageOffset + 2, data, 0, dataLength);

                                // converts first 2 byte response to string
                                strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                                // set return value as success
                                err_ret = eReturn.SUCCESS;
                            }

                            catch
                            {
                                // A copy failure here leaves err_ret at FAILURE, and the page is
                                // not added.
                                err_ret = eReturn.FAILURE;
                            }

                            // if above operation suceeds then proceed for further operation
                            if (err_ret == eReturn.SUCCESS)
                            {
                                // set return value as failure
                                err_ret = eReturn.FAILURE;

                                // compare the string with passstring to 
                                // decide success or failure of operation
                                if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                                {
                                    // In case of successful response 
                                    // store the data in data buffer
                                    recordedDataBuffer.Add(data);
                                    // Pages are added in request order, so list index i is start
                                    // page plus i.
                                    err_ret = eReturn.SUCCESS;
                                }

                                else
                                {
                                    // for unussessfull response clear the data buffer with size 1822 
                                    // and array positions 0
                                    Array.Clear(data, 0, data.Length);
                                    // store it in recorded data buffer
                                    recordedDataBuffer.Add(data);
                                    // A page whose code is not OK, including one zero-filled after
                                    // a timeout, is still added as 1822 zero bytes and counted as
                                    // success. The list length always equals the requested page
                                    // count, and the caller cannot tell a bad page from a page of
                                    // zeros.
                                    err_ret = eReturn.SUCCESS;
                                }
                            }
                            // 1824 bytes in each iteration
                            pageOffset = pageOffset + 1824;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the bulk read fails with anything other than a timeout.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }

                }

                // else of control write for error device firmware
                else
                {
                    // Reached when all write attempts fail or a write fails with a non-timeout
                    // error.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // SUCCESS does not mean every page came back with an OK code.
            return err_ret;
        }

        /// <summary>
        ///  This function closes device handle of winusb port
        /// </summary>
        public bool Uninitialise()
        {
            // The other commands need InitialiseDevice to run again after this call.
            return m_ObjWinUSBCommunication.CloseDeviceHandle();
        }

        /// <summary>
        /// This function returns calibration info from device 
        /// as dirtails, it will have info from the factory that has been 
        /// flashed initially to device like light calib value, accel calib hard sensitiviy ranges 
        /// </summary>
        /// <param name="calibInfoBuffer"></param>
        public eReturn GetCalibInfo(ref byte[] calibInfoBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_GETCALIB) };
            // Starts at SUCCESS, but the write result replaces it straight away.
            eReturn err_ret = eReturn.SUCCESS;

            // send command through control write function
            err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // responseData variable holds the data from control read
                byte[] responseData = new byte[30];

                // response array stores the response of the operation
                byte[] responseofOperation = new byte[2];

                // The reply is 30 bytes: two code bytes and up to 28 calibration bytes.
                err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // calibInfoLength holds the length of lower level buffer
                    int calibInfoLength = calibInfoBuffer.Length;
                    // This stays empty when the copy throws.
                    string strResponseofOperation = string.Empty;

                    // A calibInfoBuffer longer than 28 bytes throws here, which gives FAILURE.
                    try
                    {
                        // coying 2 bytes into responseofOperation from 0 + (responseData length)
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);

                        // coying remaining bytes into calibInfoBuffer from 0 + (responseData length)
                        Array.Copy(responseData, 2, calibInfoBuffer, 0, calibInfoLength);

                        // Converts the reply code to its hex string for the comparison.
                        strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                        // This marks only that the copy worked; the reply code still has to be OK.
                        err_ret = eReturn.SUCCESS;
                    }
                    catch
                    {
                        // Reached when calibInfoBuffer exceeds the 28 payload bytes.
                        err_ret = eReturn.FAILURE;
                    }

                    // The code comparison is skipped when the copy has failed.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The comparison that follows always replaces this value.
                        err_ret = eReturn.FAILURE;

                        // comparing string shall be $ok for successfull operation
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // Calibration bytes are valid only when this value is returned.
                            err_ret = eReturn.SUCCESS;
                        }
                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the control read fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // Reached when the control write fails.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This command sets the serial number in the logger 
        /// used when user sets the logger status: 'd'.
        /// </summary>
        /// <param name="serialNumberBuffer"></param>
        public eReturn SetSerialNumber(byte[] serialNumberBuffer)
        {

            // command variable set with commands to be sent
            byte[] command = new byte[20];
            // The packet is 20 bytes, the command plus up to 19 serial-number bytes, with the
            // unused tail zero-padded.
            command[0] = Convert.ToByte(Commands.COMMAND_SETSERIALNO);

            // More than 19 bytes makes the copy throw and returns FAILURE without sending.
            int serialNumberLength = serialNumberBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;

            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(serialNumberBuffer, 0, command, 1, serialNumberLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when serialNumberBuffer holds more than 19 bytes.
                err_ret = eReturn.FAILURE;
            }
            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;
                // The serial number is written over a control transfer.
                err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // response array stores the response of the operation
                    byte[] responseofOperation = new byte[2];

                    // read response
                    err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseofOperation);

                    // if above operation suceeds then proceed for further operation
                    if (err_ret == eReturn.SUCCESS)
                    {

                        // The reply is only the two-byte code.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // This write can also be refused with the password code, which is kept
                        // apart from other firmware errors.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The serial number was accepted by the device.
                            err_ret = eReturn.SUCCESS;
                        }
                        else if (string.Compare(strResponseofOperation, m_StrIncorrectPassword, true) == 0)
                        {
                            // The device refused the write with the incorrect-password code.
                            err_ret = eReturn.ERROR_INCORRECT_PASSWORD;
                        }
                        else
                        {
                            // Any code other than OK or the password code leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the control read fails.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the control write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This command sets the light sensor calibration in the logger
        /// </summary>
        /// <param name="lightCalibBuffer"></param>
        public eReturn SetLightCalib(byte[] lightCalibBuffer)
        {
            // The packet is 16 bytes, the command plus up to 15 light-calibration bytes, with the
            // unused tail zero-padded.
            byte[] command = new byte[16];
            // The command code goes in index 0, ahead of the payload.
            command[0] = Convert.ToByte(Commands.COMMAND_SETLIGHTCALIB);
            // More than 15 bytes makes the copy throw and returns FAILURE without sending.
            int lightCalibLength = lightCalibBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;

            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(lightCalibBuffer, 0, command, 1, lightCalibLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when lightCalibBuffer holds more than 15 bytes.
                err_ret = eReturn.FAILURE;
            }

            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;
                // Light calibration is written over a control transfer.
                err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // response array stores the response of the operation
                    byte[] responseofOperation = new byte[2];

                    // read response
                    err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseofOperation);

                    // if above operation suceeds then proceed for further operation
                    if (err_ret == eReturn.SUCCESS)
                    {

                        // The reply is only the two-byte code.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // The incorrect-password code is recognised as well as OK.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The light calibration was accepted by the device.
                            err_ret = eReturn.SUCCESS;
                        }
                        else if (string.Compare(strResponseofOperation, m_StrIncorrectPassword, true) == 0)
                        {
                            // The device refused the write with the incorrect-password code.
                            err_ret = eReturn.ERROR_INCORRECT_PASSWORD;
                        }

                        else
                        {
                            // Any other reply code leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the control read fails.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the control write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This command sets the accelerometer offset scale in the logger
        /// used to reaqcuire factory calibration
        /// </summary>
        /// <param name="accelCalibBuffer"></param>
        /// 
        public eReturn SetAccelCalib(byte[] accelCalibBuffer)
        {
            // The packet is 26 bytes, the command plus up to 25 accelerometer-calibration bytes,
            // with the unused tail zero-padded.
            byte[] command = new byte[26];
            // The command code goes in index 0, ahead of the payload.
            command[0] = Convert.ToByte(Commands.COMMAND_SETACCELCALIB);
            // More than 25 bytes makes the copy throw and returns FAILURE without sending.
            int accelCalibLength = accelCalibBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;

            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(accelCalibBuffer, 0, command, 1, accelCalibLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when accelCalibBuffer holds more than 25 bytes.
                err_ret = eReturn.FAILURE;
            }
            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;
                // Accelerometer calibration is written over a control transfer.
                err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // response array stores the response of the operation
                    byte[] responseofOperation = new byte[2];

                    // read response
                    err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseofOperation);

                    // if above operation suceeds then proceed for further operation
                    if (err_ret == eReturn.SUCCESS)
                    {

                        // The reply is only the two-byte code.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // The incorrect-password code is recognised as well as OK.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The accelerometer calibration was accepted by the device.
                            err_ret = eReturn.SUCCESS;
                        }
                        else if (string.Compare(strResponseofOperation, m_StrIncorrectPassword, true) == 0)
                        {
                            // The device refused the write with the incorrect-password code.
                            err_ret = eReturn.ERROR_INCORRECT_PASSWORD;
                        }
                        else
                        {
                            // Any other reply code leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the control read fails.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the control write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This command sets the accelerometer sensitivity range in the logger.
        /// range include 8g/4g/2g/1g etc.
        /// sensitivity range can be upgrage through this function
        /// </summary>
        /// <param name="accelRangeBuffer"></param>
        /// 
        public eReturn SetAccelRange(byte[] accelRangeBuffer)
        {
            // The packet is 55 bytes, the command plus up to 54 range bytes, with the unused tail
            // zero-padded.
            byte[] command = new byte[55];
            // The command code goes in index 0, ahead of the payload.
            command[0] = Convert.ToByte(Commands.COMMAND_SETACCELRANGE);

            // More than 54 bytes makes the copy throw and returns FAILURE without sending.
            int accelRangeLength = accelRangeBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;
            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(accelRangeBuffer, 0, command, 1, accelRangeLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when accelRangeBuffer holds more than 54 bytes.
                err_ret = eReturn.FAILURE;
            }
            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;
                // The range is written over a control transfer.
                err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // response array stores the response of the operation
                    byte[] responseofOperation = new byte[2];

                    // read response
                    err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseofOperation);

                    // if above operation suceeds then proceed for further operation
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The reply is only the two-byte code.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // The incorrect-password code is recognised as well as OK.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The range was accepted by the device.
                            err_ret = eReturn.SUCCESS;
                        }
                        else if (string.Compare(strResponseofOperation, m_StrIncorrectPassword, true) == 0)
                        {
                            // The device refused the write with the incorrect-password code.
                            err_ret = eReturn.ERROR_INCORRECT_PASSWORD;
                        }

                        else
                        {
                            // Any other reply code leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the control read fails.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the control write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        ///  This command sets the Firmware Version number in the logger
        ///  made for setting the new serial number in the velmefen that has gone through firmware upgradation
        /// </summary>
        /// <param name="upgradeFirmwareBuffer"></param>
        public eReturn SetFirmware(byte[] upgradeFirmwareBuffer)
        {
            // The packet is 14 bytes, the command plus up to 13 bytes, with the unused tail
            // zero-padded.
            byte[] command = new byte[14];
            // The command code goes in index 0, ahead of the payload.
            command[0] = Convert.ToByte(Commands.COMMAND_SETFIRMWARE);

            // More than 13 bytes makes the copy throw and returns FAILURE without sending.
            int upgradeFirmwareLength = upgradeFirmwareBuffer.Length;
            // FAILURE stands for a host-side packing error.
            eReturn err_ret = eReturn.FAILURE;
            // Any copy error is caught here so that no exception reaches the caller.
            try
            {
                // Index 0 holds the command code, so the payload begins at index 1.
                Array.Copy(upgradeFirmwareBuffer, 0, command, 1, upgradeFirmwareLength);
                // Marks that packing worked, so the write may go ahead.
                err_ret = eReturn.SUCCESS;
            }

            catch
            {
                // Reached when upgradeFirmwareBuffer holds more than 13 bytes.
                err_ret = eReturn.FAILURE;
            }

            // The write is attempted only when packing has worked.
            if (err_ret == eReturn.SUCCESS)
            {
                // The write result below replaces this value straight away.
                err_ret = eReturn.FAILURE;
                // Unlike the other password-checked setters, this one goes over bulk rather than
                // control transfers.
                err_ret = m_ObjWinUSBCommunication.BulkWrite(command);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {
                    // response array stores the response of the operation
                    byte[] responseofOperation = new byte[2];

                    // read response
                    err_ret = m_ObjWinUSBCommunication.BulkRead(ref responseofOperation);

                    // if above operation suceeds then proceed for further operation
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The reply is only the two-byte code.
                        string strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);

                        // The incorrect-password code is recognised as well as OK.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The device accepted the command.
                            err_ret = eReturn.SUCCESS;
                        }

                        else if (string.Compare(strResponseofOperation, m_StrIncorrectPassword, true) == 0)
                        {
                            // The device refused the write with the incorrect-password code.
                            err_ret = eReturn.ERROR_INCORRECT_PASSWORD;
                        }

                        else
                        {
                            // Any other reply code leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                    // else of control read for error device firmware
                    else
                    {
                        // Reached when the bulk read fails.
                        err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                    }
                }
                // else of control write for error device firmware
                else
                {
                    // Reached when the bulk write fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // Returns a single result code to the caller.
            return err_ret;
        }

        /// <summary>
        /// This function syncronizes the timestamp of the device
        /// PC/laptop clock with velmefene logger will incorprate firmware upgradation
        /// </summary>
        /// <param name="syncTimeBuffer"></param>
        public eReturn SyncTime(ref byte[] syncTimeBuffer)
        {
            // command variable set with commands to be sent
            byte[] command = new byte[1] { Convert.ToByte(Commands.COMMAND_SYNCTIME) };

            // Starts at SUCCESS, but the write result replaces it straight away.
            eReturn err_ret = eReturn.SUCCESS;

            // send command through control write function
            err_ret = m_ObjWinUSBCommunication.ControlWrite(command);

            // if above operation suceeds then proceed for further operation
            if (err_ret == eReturn.SUCCESS)
            {
                // The reply is 11 bytes: two code bytes and up to 9 time bytes, the same length
                // SetTime sends.
                byte[] responseData = new byte[11];
                // This receives the two-byte reply code.
                byte[] responseofOperation = new byte[2];

                // read response
                err_ret = m_ObjWinUSBCommunication.ControlRead(ref responseData);

                // if above operation suceeds then proceed for further operation
                if (err_ret == eReturn.SUCCESS)
                {

                    // A syncTimeBuffer longer than 9 bytes makes the copy throw, which gives
                    // FAILURE.
                    int syncTimeLength = syncTimeBuffer.Length;
                    // This stays empty when the copy throws.
                    string strResponseofOperation = string.Empty;

                    // Any copy error is caught here so that no exception reaches the caller.
                    try
                    {
                        // The first two bytes are the reply code.
                        Array.Copy(responseData, 0, responseofOperation, 0, 2);
                        // Time bytes are copied into the caller buffer before the code is checked.
                        Array.Copy(responseData, 2, syncTimeBuffer, 0, syncTimeLength);

                        // convert the hexcadecimal values to string
                        strResponseofOperation = m_ObjWinUSBCommunication.ByteArrayToString(responseofOperation);
                        // This marks only that the copy worked; the reply code still has to be OK.
                        err_ret = eReturn.SUCCESS;
                    }

                    catch
                    {
                        // Reached when syncTimeBuffer exceeds the 9 payload bytes.
                        err_ret = eReturn.FAILURE;
                    }

                    // The code comparison is skipped when the copy has failed.
                    if (err_ret == eReturn.SUCCESS)
                    {
                        // The comparison that follows always replaces this value.
                        err_ret = eReturn.FAILURE;

                        // The check ignores case when comparing against the OK code.
                        if (string.Compare(strResponseofOperation, m_StrOK, true) == 0)
                        {
                            // The time bytes are valid only when this value is returned.
                            err_ret = eReturn.SUCCESS;
                        }

                        else
                        {
                            // Any reply code other than OK leads here.
                            err_ret = eReturn.ERROR_FIRMWARE;
                        }
                    }
                }
                // else of control read for error device firmware
                else
                {
                    // Reached when the control read fails.
                    err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
                }
            }
            // else of control write for error device firmware
            else
            {
                // Reached when the control write fails.
                err_ret = eReturn.ERROR_DEVICE_COMMUNICATION;
            }
            // Returns a single result code to the caller.
            return err_ret;
        }
    }
}
