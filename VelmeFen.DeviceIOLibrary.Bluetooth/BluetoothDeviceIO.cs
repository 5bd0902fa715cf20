using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Threading;

using System.Net.Sockets;

using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

using VelmeFen.DeviceIOLibrary;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.DeviceIOLibrary.Bluetooth
{
	/// <summary>
	/// Implements the <see cref="VelmeFen.DeviceIOLibrary.DeviceIO"/> abstract class to support serial communication
	/// with devices over a Bluetooth serial interface. This class is not meant to be instantiated directly by an application
	/// but is intended to be created and returned by the BluetoothDevicesAPI class.
	/// </summary>
	internal sealed class 
	BluetoothDeviceIO : 
		DeviceIO
	{
		/// <summary>
		/// Return true if the next Bluetooth device removal event was specifically requested by either
		/// the calling application (via the Remove() method) or internally due to inactivity 
		/// The property is cleared every time UpdatedDeviceConnectivity() is called
		/// </summary>
		/// <value><c>true</c> if request remove; otherwise, <c>false</c>.</value>
		internal bool 	RequestRemove
		{
			get;
			private set; 
		}

		/// <summary>
		/// Return the Bluetooth address of the device
		/// </summary>
		/// <value>The device address.</value>
		public BluetoothAddress 	DeviceAddress	
		{ 
			get 
			{ 
				return _deviceAddress; 
			} 
		}

		private readonly BluetoothAddress	_deviceAddress;

		/// <summary>
		/// Return the Bluetooth service port number for the device
		/// </summary>
		/// <value>The service port no.</value>
		public byte 				ServicePortNo	
		{
			get 
			{ 
				return _servicePortNo; 
			} 
		}

		private readonly byte 		_servicePortNo;
		private BluetoothClient 	_btClient;
		private NetworkStream		_btStream;
		private bool				_connected = false;
		private bool				_lastDataIOSuccess = true;
		private int					_dataInactivityTimeout = 5000;
		private DateTime			_lastDataIO = DateTime.UtcNow;
		private object _locker = new object();

		internal
		BluetoothDeviceIO(BluetoothDeviceInfo devInfo, byte portNo) :
			base(devInfo.DeviceName)
		{
			// The address is cloned so later changes to the caller's device info cannot change
			// which device this link targets.
			_deviceAddress = (BluetoothAddress) devInfo.DeviceAddress.Clone();
			_servicePortNo = portNo;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_btStream != null)
				{ 
					_btStream.Dispose();
				}

				if (_btClient != null)
				{
					_btClient.Dispose();
				}
			}

			// Call the base class Dispose method
			base.Dispose(disposing);
		}

		public override DeviceIOTransport 	Transport				{ get { return DeviceIOTransport.Bluetooth; } }
		public override bool				IsOpen					{ get { lock (_locker) { return (_btStream != null); } } }
		/// <summary>
		/// This is valid only while the link is open, because it goes straight to _btStream.
		/// </summary>
		public override Int32 				ReadTimeout 			{ get { return _btStream.ReadTimeout; } set { _btStream.ReadTimeout = value; } }
		public override bool				IsConnected 			{ get { lock (_locker) { return _connected && _lastDataIOSuccess; } } }
		public override int 				DataInactivityTimeout 	{ get { return _dataInactivityTimeout; } set { _dataInactivityTimeout = value; } }
		/// <summary>
		/// Monitor locks are re-entrant, so reading IsConnected here under the same _locker is
		/// allowed. A timeout of zero or less means the link never goes idle. For example, with a
		/// timeout of 5000, data last seen 4200 ms ago is active, and data last seen 5000 ms ago is
		/// not.
		/// </summary>
		public override bool 				IsDataActive			{ get { lock (_locker) { bool active; if (IsConnected && _lastDataIOSuccess) { if (_dataInactivityTimeout > 0) { TimeSpan timeSinceLastData = DateTime.UtcNow - _lastDataIO; active = (int)timeSinceLastData.TotalMilliseconds < _dataInactivityTimeout; } else { active = true; } } else { active = false; } if (!active) { Logger.WriteLine("BluetoothDeviceIO.IsDataActive [" + DeviceName + "] - Device has become inactive because:", LoggerColour.DarkGrey); Logger.WriteLine("  IsConnected = " + this.IsConnected, LoggerColour.DarkGrey); Logger.WriteLine("  _lastDataIOSuccess = " + _lastDataIOSuccess.ToString(), LoggerColour.DarkGrey); Logger.WriteLine("  _lastDataIO = " + _lastDataIO.ToString("HH:mm:ss.fff"), LoggerColour.DarkGrey); Logger.WriteLine("  DateTime.UtcNow = " + DateTime.UtcNow.ToString("HH:mm:ss.fff"), LoggerColour.DarkGrey); Logger.WriteLine("  Delta IO time (ms) = " + (int)(DateTime.UtcNow - _lastDataIO).TotalMilliseconds, LoggerColour.DarkGrey); Logger.WriteLine("  _dataInactivityTimeout = " + _dataInactivityTimeout, LoggerColour.DarkGrey); } return active; } } }

		
		/// <summary>
		/// The default of -1 is Stream's infinite timeout, so reads and writes block until data
		/// moves or the link fails.
		/// </summary>
		public override void				Open(Int32 readTimeout = -1, Int32 writeTimeout = -1)
		{
			if (_deviceAddress == BluetoothAddress.None)
			{
				throw new InvalidOperationException("BluetoothDeviceIO.DataOpen failed - no bluetooth device address specified");
			}

			try
			{
				lock (_locker)
				{
					BluetoothEndPoint server = new BluetoothEndPoint(_deviceAddress, BluetoothService.Empty, _servicePortNo);

					_btClient = new BluetoothClient();
					_btClient.Connect(server);
					// Linger is off, so closing the socket does not wait for unsent data to drain.
					_btClient.LingerState = new LingerOption(false, 0);

					_btStream = _btClient.GetStream();

					_btStream.Flush();
					_btStream.ReadTimeout = readTimeout;
					_btStream.WriteTimeout = writeTimeout;

					_connected = true;

					_OnDataSuccess();
				}
			}
			catch (Exception x)
			{
				Logger.WriteLine("BluetoothDeviceIO.Open [" + DeviceName + "] failed - " + x.Message, LoggerColour.Red);

				// The failure is recorded before Close so IsConnected reports false even if the
				// stream was never created. Close then releases whatever was partly opened.
				_connected = false;
				
				_OnDataFailure();

				Close();

				throw new DeviceIOException("BluetoothDeviceIO.Open [" + DeviceName + "] failed - " + x.Message, x);
			}
		}
			
		public override void				Close()
		{
			// If we've got an asychronous read thread operating, abort it
			if (IsAsyncReading)
			{
				try
				{
					EndAsyncDataRead(0);
				}
				catch (Exception x)
				{
					Logger.WriteLine("BluetoothDeviceIO.Close [" + DeviceName + "] end async data read failed - " + x.Message, LoggerColour.Red);
				}
			}

			lock (_locker)
			{
				if (_btStream != null)
				{ 
					try
					{
						_btStream.Close();
						_btStream.Dispose();

						// The field is cleared only if closing succeeded. IsOpen depends on this
						// being null.
						_btStream = null;
					}
					catch (Exception x)
					{
						Logger.WriteLine("BluetoothDeviceIO.Close [" + DeviceName + "] close stream failed - " + x.Message, LoggerColour.Red);
					}
				}

				if (_btClient != null)
				{
					try
					{
						// This is cleared before closing the client, so IsConnected is false even
						// if Close throws.
						_connected = false;

						_btClient.Close();
						_btClient.Dispose();
						_btClient = null;
					}
					catch (Exception x)
					{
						Logger.WriteLine("BluetoothDeviceIO.Close [" + DeviceName + "] close device failed - " + x.Message, LoggerColour.Red);
					}
				}
			}
		}

		public override void Remove()
		{
			// This only sets a flag. The actual release happens elsewhere, and Removed is called
			// afterwards.
			RequestRemove = true;
		}

		//#################################################################################

		/// <summary>
		/// Called by API when device has be successfully removed from BluetoothDevicesAPI.
		/// </summary>
		internal
		void Removed()
		{
			OnDeviceRemoved(new EventArgs());
		}

		/// <summary>
		/// Flushes the data read until specified flush time has elapsed, or the read timeout read delay has expired
		/// </summary>
		/// <returns>Returns the number of bytes flushed. If the function times out before finidhing, the number of
		/// bytes flushed is returned as a negative value.</returns>
		/// <param name="maxFlushTime">Maximum duration for flushing (ms)</param>
		/// <param name="readTimeout">The maximum amount of time to wait for the next data byte to arrive (ms).</param>
		/// <exception cref="VelmeFen.DeviceIOLibrary.DeviceIOException">Thrown if an I/O error occurs</exception>
		public override Int32 		FlushDataRead(Int32 maxFlushTime, Int32 readTimeout)
		{
			// A closed link has nothing to drain, so this returns 0 rather than throwing like
			// DataRead does.
			if (!IsOpen)
			{
				return 0;
			}

			// Flushing only affects the write side. Pending input is removed by the read loop.
			_btStream.Flush();

			Stopwatch overallTime = Stopwatch.StartNew();
			Stopwatch lastDataTime = Stopwatch.StartNew();

			long lastDataReadTime = 0;
			long readStartDelayTime = -1;
			long maxReadDelayTime = -1;
			bool readTimeoutExpired = false;
			int bytesFlushed = 0;

			while ((lastDataTime.ElapsedMilliseconds < readTimeout) && (overallTime.ElapsedMilliseconds < maxFlushTime))
			{
				if (_btStream.DataAvailable)
				{
					// The gap is sampled before the timer is restarted below, so it is the longest
					// silence between two bytes, or before the first byte.
					maxReadDelayTime = Math.Max(maxReadDelayTime, lastDataTime.ElapsedMilliseconds);

					if (readStartDelayTime < 0)
					{
						readStartDelayTime = lastDataTime.ElapsedMilliseconds;
					}

					// Read all data available
					byte[] data = DataRead(1);

					if ((data == null) || (data.Length == 0))
					{
						// Failed
						break;
					}

					bytesFlushed += data.Length;
					lastDataReadTime = overallTime.ElapsedMilliseconds;

					// Restarting the timer makes readTimeout the allowed silence between bytes
					// rather than a limit on the whole flush. For example, with readTimeout 50,
					// bytes arriving every 20 ms keep the loop going until maxFlushTime.
					lastDataTime.Reset();
					lastDataTime.Start();	
				}
				else
				{
					Thread.Sleep(1);
				}
			}

			// Only the overall limit marks a timeout, not the per-byte gap. Negating zero still
			// gives 0, so a flush that timed out without reading anything returns the same 0 as a
			// quiet link.
			readTimeoutExpired = (overallTime.ElapsedMilliseconds >= maxFlushTime);
			
			Logger.WriteLine("BluetoothDeviceIO.FlushDataRead flushed " + bytesFlushed + " bytes in " + overallTime.ElapsedMilliseconds.ToString() + "ms, last data @ " + lastDataReadTime.ToString() + "ms, start delay = " + readStartDelayTime.ToString() + "ms, max read delay = " + maxReadDelayTime.ToString() + "ms, last read to end = " + lastDataTime.ElapsedMilliseconds.ToString(),	LoggerColour.DarkGrey);

			if (!readTimeoutExpired)
			{
				return bytesFlushed;
			}
			else
			{
				return -bytesFlushed;
			}
		}
			
		/// <summary>
		/// Reads a block of data from Bluetooth serial port
		/// </summary>
		/// <returns>The data.</returns>
		/// <param name="maxBytes">The expected number of bytes to read</param>
		/// <exception cref="System.InvalidOperationException">Thrown if the device data stream is not already open</exception>
		/// <exception cref="VelmeFen.DeviceIOLibrary.DeviceIOException">Thrown if an I/O error occurs</exception>
		/// <exception cref="DeviceIODisconnectedException">Thrown if Device has been disconnected</exception>
		public override byte[] 								DataRead(Int32 maxBytes = 0)
		{
			if (!IsOpen)
			{
				throw new InvalidOperationException("BluetoothDeviceIO.DataRead failed - data stream is not open");
			}

			byte[] data = new byte[maxBytes];
			Int32 numBytesRead = 0;

			try
			{
				Int32 bytesRead = -1;

				// Synchronous (i.e. blocking) read until:
				//	1. We've received the expected number of bytes
				//	2. The read method has timed out
				
				while (numBytesRead < maxBytes)
				{
					bytesRead = _btStream.Read(data, numBytesRead, (maxBytes - numBytesRead));

					// A return of 0 ends the loop so a closed stream cannot make it spin. A short
					// total is handled after the try block.
					if (bytesRead <= 0)
					{
						break;
					}

					numBytesRead += bytesRead;
				}
			}
			catch (System.IO.IOException x)
			{
				Logger.WriteLine("BluetoothDeviceIO.DataRead IOException - " + x.Message + " [ReadTimeout=" + _btStream.ReadTimeout + "]", LoggerColour.Red);

				// Assume a timeout waiting to receive data

				if (numBytesRead > 0)
				{
					_OnDataSuccess();
				}

				return data.Take(numBytesRead).ToArray();
			}
			catch (ThreadAbortException)
			{
				// This will happen if we close connection while another thread is attempting
				// an asynchronous read - this is expected and is not flagged as an error

				if (numBytesRead > 0)
				{
					_OnDataSuccess();
				}

				return data.Take(numBytesRead).ToArray();
			}
			catch (Exception x)
			{
				Logger.WriteLine("BluetoothDeviceIO.DataRead [" + DeviceName + "] failed - " + x.Message, LoggerColour.Red);

				_OnDataFailure();

				throw new DeviceIOException("BluetoothDeviceIO.DataRead [" + DeviceName + "] failed - " + x.Message, x);
			}

			// When maxBytes is 0 the loop never runs and this branch returns an empty array while
			// still recording success.
			if (numBytesRead == maxBytes)
			{
				if (IsLogRawDataEnabled)
				{
					Logger.WriteLine("BluetoothDeviceIO:" + DeviceID.ToString() + " Data Read - 0x" + data.ToHexString(""), LoggerColour.Grey);
				}

				_OnDataSuccess();

				return data;
			}
			else
			if (numBytesRead > 0)
			{
				if (IsLogRawDataEnabled)
				{
					Logger.WriteLine("BluetoothDeviceIO:" + DeviceID.ToString() + " Data Read - 0x" + data.Take(numBytesRead).ToArray().ToHexString(""), LoggerColour.Grey);
				}

				_OnDataSuccess();

				return data.Take(numBytesRead).ToArray();
			}
			else
			{ 
				Logger.WriteLine("BluetoothDeviceIO.DataRead [" + DeviceName + "] failed - Device has been disconnected", LoggerColour.Red);

				_OnDataFailure();

				throw new DeviceIODisconnectedException("BluetoothDeviceIO.DataRead [" + DeviceName + "] failed - Device has been disconnected");
			}
		}

		/// <summary>
		/// Writes the specified data to the Bluetooth serial port.
		/// </summary>
		/// <returns>The number of bytes written.</returns>
		/// <param name="data">The data to be written.</param>
		/// <exception cref="System.InvalidOperationException">Thrown if the device data stream is not already open</exception>
		/// <exception cref="DeviceIOException">Thrown if an I/O error occurs</exception>
		public override UInt32 									DataWrite(byte[] data)
		{
			if (!IsOpen)
			{
				throw new InvalidOperationException("BluetoothDeviceIO.DataWrite failed - data stream is not open");
			}
			
			// Writes are always logged, unlike reads, which depend on IsLogRawDataEnabled.
			Logger.WriteLine("BluetoothDeviceIO:" + DeviceID.ToString() + " Data Write - 0x" + data.ToHexString(""), LoggerColour.DarkCyan);

			try
			{
				_btStream.Write(data, 0, data.Length);
			}
			catch (Exception x)
			{
				Logger.WriteLine("BluetoothDeviceIO.DataWrite [" + DeviceName + "] failed - " + x.Message, LoggerColour.Red);

				_OnDataFailure();

				throw new DeviceIOException("BluetoothDeviceIO.DataWrite [" + DeviceName + "] failed - " + x.Message, x);
			}

			// Stream.Write either sends the whole buffer or throws, so the full length is
			// reported.
			return (uint) data.Length;
		}

		//#################################################################################

		private void
		_OnDataSuccess()
		{
			lock (_locker)
			{
				_lastDataIOSuccess = true;
				// UTC is used so that local clock changes do not distort the inactivity interval.
				_lastDataIO = DateTime.UtcNow;
			}
		}

		private void
		_OnDataFailure()
		{
			lock (_locker)
			{
				// Only success moves _lastDataIO, so a failure does not refresh the activity time.
				_lastDataIOSuccess = false;
			}
		}
	}
}
