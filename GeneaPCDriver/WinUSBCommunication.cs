using VelmeFen.DotNetLibrary;
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GeneaPCDriver {
    //Defines all the entry points for WinUSB and sets up the structures and 
    //constants as needed by WinUSB.
    internal sealed class WinUSBCommunication
    {
        /// <summary>
        /// devInfo is a struct, so its members are changed in place on this field. A copy taken
        /// elsewhere keeps the handles and pipe IDs it had at copy time.
        /// </summary>
        internal WinUSBCommunication.devInfo m_GeneaDevInfo; // devinfo struct - this holds handles required for accessing the device; required by an application, but not visible to WinUSB     

        /// <summary>
        /// This is in milliseconds, the unit WinUSB uses for PIPE_TRANSFER_TIMEOUT, and every bulk
        /// read and write re-applies it.
        /// </summary>
        private const uint PIPE_TIMEOUT = 2000; //2 second timeout
        internal const uint DEVICE_SPEED = 0x01;
        internal const byte USB_ENDPOINT_DIRECTION_MASK = 0x80;

        //Win32 error codes returned by GetLastWin32Error
        private const int WIN32_ERROR_INVALID_HANDLE = 6;
        private const int WIN32_ERROR_NOT_ENOUGH_MEMORY = 8;
        private const int WIN32_ERROR_SEM_TIMEOUT = 121;
        private const int WIN32_ERROR_IO_PENDING = 997;
        //STRUCTURES

        internal struct USB_CONFIGURATION_DESCRIPTOR    // A configuration descriptor is the root descriptor of all descriptors that can be
        // returned by a device. The configuration descriptor indicates the configured
        // state of the device.
        //
        // A configuration descriptor identifies a configuration of an USB device. The
        // descriptor contains a bConfiguration_value field with a value that, when used
        // as a parameter to the Set Configuration request, causes the device to assume
        // the described configuration.
        {
            internal byte bLength;
            internal byte bDescriptorType;
            internal ushort wTotalLength;
            internal byte bNumInterfaces;
            internal byte bConfigurationValue;
            internal byte iConfiguration;
            internal byte bmAttributes;
            internal byte MaxPower;
        }

        internal struct USB_INTERFACE_DESCRIPTOR        // An interface descriptor describes a specific interface within a configuration. A
        // configuration provides one or more interfaces, each with zero or more endpoint
        // descriptors describing a unique set of endpoints within the configuration.
        //
        // When a configuration supports more than one interface, the endpoint descriptors
        // for a particular interface follow the interface descriptor in the data returned
        // by the GetConfigurationDescriptor request. An interface descriptor is always
        // returned as part of a configuration descriptor. Interface descriptors cannot be
        // directly accessed with a GetDescriptor or SetDescriptor request.
        {
            internal byte bLength;
            internal byte bDescriptorType;
            internal byte bInterfaceNumber;
            internal byte bAlternateSetting;
            internal byte bNumEndpoints;
            internal byte bInterfaceClass;
            internal byte bInterfaceSubClass;
            internal byte bInterfaceProtocol;
            internal byte iInterface;
        }

        /// <summary>
        /// Type of USB pipe
        /// </summary>
        internal enum USBD_PIPE_TYPE : int
        {
            UsbdPipeTypeControl = 0,
            UsbdPipeTypeIsochronous = 1,
            UsbdPipeTypeBulk = 2,
            UsbdPipeTypeInterrupt = 3
        }

        /// <summary>
        /// Information about an existing pipe
        /// </summary>
        internal struct WINUSB_PIPE_INFORMATION
        {
            internal USBD_PIPE_TYPE PipeType;
            internal byte PipeId;
            internal ushort MaximumPacketSize;
            internal byte Interval;
        }

        /// <summary>
        /// structure to pass control information to WinUsb_ControlTransfer
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct WINUSB_SETUP_PACKET
        {
            /// <summary>
            /// With Pack = 1 the fields take 1+1+2+2+2 = 8 bytes, the size of a USB setup packet,
            /// passed by value to WinUsb_ControlTransfer.
            /// </summary>
            internal byte RequestType;
            internal byte Request;
            internal ushort Value;
            internal ushort Index;
            internal ushort Length;
        }

        /// <summary>
        /// Policy types that control the behavior of pipes in a Microsoft WinUSB client driver.
        /// See https://docs.microsoft.com/en-gb/windows-hardware/drivers/ddi/winusb/ne-winusb-_pipe_policy
        /// </summary>
        internal enum POLICY_TYPE : int
        {
            SHORT_PACKET_TERMINATE = 0x01,
            AUTO_CLEAR_STALL = 0x02,
            PIPE_TRANSFER_TIMEOUT = 0x03,
            IGNORE_SHORT_PACKETS = 0x04,
            ALLOW_PARTIAL_READS = 0x05,
            AUTO_FLUSH = 0x06,
            RAW_IO = 0x07
        }

        //END STRUCTURES

        //WinUSB API functions

        //Sends control commands to USB recipients.

        /// <summary>
        /// Performs a control transfer
        /// </summary>
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_ControlTransfer(IntPtr InterfaceHandle,
         WINUSB_SETUP_PACKET SetupPacket,
         byte[] Buffer,
         uint BufferLength,
         ref uint LengthTransferred,
         IntPtr Overlapped);

        //Frees all resources associated with the handle
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_Free(IntPtr InterfaceHandle);

        //Initializes the WinUSB driver
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_Initialize(SafeFileHandle DeviceHandle,
         ref IntPtr InterfaceHandle);

        //Retrieves information about a USB device.
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_QueryDeviceInformation(IntPtr InterfaceHandle,
          uint InformationType,
          ref uint BufferLength,
          ref byte Buffer);

        //Retrieves descriptors for the alternate setting of the current interface.
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_QueryInterfaceSettings(IntPtr InterfaceHandle,
          byte AlternateInterfaceNumber,
          ref USB_INTERFACE_DESCRIPTOR UsbAltInterfaceDescriptor);

        //Retrieves information about an endpoint, which is a uniquely addressable portion of a USB device. Each endpoint is part of one or more
        //interfaces, which are groups of related endpoints that present a single feature to the host. The feature might consist of multiple
        //endpoints, so multiple interfaces might be associated with the same feature.
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_QueryPipe(IntPtr InterfaceHandle,
         byte AlternateInterfaceNumber,
         byte PipeIndex,
         ref WINUSB_PIPE_INFORMATION PipeInformation);

        //Resets a pipe
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_ResetPipe(IntPtr InterfaceHandle,
          byte PipeID);

        //Reads from the given pipe
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_ReadPipe(IntPtr InterfaceHandle,
         byte PipeID,
         byte[] Buffer,
         uint BufferLength,
         ref uint LengthTransferred,
         IntPtr Overlapped);

        //Sets the policy for the specified policy type on an endpoint
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_SetPipePolicy(IntPtr InterfaceHandle,
         byte PipeID,
         uint PolicyType,
         uint ValueLength,
         ref byte Value);

        //Sets the policy for the specified policy type on an endpoint
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_SetPipePolicy(IntPtr InterfaceHandle,
         byte PipeID,
         uint PolicyType,
         uint ValueLength,
         ref uint Value);

        //Writes to a pipe
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_WritePipe(IntPtr InterfaceHandle,
         byte PipeID,
         byte[] Buffer,
         uint BufferLength,
         ref uint LengthTransferred,
         IntPtr Overlapped);

        //Discards any outstanding reads or writes for the pipe
        [DllImport("winusb.dll", SetLastError = true)]
        internal static extern bool WinUsb_FlushPipe(IntPtr InterfaceHandle,
         byte PipeID);

        //END WinUSB API functions

        //Performs a control read transfer. dataStage is an array of bytes that holds the data to be received.
        //Calls WinUsb_ControlTransfer

        /// <summary>
        /// Performs a control read transfer on Endpoint 0
        /// </summary>
        /// <param name="dataStage">Data to receive</param>
        /// <returns>SUCCESS or error code</returns>
        internal eReturn ControlRead(ref byte[] dataStage)
        {
            uint LengthTransferred = 0;
            WINUSB_SETUP_PACKET SetupPacket = new WINUSB_SETUP_PACKET();
            eReturn retVal = eReturn.FAILURE;

            // 0xC1 is a vendor request from device to host, addressed to the interface. Bit 7 is
            // set for IN, bits 6..5 are 10 for vendor, and the low bits are 1 for interface.
            SetupPacket.RequestType = 0xC1;
            SetupPacket.Request = 0x02;
            SetupPacket.Index = 0x00;
            // A length of 0xFFFF or more leaves the Length field at 0. For arrays longer than
            // 65535 bytes, the Convert.ToUInt16 in the call below throws OverflowException before
            // any transfer, and the catch handles it.
            if (dataStage.Length < 0xFFFF)
            {
                SetupPacket.Length = Convert.ToUInt16(dataStage.Length);
            }
            SetupPacket.Value = 0x00;

            try
            {
                if (WinUsb_ControlTransfer(m_GeneaDevInfo.winUsbHandle, SetupPacket, dataStage, Convert.ToUInt16(dataStage.Length), ref LengthTransferred, IntPtr.Zero))
                {
                    retVal = eReturn.SUCCESS;
                }
            }
            catch
            {
                retVal = eReturn.FAILURE;
            }

            // This is reached when the transfer fails or the call or the length conversion throws.
            if (retVal == eReturn.FAILURE)  // something bad happened, get the error and handle it.
            {
                retVal = eReturn.FAILURE;
                // This is valid only because the import sets SetLastError = true. It must be read
                // before any other P/Invoke call can overwrite it.
                int lastError = Marshal.GetLastWin32Error();
                if (lastError == WIN32_ERROR_INVALID_HANDLE)
                {
                    retVal = eReturn.ERROR_INVALID_HANDLE;
                }
                else if (lastError == WIN32_ERROR_NOT_ENOUGH_MEMORY)
                {
                    retVal = eReturn.ERROR_NOT_ENOUGH_MEMORY;
                }
                else
                {
                    retVal = eReturn.FAILURE;
                }
            }

            return (retVal);

        }

        //Performs a control write transfer. dataStage is an array of bytes that holds the data to be sent.
        //Calls WinUsb_ControlTransfer

        /// <summary>
        /// Performs a control write transfer on Endpoint 0. 
        /// </summary>
        /// <param name="dataStage">Data to send</param>
        /// <returns>SUCCESS or error code</returns>
        internal eReturn ControlWrite(byte[] dataStage)
        {
            uint LengthTransferred = 0;
            WINUSB_SETUP_PACKET SetupPacket = new WINUSB_SETUP_PACKET();
            eReturn retVal = eReturn.FAILURE;

            // This is the same vendor, interface-addressed request type as ControlRead, but with
            // bit 7 clear, so data goes from host to device.
            SetupPacket.RequestType = 0x41;
            SetupPacket.Request = 0x01;
            SetupPacket.Index = 0x00;
            if (dataStage.Length < 0xFFFF)
            {
                SetupPacket.Length = Convert.ToUInt16(dataStage.Length);
            }
            SetupPacket.Value = 0x00;

            try
            {
                if (WinUsb_ControlTransfer(m_GeneaDevInfo.winUsbHandle, SetupPacket, dataStage, Convert.ToUInt16(dataStage.Length), ref LengthTransferred, IntPtr.Zero))
                {
                    retVal = eReturn.SUCCESS;
                }
            }
            catch
            {
                retVal = eReturn.FAILURE;
            }

            if (retVal == eReturn.FAILURE) // something bad happened, get the error and handle it.
            {
                retVal = eReturn.FAILURE;
                int lastError = Marshal.GetLastWin32Error();
                if (lastError == WIN32_ERROR_INVALID_HANDLE)
                {
                    retVal = eReturn.ERROR_INVALID_HANDLE;
                }
                else if (lastError == WIN32_ERROR_NOT_ENOUGH_MEMORY)
                {
                    retVal = eReturn.ERROR_NOT_ENOUGH_MEMORY;
                }
                else
                {
                    retVal = eReturn.FAILURE;
                }
            }

            return (retVal);
        }

        //Reads from the IN endpoint until no more data arrives, emptying its buffer; requires a handle to the device.
        //timeOut allows for specification of a timeout.  By default, the timeout is the standard PipeTimeout, but this can 
        //be overridden.
        //Returns a result of SUCCESS or FAILURE.


        /// <summary>
        /// Clears the read buffer on the IN pipe by reading until WinUsb_ReadPipe returns no more data.
        /// </summary>
        /// <param name="timeOut">Timeout to use. 
        /// If unspecified, the timeout is the standard PipeTimeout, but this can be overridden.</param>
        /// <returns>SUCCESS or FAILURE</returns>
        internal eReturn FlushReadBuffer(uint timeOut)
        {
            eReturn retVal = eReturn.FAILURE;

            try
            {


                // Zero means keep the pipe's current transfer timeout, not set one of zero
                // milliseconds.
                if (timeOut > 0)
                {
                    SetPipePolicy(m_GeneaDevInfo.bulkInPipe,
                     Convert.ToUInt32(POLICY_TYPE.PIPE_TRANSFER_TIMEOUT),
                     timeOut);
                }

                var readBuffer = new byte[512]; //Can be anywhere from 1 to 10k in size. Bigger is faster. NOT sure if 10k is supported by all OSes and USB2.0 speed devices...

                var readBufferLength = Convert.ToUInt32(readBuffer.Length);
                uint LengthTransferred = 0;
                var dataRead = true;

                // Each read blocks until data arrives or the pipe timeout expires, and the bytes
                // read are discarded. The loop ends on the first failed read, so draining an idle
                // pipe costs one full timeout, 2 seconds with PIPE_TIMEOUT.
                while (dataRead)
                {
                    dataRead = WinUsb_ReadPipe(m_GeneaDevInfo.winUsbHandle, m_GeneaDevInfo.bulkInPipe, readBuffer, readBufferLength, ref LengthTransferred, IntPtr.Zero);
                }
                retVal = eReturn.SUCCESS;
            }
            catch
            {
                retVal = eReturn.FAILURE;
            }



            // This sits outside the try so it runs even when a read throws. It restores
            // PIPE_TIMEOUT rather than whatever value the pipe held before. A zero timeOut never
            // changed the policy, so nothing is restored then.
            if (timeOut > 0)
            {
                SetPipePolicy(m_GeneaDevInfo.bulkInPipe,
                 Convert.ToUInt32(POLICY_TYPE.PIPE_TRANSFER_TIMEOUT),
                 PIPE_TIMEOUT);
            }

            return (retVal);
        }

        //Empties the buffer for the IN endpoint; requires a handle to the device.     
        //This override of the function assumes the timeout to be the standard PipeTimeout.
        //Returns a result of SUCCESS or FAILURE.

        /// <summary>
        /// Empties the buffer for the IN endpoint.
        /// This override of the function assumes the timeout to be the standard PipeTimeout.
        /// </summary>
        /// <returns>SUCCESS or FAILURE</returns>
        internal eReturn FlushReadBuffer()
        {
            // Passing 0 skips both policy changes, so the drain uses whatever timeout the IN pipe
            // already has.
            return (FlushReadBuffer(0));
        }

        //Calls WinUsb_ReadPipe to read the number of bytes specified by buffer from the USB device.
        //Sets bytesRead (via out) to the number of bytes actually read.
        //Returns a result of SUCCESS or an error code such as ERROR_INVALID_HANDLE or ERROR_SEM_TIMEOUT.

        /// <summary>
        /// Reads from the IN endpoint (bulkInPipe)
        /// Calls WinUsb_ReadPipe
        /// Sets number of bytes actually read in bytesRead
        /// </summary>
        /// <param name="buffer">How may bytes to read from IN endpoint</param>
        /// <param name="bytesRead">Number of bytes actually read</param>
        /// <returns>SUCCESS or error code. 
        /// ERROR_SEM_TIMEOUT is returned on Bulk Read timeout
        /// </returns>
        internal eReturn BulkRead(ref byte[] buffer, out uint bytesRead)
        {
            uint bufferLength = 0;
            if (buffer.Length < 0x7FFFFFFF)
            {
                bufferLength = Convert.ToUInt32(buffer.Length);
            }
            bytesRead = 0;
            bool retVal = false;
            eReturn readResult = eReturn.FAILURE;

            // The timeout is re-applied before every read, so a different value set by
            // FlushReadBuffer(timeOut) does not carry over. A failure here is only logged and the
            // read still runs.
            if (!SetPipePolicy(m_GeneaDevInfo.bulkInPipe, Convert.ToUInt32(POLICY_TYPE.PIPE_TRANSFER_TIMEOUT), PIPE_TIMEOUT))
            {
                Logger.WriteLine("WinUSBCommunication.BulkRead SetPipePolicy failed", LoggerColour.Red);
            }

            try
            {
                retVal = WinUsb_ReadPipe(m_GeneaDevInfo.winUsbHandle, m_GeneaDevInfo.bulkInPipe, buffer, bufferLength, ref bytesRead, IntPtr.Zero);
                readResult = retVal ? eReturn.SUCCESS : eReturn.FAILURE;
            }
            catch
            {
                readResult = eReturn.FAILURE;
            }

            // This is reached when the read fails or the call throws. retVal then holds false, so
            // the error code decides the result.
            if (readResult == eReturn.FAILURE)  // something bad happened, get the error and handle it.
            {
                readResult = eReturn.FAILURE;
                int lastError = Marshal.GetLastWin32Error();
                if (retVal == false)
                {
                    if (lastError == WIN32_ERROR_INVALID_HANDLE)
                    {
                        readResult = eReturn.ERROR_INVALID_HANDLE;
                    }
                    else if (lastError == WIN32_ERROR_IO_PENDING)
                    {
                        readResult = eReturn.ERROR_IO_PENDING;
                    }
                    else if (lastError == WIN32_ERROR_NOT_ENOUGH_MEMORY)
                    {
                        readResult = eReturn.ERROR_NOT_ENOUGH_MEMORY;
                    }
                    else if (lastError == WIN32_ERROR_SEM_TIMEOUT)
                    {
                        readResult = eReturn.ERROR_SEM_TIMEOUT;
                    }
                    else
                    {
                        readResult = eReturn.FAILURE;
                    }
                }
                else
                {
                    readResult = eReturn.SUCCESS; //We should have gotten a timeout.  Sometimes Windows misreports another error code; this is true.
                }

            }

            return (readResult);
        }

        //Calls WinUsb_ReadPipe to read the number of bytes specified by buffer from the USB device
        /// <summary>
        /// Reads from the IN endpoint (bulkInPipe)
        /// Calls WinUsb_ReadPipe.
        /// </summary>
        /// <param name="buffer">How may bytes to read from IN endpoint</param>
        /// <returns>SUCCESS or error code. 
        /// ERROR_SEM_TIMEOUT is returned on Bulk Read timeout
        /// </returns>
        internal eReturn BulkRead(ref byte[] buffer)
        {
            uint BytesRead = 0;
            // The byte count is dropped, so this overload cannot tell a short read from a full
            // one.
            return (BulkRead(ref buffer, out BytesRead));
        }

        //Bulk writes the number of bytes specified by buffer to a USB device
        /// <summary>
        /// Calls WinUsb_WritePipe to write the data given in buffer to the USB device
        /// The bytes are written via the OUT endpoint (bulkOutPipe)
        /// </summary>
        /// <param name="buffer">Data to write via OUT endpoint</param>
        /// <returns>SUCCESS or error code. 
        /// ERROR_SEM_TIMEOUT is returned on Bulk Write timeout
        /// </returns>
        internal eReturn BulkWrite(byte[] buffer)
        {
            UInt32 BytesWritten = 0;
            bool retVal = false;
            uint bufferLength = 0;
            if (buffer.Length < 0x7FFFFFFF)
            {
                bufferLength = Convert.ToUInt32(buffer.Length);
            }

            eReturn writeResult = eReturn.FAILURE;

            // As in BulkRead, the OUT pipe timeout is re-applied before each write, and a failure
            // is only logged.
            if (!SetPipePolicy(m_GeneaDevInfo.bulkOutPipe, Convert.ToUInt32(POLICY_TYPE.PIPE_TRANSFER_TIMEOUT), PIPE_TIMEOUT))
            {
                Logger.WriteLine("WinUSBCommunication.BulkWrite SetPipePolicy failed", LoggerColour.Red);
            }

            try
            {
                retVal = WinUsb_WritePipe(m_GeneaDevInfo.winUsbHandle, m_GeneaDevInfo.bulkOutPipe, buffer, bufferLength, ref BytesWritten, IntPtr.Zero);
                writeResult = retVal ? eReturn.SUCCESS : eReturn.FAILURE;
            }
            catch
            {
                writeResult = eReturn.FAILURE;
            }

            if (writeResult == eReturn.FAILURE) // something bad happened, get the error and handle it.
            {
                writeResult = eReturn.FAILURE;
                int lastError = Marshal.GetLastWin32Error();
                if (retVal == false)
                {
                    if (lastError == WIN32_ERROR_INVALID_HANDLE)
                    {
                        writeResult = eReturn.ERROR_INVALID_HANDLE;
                    }
                    else if (lastError == WIN32_ERROR_IO_PENDING)
                    {
                        writeResult = eReturn.ERROR_IO_PENDING;
                    }
                    else if (lastError == WIN32_ERROR_NOT_ENOUGH_MEMORY)
                    {
                        writeResult = eReturn.ERROR_NOT_ENOUGH_MEMORY;
                    }
                    else if (lastError == WIN32_ERROR_SEM_TIMEOUT)
                    {
                        writeResult = eReturn.ERROR_SEM_TIMEOUT;
                    }
                    else
                    {
                        writeResult = eReturn.FAILURE;
                    }
                }
                else
                {
                    writeResult = eReturn.SUCCESS; //We should have gotten a timeout.  Sometimes Windows misreports another error code; this is true.
                }
            }
            return (writeResult);
        }

        //This is a helper function to convert a byte array into a string, often used for debugging purposes.
        /// <summary>
        /// Converts byte array to a string of hexadecimal digits
        /// </summary>
        /// <param name="bArrayToString">Byte[] to convert to string</param>
        /// <returns>String of two hex digits per byte</returns>
        public string ByteArrayToString(byte[] bArrayToString)
        {
            // Each byte becomes two lower-case hex digits, so { 0x0A, 0xFF } gives "0aff". An
            // empty array gives an empty string.
            StringBuilder hex = new StringBuilder(bArrayToString.Length * 2);

            foreach (byte b in bArrayToString)
            {
                hex.AppendFormat("{0:x2}", b);
            }

            return hex.ToString();
        }

        internal bool GetDeviceHandle(string devicePathName) //Requires a device path name as returned from SetupDiGetDeviceInterfaceDetail.
        {
            bool retVal = false;

            // WinUsb_Initialize needs a handle opened with FILE_FLAG_OVERLAPPED. Every transfer in
            // this class passes IntPtr.Zero for the overlapped argument, so each one still blocks
            // until it completes or times out.
            m_GeneaDevInfo.deviceHandle = FileIO.CreateFile(devicePathName,
                           0x80000000 | 0x40000000, // GENERIC_READ | GENERIC_WRITE
                           0x00000001 | 0x00000002, // FILE_SHARE_READ | FILE_SHARE_WRITE
                           IntPtr.Zero,
                           3, // OPEN_EXISTING
                           0x00000080 | 0x40000000, // FILE_ATTRIBUTE_NORMAL | FILE_FLAG_OVERLAPPED
                           0);

            if (!m_GeneaDevInfo.deviceHandle.IsInvalid)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }

            return (retVal);

        }

        //Initializes a device interface and obtains its handles.
        //Requires the device path name of the device interface.
        //Returns true on success; if returns false after success initalizing handles, must call CloseDeviceHandle.
        //This code has been updated in 3.0 to match the other functional code; the old versions were not supported on Win7/8.
        //No attempt is made to preserve or support device interfaces supporting multiple endpoints; this could be added fairly easily if needed...
        internal bool InitializeDevice(string devicePathName)
        {

            USB_INTERFACE_DESCRIPTOR interfaceDescriptor = new USB_INTERFACE_DESCRIPTOR();
            WINUSB_PIPE_INFORMATION pipeInformation = new WINUSB_PIPE_INFORMATION();
            bool retVal = false;

            //Initialize the structures to 0's
            interfaceDescriptor.bLength = 0;
            interfaceDescriptor.bDescriptorType = 0;
            interfaceDescriptor.bInterfaceNumber = 0;
            interfaceDescriptor.bAlternateSetting = 0;
            interfaceDescriptor.bNumEndpoints = 0;
            interfaceDescriptor.bInterfaceClass = 0;
            interfaceDescriptor.bInterfaceSubClass = 0;
            interfaceDescriptor.bInterfaceProtocol = 0;
            interfaceDescriptor.iInterface = 0;

            pipeInformation.PipeType = USBD_PIPE_TYPE.UsbdPipeTypeControl;
            pipeInformation.PipeId = 0;
            pipeInformation.MaximumPacketSize = 0;
            pipeInformation.Interval = 0;

            retVal = GetDeviceHandle(devicePathName);

            if (retVal)
            {
                retVal = false;
                try
                {
                    // The interface handle is written straight into m_GeneaDevInfo through the
                    // ref, and the device handle must stay open for as long as it is used.
                    retVal = WinUsb_Initialize(m_GeneaDevInfo.deviceHandle, ref m_GeneaDevInfo.winUsbHandle);
                    if (retVal)
                    {
                        retVal = WinUsb_QueryInterfaceSettings(m_GeneaDevInfo.winUsbHandle, Convert.ToByte(0), ref interfaceDescriptor);
                        if (retVal)
                        {
                            // Only alternate setting 0 is examined. With bNumEndpoints of 0 the
                            // loop does not run, and the method returns true with both pipe IDs
                            // left as they were, 0 on a fresh struct.
                            for (int index = 0; index <= (interfaceDescriptor.bNumEndpoints - 1); index++)
                            {
                                // A pipe that cannot be queried is skipped without changing the
                                // result.
                                if (WinUsb_QueryPipe(m_GeneaDevInfo.winUsbHandle,
                                  0,
                                  Convert.ToByte(index),
                                  ref pipeInformation))
                                {
                                    // Any pipe that is neither bulk IN nor bulk OUT makes the
                                    // method return false, but the loop continues and later bulk
                                    // pipes are still assigned. If two bulk pipes share a
                                    // direction, the later one is kept.
                                    if ((pipeInformation.PipeType == USBD_PIPE_TYPE.UsbdPipeTypeBulk) & (UsbEndpointDirectionIn(pipeInformation.PipeId)))
                                    {
                                        m_GeneaDevInfo.bulkInPipe = pipeInformation.PipeId;
                                        // IGNORE_SHORT_PACKETS goes through the one-byte overload.
                                        // Convert.ToByte(false) is 0, which turns the policy off.
                                        SetPipePolicy(m_GeneaDevInfo.bulkInPipe,
                                         Convert.ToUInt32(POLICY_TYPE.IGNORE_SHORT_PACKETS),
                                         Convert.ToByte(false));
                                        SetPipePolicy(m_GeneaDevInfo.bulkInPipe,
                                         Convert.ToUInt32(POLICY_TYPE.PIPE_TRANSFER_TIMEOUT),
                                         PIPE_TIMEOUT);
                                        // The IN pipe is drained as soon as its timeout is set, so
                                        // stale data left on the device is not read as a reply.
                                        // With the default timeout this adds at least 2 seconds to
                                        // every initialization.
                                        FlushReadBuffer();
                                    }
                                    else if ((pipeInformation.PipeType == USBD_PIPE_TYPE.UsbdPipeTypeBulk) & (UsbEndpointDirectionOut(pipeInformation.PipeId)))
                                    {
                                        m_GeneaDevInfo.bulkOutPipe = pipeInformation.PipeId;
                                        SetPipePolicy(m_GeneaDevInfo.bulkOutPipe,
                                         Convert.ToUInt32(POLICY_TYPE.IGNORE_SHORT_PACKETS),
                                         Convert.ToByte(false));
                                        SetPipePolicy(m_GeneaDevInfo.bulkOutPipe,
                                         Convert.ToUInt32(POLICY_TYPE.PIPE_TRANSFER_TIMEOUT),
                                         PIPE_TIMEOUT);
                                    }
                                    else
                                    { retVal = false; }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    retVal = false;
                }

            }


            return (retVal);
        }

        //Calls WinUsb_FlushPipe on each of the pipes (bulkInPipe and bulkOutPipe), WinUsb_Free and then closes the handle.
        //Returns true if successful, false otherwise
        /// <summary>
        /// Flushes the bulk pipes, frees the WinUSB handle and closes the device handle
        /// </summary>
        /// <returns>True on sucess</returns>
        public bool CloseDeviceHandle()
        {
            bool retVal = false;

            try
            {
                // The WinUSB handle is freed before the device handle is closed because it was
                // created from that handle.
                retVal = WinUsb_FlushPipe(m_GeneaDevInfo.winUsbHandle, m_GeneaDevInfo.bulkInPipe);
                retVal = WinUsb_FlushPipe(m_GeneaDevInfo.winUsbHandle, m_GeneaDevInfo.bulkOutPipe);
                retVal = WinUsb_Free(m_GeneaDevInfo.winUsbHandle);

                // deviceHandle is still null when GetDeviceHandle was never called, and invalid
                // when the open failed. Either way there is nothing to close.
                if (null != m_GeneaDevInfo.deviceHandle && !m_GeneaDevInfo.deviceHandle.IsInvalid)
                {
                    m_GeneaDevInfo.deviceHandle.Close();
                }

                // The result is true whenever nothing throws. The return values of the flush and
                // free calls are overwritten and do not affect it.
                retVal = true;
            }
            catch
            {
                retVal = false;
            }

            return (retVal);
        }


        /// <summary>
        /// Set specific pipe policy.
        /// Calls WinUsb_SetPipePolicy (with byte type value)
        /// </summary>
        /// <returns>true on success</returns>
        private bool SetPipePolicy(byte pipeId, UInt32 policyType, byte value) //Sets the policy for the specified policy type on an endpoint
        {
            bool retVal = false;

            try
            {
                // ValueLength must equal the size of value, which is 1 byte here and 4 bytes in
                // the UInt32 overload.
                retVal = WinUsb_SetPipePolicy(m_GeneaDevInfo.winUsbHandle, pipeId, policyType, 1, ref value);
            }
            catch
            {
                retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Set specific pipe policy.
        /// Calls WinUsb_SetPipePolicy (with uint type value)
        /// </summary>
        /// <returns>true on success</returns>
        private bool SetPipePolicy(byte pipeId, UInt32 policyType, UInt32 value) //Sets the policy for the specified policy type on an endpoint
        {
            bool retVal = false;

            try
            {
                // This overload binds the same native entry point with a ref uint, so
                // millisecond timeouts can be passed as 4-byte values.
                retVal = WinUsb_SetPipePolicy(m_GeneaDevInfo.winUsbHandle, pipeId, policyType, 4, ref value);
            }
            catch
            {
                retVal = false;
            }
            return (retVal);
        }

        //Tests whether an address specifies an IN endpoint, returns true if it does, false otherwise. Data is transferred from the USB device to the host.
        /// <summary>
        /// Tests whether an address specifies an IN endpoint.
        /// </summary>
        /// <param name="addr">Address of endpoint</param>
        /// <returns>True if endpoint is an IN endpoint</returns>
        private bool UsbEndpointDirectionIn(int addr)
        {
            bool retVal = false;
            // Bit 7 of the endpoint address gives the direction, so 0x81 is IN and 0x02 is OUT.
            if ((addr & USB_ENDPOINT_DIRECTION_MASK) == USB_ENDPOINT_DIRECTION_MASK)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            return (retVal);
        }

        //Tests whether an address specifies an OUT endpoint, returns true if it does, false otherwise. Data is transferred from the host to the USB device.
        /// <summary>
        /// Tests whether an address specifies an OUT endpoint.
        /// </summary>
        /// <param name="addr">Address of endpoint</param>
        /// <returns>True if endpoint is an OUT endpoint</returns>
        private bool UsbEndpointDirectionOut(int addr)
        {
            bool retVal = false;
            if ((addr & USB_ENDPOINT_DIRECTION_MASK) == 0)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            return (retVal);
        }

        /// <summary>
        /// Required structure for device
        /// </summary>
        internal struct devInfo
        {
            internal SafeFileHandle deviceHandle; //handle to the device
            internal IntPtr winUsbHandle;         //handle for the WinUSB subsystem
            internal byte bulkInPipe;            //endpoints
            internal byte bulkOutPipe;
        }

    } // end class
} //namespace
