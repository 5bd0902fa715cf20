/*
 * Drives a live device connection: it sends command frames, checks their acknowledgements, reads
 * setup, status and stored pages, and decodes a live stream into header and data-point callbacks.
 * Every public command takes the shared command lock, opens the connection when needed and, when
 * it finishes, hands back to idling. Idling either keeps the link open, with a heartbeat timer on
 * Bluetooth, or closes it. ReadDeviceSetup should run first, because it records the serial code
 * used to resynchronise the stream and the measurement frequency that sizes the stream's read
 * buffer. Streaming blocks the other read and write commands until EndStreamLiveData stops it.
 */
using VelmeFen.DeviceIOLibrary;
using VelmeFen.DotNetLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace VelmeFen.GeneaLibrary
{
	/// <summary>
	/// Wraps one IDeviceIO and subscribes to its async reads for the whole of its life; Dispose
	/// removes that subscription.
	/// </summary>
	internal class GeneaLiveDeviceIO : GeneaDeviceIO
	{
        public bool IsDisposed { get; private set; }

		IErrorLog _errorLog;

		IDeviceIO _device;

		/// <summary>
		/// Serialises device commands between callers and the heartbeat timer thread; it is taken
		/// only through _GetCommandLock.
		/// </summary>
		readonly ResourceLocker _commandLocker = new ResourceLocker();

		/// <summary>
		/// Filled by ReadDeviceSetup and used in log text and to find the start of a page when the
		/// live stream resynchronises.
		/// </summary>
		String _deviceSerialCode = "";

		/// <summary>
		/// Copied from the device configuration by ReadDeviceSetup; it stays 0 until then, which
		/// gives the minimum stream buffer size.
		/// </summary>
		Single _deviceMeasurementFrequency;
		
		
		
		internal GeneaLiveDeviceIO(IDeviceIO device, IErrorLog errorLog)
		{
			_errorLog = errorLog;
			_device = device;
			_device.AsyncDataRead += _OnAsyncDataRead;
			// Setting the period here also sets the device inactivity timeout to 6000 ms (3 ×
			// 2000), replacing the 1000 ms default in the field.
			HeartbeatPeriod = 2000;
			KeepOpenEnabled = true;
			IsDisposed = false;
		}

		protected override void Dispose(bool disposing)
		{
		    // Set before anything else so that _OpenConnection throws and _IdleConnection does
		    // nothing while disposal is under way.
		    IsDisposed = true;
		    base.Dispose(disposing);
			
            if (disposing)
			{
				_StopHeartbeat();
				
                _device.AsyncDataRead -= _OnAsyncDataRead;
				
                if (_device.IsOpen)
				    _device.Close();
			}
		}
		
		
		
		
		
		public override Guid GeneaDeviceID
		{
			get { return _device.DeviceID; }
		}
		
		public override IErrorLog ErrorLog
		{
			get { return _errorLog; }
			set
			{
				// A null log is rejected because every command path writes warnings and errors
				// through ErrorLog.
				if (value == null)
					throw new ArgumentException("A non-null error log object must be specified");
				
				_errorLog = value;
			}
		}

		public override GeneaDeviceIOTransport Transport
		{
			get
			{
				switch (_device.Transport)
				{
					case DeviceIOTransport.USB:
						return GeneaDeviceIOTransport.USB;
					
					case DeviceIOTransport.Bluetooth:
						return GeneaDeviceIOTransport.Bluetooth;
					
					// Any transport other than USB or Bluetooth maps to None.
					default:
						return GeneaDeviceIOTransport.None;
				}
			}
		}
		
		public override String TransportDeviceName
		{
			get
			{
				if (_device == null)
					return "";

				return _device.DeviceName;
			}
		}
		
		
        
		/// <summary>
		/// Returns true only when no error was recorded through the local log during the calls.
		/// Device or packing exceptions close the device and are rethrown wrapped in
		/// GeneaDeviceException.
		/// </summary>
		public override Boolean ReadDeviceSetup(GeneaDeviceSetup setupData)
		{
			Logger.WriteLine("GeneaLiveDeviceIO - reading device setup data");
					
			try
			{
				var errorLog = new LocalErrorLog(_errorLog);

				// Waits up to 2000 ms for the lock, compared with the 100 ms default, because this
				// is often the first call made to a newly found device.
				using (_GetCommandLock("ReadDeviceSetup (" + _deviceSerialCode + ")", 2000))
				{
        			_OpenConnection();

					// GETID must come first, since the serial code it yields is used in every
					// later log line and in stream resynchronisation.
					SendGetID(setupData, errorLog);

					_deviceSerialCode = setupData.DeviceIdentity.DeviceUniqueSerialCode;

					SendGetCalibInfo(setupData, errorLog);

					SendGetConfig(setupData, errorLog);
					
					// This frequency is kept so that BeginStreamLiveData can size its read buffer.
					_deviceMeasurementFrequency = setupData.ConfigInfo.MeasurementFrequency;

					SendGetSubInfo(setupData, errorLog);

					SendGetTrialInfo(setupData, errorLog);

					SendGetMemory(setupData, errorLog);
				}

				return errorLog.ErrorCount == 0;
			}
			catch (Exception e)
			{
				_device.Close();
				throw new GeneaDeviceException("Error reading device setup data - " + e.Message, e);
			}
			finally
			{
				// Runs even after a failure; _IdleConnection returns at once if the catch block
				// has already closed the device.
				_IdleConnection();
			}
		}

		void _OpenConnection()
		{
			if (IsDisposed)
				throw new ObjectDisposedException("GeneaLiveDeviceIO");

			if (!_device.IsOpen)
			{
				Logger.WriteLine("GeneaLiveDeviceIO - opening device " + _deviceSerialCode + " connection");
				// The two arguments are timeouts in milliseconds.
				_device.Open(15000, 5000);
			}
		}

		/// <summary>
		/// With KeepOpenEnabled the link stays open and the heartbeat starts; otherwise the
		/// heartbeat stops and the device closes. Nothing happens on a disposed or already closed
		/// device.
		/// </summary>
		void _IdleConnection()
		{
			if (IsDisposed || !_device.IsOpen)
				return;

			if (KeepOpenEnabled)
			{
				Logger.WriteLine("GeneaLiveDeviceIO - idling device " + _deviceSerialCode + " connection");
				_StartHeartbeat();
				return;
			}

			Logger.WriteLine("GeneaLiveDeviceIO - closing device " + _deviceSerialCode + " connection");
			_StopHeartbeat();
			_device.Close();
		}
		
		
		
		
		public override void SetupDevice(GeneaConfigInfo config, GeneaSubjectInfo subject, GeneaTrialInfo trial)
		{
			if (IsStreamingLiveData)
				throw new InvalidOperationException("Cannot write to device while streaming live data");
					
			try
			{
				var errorLog = new LocalErrorLog(_errorLog);

				using (_GetCommandLock("SetupDevice (" + _deviceSerialCode + ")"))
				{
					Logger.WriteLine("Writing setup data to device " + _deviceSerialCode);

					_OpenConnection();

					// Each section is optional: a null argument skips that command, so all three
					// null only opens and idles the connection.
					if (config != null)
						SendSetConfig(config, errorLog);

					if (subject != null)
						SendSetSubInfo(subject, errorLog);

					if (trial != null)
						SendSetTrialInfo(trial, errorLog);
				}
			}
			catch (Exception e)
			{
				_device.Close();
				throw new GeneaDeviceException("Error writing device setup data - " + e.Message, e);
			}
			finally
			{
				_IdleConnection();
			}
		}
		
		
		
		
		public override void EraseData()
		{
			if (IsStreamingLiveData)
				throw new InvalidOperationException("Cannot erase device status while streaming live data");
					
			try
			{
				using (_GetCommandLock("EraseData (" + _deviceSerialCode + ")"))
				{
					Logger.WriteLine("Erasing data on device " + _deviceSerialCode);

					_OpenConnection();

					// The erase can take many seconds, so SendErase polls for up to 30000 ms, well
					// beyond a normal command.
					SendErase(30000);
				}
			}
			catch (Exception e)
			{
				throw new GeneaDeviceException("Error erasing data - " + e.Message, e);
			}
			finally
			{
				_IdleConnection();
			}
		}
		
		
		
		
		public override void SetDeviceTime(GeneaDateTime time)
		{
			if (IsStreamingLiveData)
				throw new InvalidOperationException("Cannot set device time while streaming live data");
					
			try
			{
				using (_GetCommandLock("SetDeviceTime (" + _deviceSerialCode + ")"))
				{
					Logger.WriteLine("Setting real-time-clock for device " + _deviceSerialCode);

					_OpenConnection();

					SendSetTime(time, _errorLog);
				}
			}
			catch (Exception e)
			{
				_device.Close();
				throw new GeneaDeviceException("Error setting device real-time-clock - " + e.Message, e);
			}
			finally
			{
				_IdleConnection();
			}
		}
		
		
		
		
		public override GeneaStatus ReadStatus()
		{
			if (IsStreamingLiveData)
				throw new InvalidOperationException("Cannot read device status while streaming live data");
					
			using (_GetCommandLock("ReadStatus (" + _deviceSerialCode + ")"))
			{
				Logger.WriteLine("Requesting current status for device " + _deviceSerialCode);

				_OpenConnection();

				var status = new GeneaStatus();
				SendGetStatus(status, ErrorLog);

				// Status subscribers are told here, just as they are after a successful heartbeat.
				OnStatusUpdate(status);

				_IdleConnection();

				return status;
			}
		}
		

		
		
		public override GeneaDateTime SyncTime()
		{
			if (IsStreamingLiveData)
				throw new InvalidOperationException("Cannot perform query synchronised time while streaming live data");
					
			using (_GetCommandLock("SyncTime (" + _deviceSerialCode + ")"))
			{
				Logger.WriteLine("Requesting synchronised time from device " + _deviceSerialCode);

				_OpenConnection();

				var time = SendSyncTime();

				_IdleConnection();

				return time;
			}
		}
		
		
		
		
		public override GeneaDataPage[] ReadData(Int32 pageNum, Int32 numOfPages)
		{
			if (IsStreamingLiveData)
				throw new InvalidOperationException("Cannot read stored data while streaming live data");
					
			using (_GetCommandLock("ReadStatus (" + _deviceSerialCode + ")"))
			{
				Logger.WriteLine("Reading stored data for device " + _deviceSerialCode);

				_OpenConnection();

				var pages = new List<GeneaDataPage>();

				// Stored data comes back as raw bytes with no ACK header, so SendGetData reads
				// through SendRawDataCommand.
				SendGetData(pages, pageNum, numOfPages, ErrorLog);
				
				_IdleConnection();

				return pages.ToArray();
			}
		}
		
		
		
		
		
		public override GeneaDataPage ReadFirstData()
		{
			return _ReadDataPageByPage(true);
		}
		
		
		
		
		public override GeneaDataPage ReadNextData()
		{
			return _ReadDataPageByPage(false);
		}
		
		Int32 _nextReadDataPage;
		
		/// <summary>
		/// Keeps a page cursor that starts at 1. It moves on only when a page is returned, so
		/// running out of data and a GeneaDeviceException both give null. ReadData's
		/// InvalidOperationException while streaming is not caught here.
		/// </summary>
		GeneaDataPage _ReadDataPageByPage(Boolean firstPage)
		{
			if (firstPage)
				_nextReadDataPage = 1;

			try
			{
				var pages = ReadData(_nextReadDataPage, 1);

				if (pages.Length > 0)
				{
					_nextReadDataPage++;
					return pages[0];
				}

				return null;
			}
			catch (GeneaDeviceException)
			{
				return null;
			}
		}
		
		
		
		
		public override Boolean IsStreamingLiveData
		{
			// Streaming is taken to mean the device's async reader is running; no separate flag is
			// kept.
			get { return _device.IsAsyncReading; }
		}
		
		
		
		
		public override void BeginStreamLiveData()
		{
			using (_GetCommandLock("BeginStreamLiveData (" + _deviceSerialCode + ")"))
			{
				if (IsStreamingLiveData)
					return;
				
				try
				{
					_OpenConnection();

					// Decoder state is reset before the stream starts so leftover bytes from an
					// earlier stream are not taken as the first header.
					_newPageNext = true;
					_numPagePoints = 0;
					_liveBuffer.Clear();

					// Starts the live stream; its ACK carries no data, and the async reader
					// consumes the stream that follows.
					SendCommand(GeneaCommands.GENEACMD_BEGINSTREAM, GeneaCommands.GENEARESP_NUMBYTES_BEGINSTREAM, true);

					// The buffer grows in proportion to the measurement frequency, with 6 as the
					// lowest value: 100 gives 6×100/50 = 12, while 25 gives 3, which is raised to
					// 6.
					Int32 bufferSize = (Int32)Math.Max(6f, 6f * _deviceMeasurementFrequency / 50);
					_device.BeginAsyncDataRead(bufferSize);
				}
				catch (Exception e)
				{
					Logger.WriteLine("GeneaLiveDeviceIO.BeginStreamData Exception - " + e.Message);
					// On failure the reader and stream are shut down, the connection is idled and
					// the original exception is rethrown.
					AbortStreamLiveData();
					_IdleConnection();
					throw;
				}
			}
		}

		
		
		public override Boolean EndStreamLiveData()
		{
			using (_GetCommandLock("EndStreamLiveData (" + _deviceSerialCode + ")"))
			{
				if (!IsStreamingLiveData)
					return true;

				Boolean result = true;

				// The async reader is stopped before the end-stream command, so the flush in
				// _SendEndStreamData gets the trailing stream bytes and _OnAsyncDataRead does not.
				if (!ErrorLog.TryCatch(() => _device.EndAsyncDataRead(100), ErrorType.Warning, "Error shutting down live data stream thread for device " + _deviceSerialCode))
					result = false;

				// Up to three end-stream attempts, stopping at the first success. Their outcome
				// does not change the returned result, which reflects only stopping the reader and
				// idling.
				for (Int32 retry = 0; retry < 3; retry++)
				{
					if (_SendEndStreamData())
						break;
				}

				if (!ErrorLog.TryCatch(() => _IdleConnection(), ErrorType.Warning, "Error closing live data stream connection to device " + _deviceSerialCode))
					result = false;

				return result;
			}
		}

		/// <summary>
		/// Best-effort shutdown used when a stream fails to start; every failure is only logged as
		/// a warning.
		/// </summary>
		protected override void AbortStreamLiveData()
		{
			ErrorLog.TryCatch(() => _device.EndAsyncDataRead(100), ErrorType.Warning, "Error shutting down live data stream thread for device " + _deviceSerialCode);
			_SendEndStreamData();
		}

		Boolean _SendEndStreamData()
		{
			Boolean result = true;

			if (!ErrorLog.TryCatch(() =>
			{
				// A response count of -1 makes SendCommand skip reading an ACK, so whatever the
				// device sends next is removed by the flush below.
				SendCommand(GeneaCommands.GENEACMD_ENDSTREAM, -1, true);
			}, ErrorType.Warning, "Error sending end live stream request to device " + _deviceSerialCode))
				result = false;

			Int32 nbytes = 0;
			// If the flush throws, nbytes stays 0, but result is already false.
			if (!ErrorLog.TryCatch(() => nbytes = _device.FlushDataRead(1000, 250), ErrorType.Warning, "Error flushing live data stream thread for device " + _deviceSerialCode))
				result = false;

			return result && nbytes >= 0;
		}
		
		
		
		
		#region Live Heartbeat

		Int32 _heartbeatPeriod = 1000;
		
		public Int32 HeartbeatPeriod
		{
			get { return _heartbeatPeriod; }
			set
			{
				if (value <= 0)
					throw new ArgumentException("A non-0 heartbeat period (in ms) must be specified", "HeartbeatPeriod");

				_heartbeatPeriod = value;
				// The device's inactivity timeout is kept at three heartbeat periods, so two
				// missed heartbeats are tolerated before it expires.
				_device.DataInactivityTimeout = 3 * value;
			}
		}
		
		Timer _heartbeatTimer;
		
		void _StartHeartbeat()
		{
			// The heartbeat runs only on Bluetooth; on other transports both start and stop do
			// nothing.
			if (Transport != GeneaDeviceIOTransport.Bluetooth)
				return;

			Logger.WriteLine("GeneaLiveDeviceIO._StartHeartbeat for device " + _deviceSerialCode);
				
			// Only one timer exists at a time, so repeated idling does not stack timers.
			if (_heartbeatTimer != null)
				return;

			_heartbeatTimer = new Timer(_HeartbeatTimer, null, HeartbeatPeriod, HeartbeatPeriod);
		}

		void _StopHeartbeat()
		{
			if (Transport != GeneaDeviceIOTransport.Bluetooth)
				return;

			Logger.WriteLine("GeneaLiveDeviceIO._StopHeartbeat for device " + _deviceSerialCode);
				
			if (_heartbeatTimer != null)
			{
				_heartbeatTimer.Dispose();
				_heartbeatTimer = null;
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread and skips the status request while streaming or
		/// disconnected.
		/// </summary>
		void _HeartbeatTimer(Object state)
		{
			if (_device.IsConnected && !IsStreamingLiveData)
				_SendLiveHeartbeat();
		}
		
		Boolean _SendLiveHeartbeat()
		{
			// Uses a zero timeout with no throw: the do-while still tries once, and if a command
			// holds the lock the heartbeat is skipped and counted as success.
			var @lock = _GetCommandLock("_SendLiveHeartbeat (" + _deviceSerialCode + ")", 0, false);
				
			if (@lock == null)
				return true;

			using (@lock)
			{
				try
				{
					Logger.WriteLine("Sending live heartbeat to device " + _deviceSerialCode);

					var status = new GeneaStatus();
					Boolean result = ErrorLog.TryCatch(delegate
					{
						SendGetStatus(status, ErrorLog);
					}, ErrorType.Warning, "Error retrieving device status for device " + _deviceSerialCode);
					
					if (result)
						OnStatusUpdate(status);

					if (!result)
						Logger.WriteLine("Heartbeat lost to device " + _deviceSerialCode);

					return result;
				}
				catch (Exception e)
				{
					Logger.WriteLine("Heartbeat status request exception for device " + _deviceSerialCode + " - " + e.Message);
					return false;
				}
			}
		}
		
		#endregion
		
		
		
		
		
		public event EventHandler<GeneaDeviceDataPageEventArgs> StreamDataRead;
		
		protected void OnStreamDataRead(GeneaDeviceDataPageEventArgs e)
		{
			// The delegate is copied first so a subscriber removed on another thread between the
			// check and the call cannot leave a null handler.
			var handler = StreamDataRead;
			if (handler != null) handler(this, e);
		}
		
		void _OnAsyncDataRead(Object sender, DeviceIOReadEventArgs e)
		{
			// Stream bytes are ignored once the async reader has stopped, which also drops
			// anything arriving during shutdown.
			if (!_device.IsAsyncReading || e.Data.Length == 0)
				return;

			// Decode all available complete data out of the current buffer
			_liveBuffer.AddRange(e.Data);
			while (_DecodeLiveBuffer()) ;
		}

		Int32 _numPagePoints;
		Byte[] _fullPageBuffer = new Byte[GeneaCommands.GENEARESP_NUMBYTES_DATAPAGE];
		List<Byte> _liveBuffer = new List<Byte>();
		Boolean _newPageNext = true;
		Boolean _skipStreamToNextDataPage;
		
		/// <summary>
		/// Each call does one step of a three-state decoder: resynchronise, read a page header or
		/// read one data point. It returns true when bytes were consumed or the state changed, and
		/// false when it must wait for more data.
		/// </summary>
		Boolean _DecodeLiveBuffer()
		{
			if (_skipStreamToNextDataPage)
			{
				// Resynchronises by searching the buffered bytes, as ASCII, for the device serial
				// code and treating that position as the start of the next page.
				var liveSerial = _liveBuffer.ToArray().ToASCIIString().IndexOf(_deviceSerialCode);
				
				if (liveSerial < 0)
					return false;

				// Skip data stream up to serial to catch up
				_skipStreamToNextDataPage = false;
				_newPageNext = true;
				_numPagePoints = 0;

				if (liveSerial > 0) _liveBuffer.RemoveRange(0, liveSerial);
				
				// The value passed is the match position plus one: a match at index 40 drops 40
				// bytes and reports 41.
				OnDataPageReset(liveSerial + 1);
			}
			else if (_newPageNext)
			{
				if (_liveBuffer.Count < GeneaCommands.GENEARESP_NUMBYTES_DATAHEADER)
					return false;

				GeneaDataHeader header = new GeneaDataHeader();
				GeneaDataPacker.UnpackGeneaDataHeader(_liveBuffer.ToArray(), 0, header, _errorLog);

				// The header callback decides whether the decoder should jump ahead to the next
				// serial code match instead of reading this page's points.
				_skipStreamToNextDataPage = OnDataPageHeader(header);

				_liveBuffer.RemoveRange(0, GeneaCommands.GENEARESP_NUMBYTES_DATAHEADER);
				
				_newPageNext = false;
				_numPagePoints = 0;
			}
			else
			{
				if (_liveBuffer.Count < GeneaCommands.GENEARESP_NUMBYTES_DATAPOINT)
					return false;

				// Passes the point's slot offset in the page buffer, which is _numPagePoints times
				// the point size, so point 3 goes after points 0 to 2.
				_fullPageBuffer.Append(_liveBuffer, _numPagePoints * GeneaCommands.GENEARESP_NUMBYTES_DATAPOINT, 0, GeneaCommands.GENEARESP_NUMBYTES_DATAPOINT);
				_numPagePoints++;

				_liveBuffer.RemoveRange(0, GeneaCommands.GENEARESP_NUMBYTES_DATAPOINT);
				OnDataPoint(_fullPageBuffer, _numPagePoints);

				// After the last point of a full page, the page end is raised and the next bytes
				// are read as a header; _numPagePoints is reset only when that header is parsed.
				if (_numPagePoints == GeneaDataPage.NUM_DATA_POINTS_COMPLETE)
				{
					OnDataPageEnd(_fullPageBuffer, _numPagePoints);
					_newPageNext = true;
				}
			}
			
			return true;
		}
		
		
		
		/// <summary>
		/// Writes over the data channel or the control channel, then reads 2 more bytes than
		/// requested and checks those 2 leading bytes as ACK or NACK. For example, a count of 0
		/// reads 2 bytes and returns an empty array after a successful check, and a negative count
		/// skips the read entirely.
		/// </summary>
		protected Byte[] SendCommand(Byte[] cmdAndData, Int32 numResponseBytes, Boolean sendAsData)
		{
			var programTimer = new Stopwatch();
			programTimer.Start();
				
			// Send data to device
			if (sendAsData)
				_device.DataWrite(cmdAndData);

			else
				_device.ControlWrite(cmdAndData);
			
			if (numResponseBytes < 0)
				return new Byte[0];
			
			Byte[] response;

			Int64 t1 = programTimer.ElapsedMilliseconds;

			// Read response header and data from device
			if (sendAsData)
				response = _device.DataRead(2 + numResponseBytes);
			else
				response = _device.ControlRead(2 + numResponseBytes);

			Int64 t2 = programTimer.ElapsedMilliseconds;

			programTimer.Stop();
			Logger.WriteLine("GeneaLiveDeviceIO.SendCommand - time(ms) to Send and Receive ACK/NACK/Timeout " + t1 + " : " + (t2-t1));

			// Validate response
			if (!GeneaCommands.IsAck(response))
			{
				if (GeneaCommands.IsNAck(response))
					throw new GeneaDeviceException("Nack response to command 0x" + cmdAndData[0].ToString("x2"));
				else
					throw new GeneaDeviceException("Invalid response to command 0x" + cmdAndData[0].ToString("x2"));
			}
			
			// Extract response data
			return response.Slice(2, response.Length-2);
		}
		
		protected Byte[] SendCommand(Byte cmd, Int32 numResponseBytes, Boolean sendAsData)
		{
			return SendCommand(new Byte[]{cmd}, numResponseBytes, sendAsData);
		}
		
		/// <summary>
		/// Unlike SendCommand this always uses the data channel and returns the response as read,
		/// with no ACK bytes checked or removed.
		/// </summary>
		protected Byte[] SendRawDataCommand(Byte[] cmdAndData, Int32 numResponseBytes)
		{
			var programTimer = new Stopwatch();
			programTimer.Start();
				
			_device.DataWrite(cmdAndData);
			
			if (numResponseBytes < 0)
				return new Byte[0];
			
			Int64 t1 = programTimer.ElapsedMilliseconds;

			Byte[] response = _device.DataRead(numResponseBytes);

			Int64 t2 = programTimer.ElapsedMilliseconds;

			programTimer.Stop();
			Logger.WriteLine("GeneaLiveDeviceIO.SendCommand - time(ms) to Send and Receive ACK/NACK/Timeout " + t1 + " : " + (t2-t1));

			return response;
		}
		
		
		
		
		#region Command Sends
		
		protected Boolean SendGetID(GeneaDeviceSetup setupData, IErrorLog errorlog)
		{
			// Commands differ in channel: ID, subject and trial go as data, while calibration,
			// config, memory, status, sync time, erase and set time go over control.
			return GeneaDataPacker.UnpackGetID(SendCommand(GeneaCommands.GENEACMD_GETID, GeneaCommands.GENEARESP_NUMBYTES_GETID, true), setupData, errorlog);
		}

		protected Boolean SendGetCalibInfo(GeneaDeviceSetup setupData, IErrorLog errorlog)
		{
			return GeneaDataPacker.UnpackGetCalibInfo(SendCommand(GeneaCommands.GENEACMD_GETCALIBINFO, GeneaCommands.GENEARESP_NUMBYTES_GETCALIBINFO, false), setupData, errorlog);
		}

		protected Boolean SendGetConfig(GeneaDeviceSetup setupData, IErrorLog errorlog)
		{
			return GeneaDataPacker.UnpackGetConfig(SendCommand(GeneaCommands.GENEACMD_GETCONFIG, GeneaCommands.GENEARESP_NUMBYTES_GETCONFIG, false), setupData, errorlog);
		}

		protected Boolean SendGetSubInfo(GeneaDeviceSetup setupData, IErrorLog errorlog)
		{
			return GeneaDataPacker.UnpackGetSubInfo(SendCommand(GeneaCommands.GENEACMD_GETSUBINFO, GeneaCommands.GENEARESP_NUMBYTES_GETSUBINFO, true), setupData, errorlog);
		}

		protected Boolean SendGetTrialInfo(GeneaDeviceSetup setupData, IErrorLog errorlog)
		{
			return GeneaDataPacker.UnpackGetTrialInfo(SendCommand(GeneaCommands.GENEACMD_GETTRIALINFO, GeneaCommands.GENEARESP_NUMBYTES_GETTRIALINFO, true), setupData, errorlog);
		}

		protected Boolean SendGetMemory(GeneaDeviceSetup setupData, IErrorLog errorlog)
		{
			// Memory is not queried over Bluetooth; false is returned without sending anything.
			if (Transport == GeneaDeviceIOTransport.Bluetooth)
				return false;
			
			return GeneaDataPacker.UnpackGetMemory(SendCommand(GeneaCommands.GENEACMD_GETMEMORY, GeneaCommands.GENEARESP_NUMBYTES_GETMEMORY, false), setupData, errorlog);
		}
		
		protected Boolean SendGetStatus(GeneaStatus statusData, IErrorLog errorlog)
		{
			return GeneaDataPacker.UnpackGetStatus(SendCommand(GeneaCommands.GENEACMD_GETSTATUS, GeneaCommands.GENEARESP_NUMBYTES_GETSTATUS, false), statusData, GeneaDevice, errorlog);
		}

		protected Boolean SendGetData(List<GeneaDataPage> dataPages, Int32 pageNum, Int32 numOfPages, IErrorLog errorlog)
		{
			// GetData control
			byte[] getDataCommand = new Byte[1 + GeneaCommands.GENEACMD_NUMBYTES_GETDATA];

			getDataCommand[0] = GeneaCommands.GENEACMD_GETDATA;

			// The start page and page count are packed as 3-byte fields at offsets 1 and 4, after
			// the command byte.
			GeneaDataPacker.PackInt(pageNum, getDataCommand, 1, 3);
			GeneaDataPacker.PackInt(numOfPages, getDataCommand, 1 + 3, 3);

			// Raw data command
			return GeneaDataPacker.UnpackGetData(SendRawDataCommand(getDataCommand, GeneaCommands.GENEARESP_NUMBYTES_GETDATA * numOfPages),
				dataPages, numOfPages, GeneaDevice, errorlog);
		}

		protected GeneaDateTime SendSyncTime()
		{
			// Bluetooth and any GeneaDeviceException both produce a default GeneaDateTime instead
			// of an error.
			if (Transport == GeneaDeviceIOTransport.Bluetooth)
				return new GeneaDateTime();

			try
			{
				// SyncTime control
				var bytes = SendCommand(GeneaCommands.GENEACMD_SYNCTIME, GeneaCommands.GENEARESP_NUMBYTES_SYNCTIME, false);

				return GeneaDataPacker.UnpackDateTime(bytes, 0);
			}
			catch (GeneaDeviceException)
			{
				Logger.WriteLine("Unable to read synchronised time - device " + _deviceSerialCode + " does not support SyncTime command", LoggerColour.Yellow);
				return new GeneaDateTime();
			}
		}
		
		protected void SendErase(Int32 timeout = 30000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			
			// Polls about once a second until the timeout: an ACK finishes, NACK or any other
			// non-busy reply throws, and BUSY reports progress and polls again. A null reply just
			// waits for the next poll.
			while (watch.ElapsedMilliseconds < timeout)
			{
				SendCommand(GeneaCommands.GENEACMD_ERASE, -1, false);

				Byte[] response = _device.ControlRead(2);

				if (response != null)
				{
					// Acks if NOT currently erasing
					if (GeneaCommands.IsAck(response))
					{
						OnDeviceEraseProgress(false);
						return;
					}
					if (GeneaCommands.IsNAck(response))
						throw new GeneaDeviceException("Nack response to erase command");

					// Device is still busy erasing
					if (!GeneaCommands.IsBusy(response))
						throw new GeneaDeviceException("Invalid response to erase command");
					OnDeviceEraseProgress(true);
				}
				
				Thread.Sleep(1000);
			}

			throw new GeneaDeviceException("Erase command timed out waiting for response");
		}

		protected void SendSetTime(GeneaDateTime time, IErrorLog errorlog)
		{
			Byte[] setTimeCommand = new Byte[1 + GeneaCommands.GENEACMD_NUMBYTES_SETTIME];

			setTimeCommand[0] = GeneaCommands.GENEACMD_SETTIME;

			GeneaDataPacker.PackSetTime(time, setTimeCommand, 1, errorlog);

			// A response count of 0 means only the 2-byte ACK is read and checked.
			SendCommand(setTimeCommand, 0, false);
		}
		
		protected void SendSetConfig(GeneaConfigInfo configInfo, IErrorLog errorlog)
		{
			// SetConfig control
			byte[] setConfigCommand = new Byte[1 + GeneaCommands.GENEACMD_NUMBYTES_SETCONFIG];

			setConfigCommand[0] = GeneaCommands.GENEACMD_SETCONFIG;

			GeneaDataPacker.PackSetConfig(configInfo, setConfigCommand, 1, errorlog);

			SendCommand(setConfigCommand, 0, false);
		}
		
		protected void SendSetSubInfo(GeneaSubjectInfo subjectInfo, IErrorLog errorlog)
		{
			byte[] setSubInfoCommand = new Byte[1 + GeneaCommands.GENEACMD_NUMBYTES_SETSUBINFO];

			setSubInfoCommand[0] = GeneaCommands.GENEACMD_SETSUBINFO;

			GeneaDataPacker.PackSetSubInfo(subjectInfo, setSubInfoCommand, 1, errorlog);

			SendCommand(setSubInfoCommand, 0, true);
		}

		protected void SendSetTrialInfo(GeneaTrialInfo trialInfo, IErrorLog errorlog)
		{
			byte[] setTrialInfoCommand = new Byte[1 + GeneaCommands.GENEACMD_NUMBYTES_SETTRIALINFO];

			setTrialInfoCommand[0] = GeneaCommands.GENEACMD_SETTRIALINFO;

			GeneaDataPacker.PackSetTrialInfo(trialInfo, setTrialInfoCommand, 1, errorlog);

			SendCommand(setTrialInfoCommand, 0, true);
		}

		#endregion
		
		
		/// <summary>
		/// Polls the locker every millisecond until the timeout. The do-while makes at least one
		/// attempt even when the timeout is 0. On failure it either throws, naming the context that
		/// holds the lock, or returns null.
		/// </summary>
		ResourceLocker.Lock _GetCommandLock(String context, UInt32 timeout = 100, Boolean throwOnFailure = true)
		{
			var watch = Stopwatch.StartNew();

			do
			{
				var result = _commandLocker.GetLock(context);
				if (result != null)
					return result;

				Thread.Sleep(1);
			}
			while (watch.ElapsedMilliseconds < timeout);

			if (throwOnFailure)
				throw new GeneaDeviceException("Device command is already in progress - " + _commandLocker.LastContext);

			return null;
		}
	}
}
