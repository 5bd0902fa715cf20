using System;
using VelmeFen.DeviceIOLibrary;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
	// Genea Device class...
	// Provide an abstract base class for specific deivce implementations. Implements IGeneaDevice
	// interface itself...
	public abstract class GeneaDevice : IGeneaDevice, IDisposable
	{
		private IGeneaDeviceIO _deviceIO;
		/// <summary>
		/// When false, the caller owns deviceIO and Dispose leaves it open.
		/// </summary>
		private bool _manageDevIO;				// If true, device manages lifetime of deviceIO object...
		private GeneaDeviceSetup _setup;
		private int _pointsPerDataPointEvent;
		private float _zAxisTemperatureCompensation = -0;
		private int _maxDataPointEventFrequency = -1;
		private GeneaDataPage _livePage;
		private GeneaDataPage _lastGoodPage;
		private float _timeBase;
		private float _timePeriod;				// Sampling period of page...
		/// <summary>
		/// Pages are recovered from _lastGoodPage one sequence number at a time. A gap larger than
		/// this is logged and not filled.
		/// </summary>
		private const uint MAX_SYNTHESISED_PAGES = 16; // Must be no more than 16 for SQN to work.
		private bool _allowMultipleStreams;
		private int _activeStreamCount;

		public abstract short AccelerometerRange { get; }

		public abstract float[] SupportedFrequencies { get; }


		// Construct with setup, I/O device and log objects...
		internal GeneaDevice(GeneaDeviceSetup setup, IGeneaDeviceIO deviceIO, bool manageDevIO)
		{
			// Sanity...
			if (deviceIO == null)
				throw new ArgumentNullException("deviceIO", "A genea IO device must be specified");
				
			// Init objects...
			_deviceIO = deviceIO;
			// Links the I/O object back to this device before any event handlers are attached.
			deviceIO.GeneaDevice = this;
			_setup = setup;
			_manageDevIO = manageDevIO;

			// Register events for I/O object...
			_deviceIO.StatusUpdate += _OnStatusUpdate;
			_deviceIO.DeviceEraseProgress += _OnDeviceEraseProgress;
			_deviceIO.DataPageHeader += _OnDeviceDataPageHeader;
			_deviceIO.DataPoint += _OnDeviceDataPoint;
			_deviceIO.DataPageEnd += _OnDeviceDataPageEnd;
			_deviceIO.DataPageReset += _OnDeviceDataPageReset;
		}

		// IDisposable interface implementation...
		public bool IsDisposed { get; private set; }


		public void Dispose()
		{
			IsDisposed = true;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// Dispose device method...
		protected virtual void Dispose(bool disposing)
		{
			// Stop listening to the I/O device, which may live on...
			if (disposing && _deviceIO != null)
			{
				_deviceIO.StatusUpdate -= _OnStatusUpdate;
				_deviceIO.DeviceEraseProgress -= _OnDeviceEraseProgress;
				_deviceIO.DataPageHeader -= _OnDeviceDataPageHeader;
				_deviceIO.DataPoint -= _OnDeviceDataPoint;
				_deviceIO.DataPageEnd -= _OnDeviceDataPageEnd;
				_deviceIO.DataPageReset -= _OnDeviceDataPageReset;
			}

			// Dispose I/O device if held by this device...
			if (disposing && _manageDevIO && _deviceIO != null)
				_deviceIO.Dispose();
		}

		// Finalization...
		~GeneaDevice()
		{
			IsDisposed = true;
			Dispose(false);
		}


		// Get I/O device object...
		internal IGeneaDeviceIO DeviceIO
		{
			get { return _deviceIO; }
		}


		// Get/set error log object...
		public IErrorLog ErrorLog
		{
			get { return _deviceIO.ErrorLog; }
			set { _deviceIO.ErrorLog = value; }
		}

		public GeneaDeviceIOTransport Transport
		{
			get { return _deviceIO.Transport; }
		}

		public string TransportDeviceName
		{
			get { return _deviceIO.TransportDeviceName; }
		}

		// Get/set keep-open status..
		public bool KeepOpenEnabled
		{
			get { return _deviceIO.KeepOpenEnabled; }
			set { _deviceIO.KeepOpenEnabled = value; }
		}

		public bool MultiStreamEnabled
		{
			get { return _allowMultipleStreams; }
			set { _allowMultipleStreams = value; }
		}

		// Get device setup object...
		public GeneaDeviceSetup DeviceSetup
		{
			get { return _setup; }
		}

		public Guid GeneaDeviceID
		{
			get { return _deviceIO.GeneaDeviceID; }
		}

		// Get device identity information...
		public virtual GeneaDeviceIdentity DeviceIdentity
		{
			get { return _setup.DeviceIdentity; }
		}

		// Get device capability information info...
		public virtual GeneaDeviceCaps DeviceCaps
		{
			get { return _setup.DeviceCaps; }
		}

		// Get device configuration info...
		public virtual GeneaConfigInfo ConfigInfo
		{
			get { return _setup.ConfigInfo; }
		}

		// Get device subject info...
		public virtual GeneaSubjectInfo SubjectInfo
		{
			get { return _setup.SubjectInfo; }
		}

		// Get device trial info...
		public virtual GeneaTrialInfo TrialInfo
		{
			get { return _setup.TrialInfo; }
		}

		// Get calibration data...
		public virtual GeneaCalibrationData CalibrationData
		{
			get { return _setup.CalibrationData; }
		}

		// Get device memory status...
		public virtual GeneaMemoryStatus MemoryStatus
		{
			get { return _setup.MemoryStatus; }
		}

		public virtual float ZAxisTemperatureCompensation { get { return _zAxisTemperatureCompensation; } set { _zAxisTemperatureCompensation = value; } }


		// Get device description...
		public virtual string InfoString
		{
			get { return DeviceIdentity.DeviceUniqueSerialCode + " - " + DeviceIdentity.DeviceType + 
											" @ " + ConfigInfo.MeasurementFrequency + "Hz (" + ConfigInfo.ConfigOperatorID + ")"; }
		}

		public virtual bool IsStoredDataSupported
		{
			get
			{
				return true;
			}
		}

		public virtual bool IsLiveDataSupported
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsSetupDeviceSupported
		{
			get
			{
				return Transport == GeneaDeviceIOTransport.USB;
			}
		}

		public virtual bool IsCalibrateDeviceSupported
		{
			get
			{
				return false;
			}
		}
		

		// Read device status...
		public virtual GeneaStatus ReadStatus()
		{
			return _deviceIO.ReadStatus();
		}


		// Read device time...
		public virtual GeneaDateTime ReadDeviceTime()
		{
			return _deviceIO.SyncTime();
		}

		public virtual long CalculateClockDrift()
		{
			// Query host and device time pair...
			var device_time = ReadDeviceTime();
			// An unset device clock returns 0, the same value as a device with no drift.
			if (!device_time.IsSet) return 0;
			var host_time = DateTime.UtcNow.Ticks;
			// Moves the device's local time to UTC using the configured zone (one minute is
			// 600,000,000 ticks), then subtracts host UTC. Dividing by 10,000 gives milliseconds.
			// A positive result means the device is ahead.
			var time_diff_ms = (device_time.Ticks - ConfigInfo.TimeZone.GMTDeltaMinutes * 600000000L - host_time) / 10000;
			return time_diff_ms;
		}


		// Read data from device...
		public virtual GeneaDataPage[] ReadData(int pageNum, int numOfPages)
		{
			// Check parms...
			if (pageNum < 1)
				throw new ArgumentException("Invalid page number specified", "pageNum");
			if (numOfPages < 0)
				throw new ArgumentException("Invalid number of pages specified", "numOfpages");
			// Page numbers start at 1. For example, page 5 with 3 pages needs at least 7 stored
			// pages.
			if (pageNum + numOfPages - 1 > _setup.MemoryStatus.NumOfDataPages)
				throw new ArgumentException("Attempting to read more data pages than are available on the device");

			// Read pages...
			var pages = _deviceIO.ReadData(pageNum, numOfPages);

			// Update raw and point formats...
			foreach (var dataPage in pages)
				dataPage.UpdatePointData(this);

			// Trigger stored data read event...
			OnStoredDataRead(pages);
			return pages;
		}


		// Set setup info on the device...
		public virtual void SetupDevice(GeneaConfigInfo config, GeneaSubjectInfo subject, GeneaTrialInfo trial,
																									bool eraseData = false)
		{
			// If specified, erase data stored on device...
			if (eraseData)
			{
				_deviceIO.EraseData();
				// Keeps the cached page count in step with the erase before the setup is read back
				// below.
				_setup.MemoryStatus.NumOfDataPages = 0;
			}

			// Set time info...
			config.ConfigTime = GeneaDateTime.Now;

			// Set setup info...
			_deviceIO.SetupDevice(config, subject, trial);

			// Update setup info...
			_deviceIO.ReadDeviceSetup(_setup);

			// Trigger device setup update event...
			OnDeviceSetupUpdate();
		}


		// Set device time...
		public virtual void SetDeviceTime(GeneaDateTime time)
		{
			_deviceIO.SetDeviceTime(time);
		}

		// Perform calibration on the device. Just a stub in this class...
		public virtual void CalibrateDevice()
		{
			throw new NotSupportedException("Device calibration is not supported");
		}


		// Status update event...
		public event EventHandler<GeneaStatusUpdateEventArgs> StatusUpdate;

		
		// Status update method...
		protected virtual void OnStatusUpdate(GeneaStatusUpdateEventArgs e)
		{
			var eh = StatusUpdate;
			if (eh != null) eh(this, e);
		}


		// Device I/O StatusUpdate event handler...
		private void _OnStatusUpdate(object sender, GeneaStatusUpdateEventArgs e)
		{
			// Trigger device status update event...
			OnStatusUpdate(e);
		}


		// Device setup update event...
		public event EventHandler DeviceSetupUpdate;

		// Device setup update method...
		protected virtual void OnDeviceSetupUpdate()
		{
			var eh = DeviceSetupUpdate;
			if (eh != null) eh(this, new EventArgs());
		}


		// Device erase progress event...
		public event EventHandler<GeneaDeviceEraseProgressEventArgs> DeviceEraseProgress;

		// Device erase progress event method...
		protected virtual void OnDeviceEraseProgress(GeneaDeviceEraseProgressEventArgs e)
		{
			var eh = DeviceEraseProgress;
			if (eh != null) eh(this, e);
		}


		// Device I/O DeviceEraseProgress event handler...
		private void _OnDeviceEraseProgress(object sender, GeneaDeviceEraseProgressEventArgs e)
		{
			// Trigger device erase progress event...
			OnDeviceEraseProgress(e);
		}


		public event EventHandler<GeneaDeviceDataPagesEventArgs> StoredDataRead;

		protected virtual void OnStoredDataRead(GeneaDataPage[] dataPages)
		{
			var eh = StoredDataRead;
			if (eh != null) eh(this, new GeneaDeviceDataPagesEventArgs(GeneaDeviceID, dataPages));
		}


		public virtual int MaxDataPointEventFrequency
		{
			get { return _maxDataPointEventFrequency; }
			set
			{
				_maxDataPointEventFrequency = value;
				if (_maxDataPointEventFrequency > 0)
					_pointsPerDataPointEvent = (int)DeviceSetup.ConfigInfo.MeasurementFrequency / _maxDataPointEventFrequency;
				else
					_pointsPerDataPointEvent = -1;
			}
		}
		
		public virtual bool IsLiveStreaming
		{
			get { return _deviceIO.IsStreamingLiveData; }
		}

		public virtual bool IsStoredStreaming
		{
			get { return _deviceIO.IsStreamingStoredData; }
		}

		public virtual bool IsStreaming
		{
			get { return IsLiveStreaming || IsStoredStreaming; }
		}
		

		public virtual float StoredStreamFrequency
		{
			get { return _deviceIO.StoredStreamFrequency; }
			set { _deviceIO.StoredStreamFrequency = value; }
		}

		public virtual void BeginStreamLiveData()
		{
			// Check live is supported...
			if (!IsLiveDataSupported)
				throw new InvalidOperationException("Genea device/connection does not support live data streaming");

			// Unless multiple streams are supported, only one stream type is allowed to be active...
			if (_allowMultipleStreams)
			{
				// Stored streaming cannot be active if asking for live...
				if (IsStoredStreaming)
					throw new InvalidOperationException("Streaming cannot begin because stored streaming is already in operation");
				
				// Increment stream reference count if streaming in progress...
				if (_activeStreamCount > 0)
				{
					++_activeStreamCount;
					return;		// Device is already streaming, so return...
				}
			}
			else if (IsStreaming)
				throw new InvalidOperationException("Streaming cannot begin because live/stored streaming is already in operation");
			
			// Begin live acquisition...
			_livePage = null;
			_lastGoodPage = null;
			_timeBase = 0;
			_timePeriod = 0;
			_deviceIO.BeginStreamLiveData();
			++_activeStreamCount;
		}


		public virtual void BeginStreamStoredData(float frequency = 0)
		{
			// Check stored is supported...
			if (!IsStoredDataSupported)
				throw new InvalidOperationException("Genea device/connection does not support stored data streaming");

			// Unless multiple streams are supported, only one stream type is allowed to be active...
			if (_allowMultipleStreams)
			{
				// Live streaming cannot be active if asking for stored...
				if (IsLiveStreaming)
					throw new InvalidOperationException("Streaming cannot begin because live streaming is already in operation");

				// Increment stream reference count if streaming in progress...
				if (_activeStreamCount > 0)
				{
					++_activeStreamCount;
					return;		// Device is already streaming, so return...
				}
			}
			else if (IsStreaming)
				throw new InvalidOperationException("Streaming cannot begin because live/stored streaming is already in operation");
			
			// Check there is actually some data to stream...
			if (MemoryStatus.NumOfDataPages < 1)
				throw new InvalidOperationException("Stored streaming cannot begin because no data is currently stored on the device");

			// Begin stored streaming...
			_livePage = null;
			_lastGoodPage = null;
			_timeBase = 0;
			_timePeriod = 0;
			_deviceIO.BeginStreamStoredData(frequency);
			++_activeStreamCount;
		}


		public virtual void BeginStreamData()
		{
			// If live streaming is supported, enable that...
			if (IsLiveDataSupported)
				BeginStreamLiveData();

			// Else if stored streaming is supported, enable that at prevailing frequency...
			else if (IsStoredDataSupported)
				BeginStreamStoredData(0);

			else
				throw new InvalidOperationException("Device does supports netheir live nor stored data streaming");
		}


		public virtual void EndStreamData(bool forceEnd = false)
		{
			// Unless multiple streams are supported...
			if (!forceEnd && _allowMultipleStreams && _activeStreamCount > 1)
			{
				// Decrement reference count and return...
				--_activeStreamCount;
				return;
			}
			
			// Terminate live streaming if activated...
			if (_deviceIO.IsStreamingLiveData)
				_deviceIO.EndStreamLiveData();

			// Terminate stored streaming if activated...
			if (_deviceIO.IsStreamingStoredData)
				_deviceIO.EndStreamStoredData();
			
			// Reset even when nothing was streaming, so a forced end always clears the count.
			_activeStreamCount = 0;
		}


		// Data page header event handler...
		private void _OnDeviceDataPageHeader(object sender, GeneaDeviceIODataPageHeaderEventArgs e)
		{
			// Only accept header if it matches this device...
			if (e.DataHeader.SerialCode == DeviceIdentity.DeviceUniqueSerialCode)
			{
				// Check if there is a previous live page...
				if (_livePage != null)
				{
					// The previous page is only judged once the next header arrives. Only complete
					// pages can become _lastGoodPage, the source for filling gaps.
					if (_livePage.IsPageComplete)
					{
						// Trigger page end event...
						OnDataPageEnd(_livePage, _timeBase);
						_lastGoodPage = _livePage;
					}
					else
					{
						// Log error...
						ErrorLog.LogError(ErrorType.Warning, "DeviceIncompleteStreamedDataPage",
							"Incomplete data page " + _livePage.DataHeader.SequenceNumber + " received from device " +
							DeviceIdentity.DeviceUniqueSerialCode);

						// Trigger page error event...
						OnDataPageError(_livePage);
					}
				}

				// Check timing period...
				if (_timePeriod == 0)
				{
					_timePeriod = 1f / e.DataHeader.MeasurementFrequency;
					_timeBase = 0;
				}
				else
				{
					_timeBase += _timePeriod * GeneaDataPage.NUM_DATA_POINTS_COMPLETE;
				}

				// Check sequence number - if greater than expected, synthesise sufficient fake pages...
				SendSynthesisedDataPagesUpTo(e.DataHeader.SequenceNumber);

				// Create new live data page...
				_livePage = new GeneaDataPage(e.DataHeader);

				// Trigger page begin event...
				OnDataPageBegin(_livePage, _timeBase);
			}
			else
			{
				// Log error...
				ErrorLog.LogError(ErrorType.Error, "DeviceStreamedDataFramingError",
					"Data framing error detected in stream from device " + DeviceIdentity.DeviceUniqueSerialCode);

				// Force skip on I/O device...
				e.SkipToNextDataPage = true;

				// Trigger page error event...
				OnDataPageError(_livePage);

				// Invalidate page...
				_livePage = null;
			}
		}


		// Send synthesised data pages up to specified sequence number...
		// Return number of pages synthesised and sent...
		protected uint SendSynthesisedDataPagesUpTo(uint toSQN)
		{
			if (_lastGoodPage == null) return 0;

			// Calculate number of fake pages to synthesise...
			var num_fakepages = toSQN - _lastGoodPage.DataHeader.SequenceNumber - 1;
			if (toSQN <= _lastGoodPage.DataHeader.SequenceNumber || num_fakepages > MAX_SYNTHESISED_PAGES)
			{
				var mesg = string.Format("Too many corrupt data pages to recover from device {0} (sequence {1} up to {2})",
					DeviceIdentity.DeviceUniqueSerialCode, _lastGoodPage.DataHeader.SequenceNumber, toSQN);
				ErrorLog.LogError(ErrorType.Error, "DeviceTooManyCorruptDataPages",
					mesg);
				return 0;
			}

			// Send the fake pages in sequence...
			for (long page_idx = 0; page_idx < num_fakepages; ++page_idx)
				SendSynthesisedDataPage();

			return num_fakepages;
		}


		// Synthesise and send the next fake data page...
		protected void SendSynthesisedDataPage()
		{
			// Synthesise next fake data page from last good page received...
			var fake_page = GeneaDataPage.SynthesiseNextInSequence(_lastGoodPage);
			if (fake_page != null)
			{
				// Log warning...
				var mesg = "Recovered corrupt data page sequence number " + fake_page.DataHeader.SequenceNumber +
				           " from device " + DeviceIdentity.DeviceUniqueSerialCode;
				ErrorLog.LogError(ErrorType.Warning, "DeviceDataPageRecovered", mesg);

				// Trigger begin and end page events...
				OnDataPageBegin(fake_page, _timeBase);
				OnDataPageEnd(fake_page, _timeBase);

				// Set last good page as the fake page we've just sent...
				_lastGoodPage = fake_page;

				// The next page, fake or real, starts one page later...
				_timeBase += _timePeriod * GeneaDataPage.NUM_DATA_POINTS_COMPLETE;
			}
		}

		// Live data point event handler...
		private void _OnDeviceDataPoint(object sender, GeneaDeviceIODataPointEventArgs e)
		{
			if (e.NumPoints <= 0)
				return;
			if (_pointsPerDataPointEvent < 0) return;		// Switched off by max frequency of zero
			// e.NumPoints is treated as the count received so far, so this is the index of the
			// newest point.
			var point_idx = e.NumPoints - 1;				// NB: Index starts from zero.
			// When the rate setting is 0, every point raises an event. Otherwise only indices that
			// are multiples of the step do.
			if (_pointsPerDataPointEvent == 0 || point_idx % _pointsPerDataPointEvent == 0)
			{
				// Prepare for exception if data point is corrupt...
				GeneaDataPoint point = null;

				// Check if streaming decoded point data structures...
				if (e.HasPointData)
					point = e.DataPoints[point_idx];
				else if (_livePage != null)	// Otherwise need to unpack from raw buffer...
					ErrorLog.TryCatch(
						() =>
						{
							point = GeneaDataPacker.UnpackGeneaDataPoint(e.RawPointData, point_idx, this,
								_livePage.DataHeader.Temperature);
						}, ErrorType.Error, "DeviceCorruptStreamedDataPoint");

				// Calculate time within page...
				var pageTime = (_timePeriod > 0) ? point_idx * _timePeriod : 0;

				// Trigger data point event...
				OnDataPoint(point, point_idx, pageTime, _timeBase + pageTime);
			}
		}


		// Data page end event handler...
		private void _OnDeviceDataPageEnd(object sender, GeneaDeviceIODataPointEventArgs e)
		{
			if (_livePage != null)
			{
				// Try/catch in case data is corrupt and page is truncated...
				ErrorLog.TryCatch(() =>
				{
					// Update live page from e...
					_livePage.SetPointData(e.DataPoints, e.RawPointData, e.NumPoints, this);
				}, ErrorType.Error, "DeviceCorruptStreamedDataPage");
			}
		}


		// Data page reset event handler...
		private void _OnDeviceDataPageReset(object sender, GeneaDeviceIODataPageResetEventArgs e)
		{
			OnDataPageReset(e.NumBytesDiscarded);
		}


		public event EventHandler<GeneaDeviceDataPageEventArgs> DataPageBegin;

		// Event triggers...
		protected virtual void OnDataPageBegin(GeneaDataPage dataPage, float timeBase)
		{
			var eh = DataPageBegin;
			if (eh != null) eh(this, new GeneaDeviceDataPageEventArgs(GeneaDeviceID, dataPage, timeBase));
		}

		public event EventHandler<GeneaDeviceDataPageEventArgs> DataPageEnd;
		protected virtual void OnDataPageEnd(GeneaDataPage dataPage, float timeBase)
		{
			var eh = DataPageEnd;
			if (eh != null) eh(this, new GeneaDeviceDataPageEventArgs(GeneaDeviceID, dataPage, timeBase));
		}

		public event EventHandler<GeneaDeviceDataPageErrorEventArgs> DataPageError;
		protected virtual void OnDataPageError(GeneaDataPage dataPage)
		{
			var eh = DataPageError;
			if (eh != null) eh(this, new GeneaDeviceDataPageErrorEventArgs(GeneaDeviceID, dataPage));
		}

		public event EventHandler<GeneaDeviceDataPageResetEventArgs> DataPageReset; 
		protected virtual void OnDataPageReset(int numBytesDiscarded)
		{
			var eh = DataPageReset;
			if (eh != null) eh(this, new GeneaDeviceDataPageResetEventArgs(GeneaDeviceID, numBytesDiscarded));
		}


		public event EventHandler<GeneaDeviceDataPointEventArgs> DataPoint;
		protected virtual void OnDataPoint(GeneaDataPoint dataPoint, int index, float pageTime, float timeBase)
		{
			var eh = DataPoint;
			if (eh != null) eh(this, new GeneaDeviceDataPointEventArgs(GeneaDeviceID, dataPoint, index, pageTime, timeBase));
		}

	}
}
