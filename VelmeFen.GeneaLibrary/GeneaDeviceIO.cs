/*
 * Base class for device IO components. Subclasses supply identity, transport and setup reading,
 * and override the capture, setup and live-stream members, whose defaults here throw
 * NotImplementedException. The base raises the events and provides stored-data streaming: a
 * background thread replays pages from ReadFirstData and ReadNextData at a paced rate and raises
 * DataPageHeader, DataPoint and DataPageEnd for each page. BeginStreamStoredData starts the
 * thread, and EndStreamStoredData signals the shared terminate event and aborts the thread if it
 * is still running. Dispose stops any streaming before it closes that event.
 */
using System;
using System.Threading;

using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    internal abstract class GeneaDeviceIO : IGeneaDeviceIO, IDisposable
    {
        /// <summary>
        /// Auto-reset event that the stream thread waits on between points; setting it cuts the
        /// pacing wait short and stops the replay.
        /// </summary>
        private EventWaitHandle _terminateEvent = new AutoResetEvent(false);
        /// <summary>
        /// Null when no stored stream has run or after the thread has tidied up;
        /// IsStreamingStoredData also checks IsAlive.
        /// </summary>
        private Thread _streamThread;
        /// <summary>
        /// The stream thread reads this at each point, so a change made while streaming applies
        /// from the next delay.
        /// </summary>
        private float _streamFrequency;
        private object _locker = new object();

        public abstract IErrorLog ErrorLog { get; set; }

        public abstract Guid GeneaDeviceID { get; }

        public abstract GeneaDeviceIOTransport Transport { get; }

        public abstract string TransportDeviceName { get; }

        public IGeneaDevice GeneaDevice { get; set; }

        public virtual bool KeepOpenEnabled { get; set; }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Streaming is stopped before the terminate event is closed, because the stored stream
            // thread waits on that event. The finalizer path does nothing here.
            if (disposing)
            {
                // Dispose managed resources
                if (IsStreamingLiveData)
                    AbortStreamLiveData();

                if (IsStreamingStoredData)
                    EndStreamStoredData();

                _terminateEvent.Close();
            }
        }

        ~GeneaDeviceIO()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }
        #endregion IDisposable Support

        #region Base data capture

        public virtual GeneaStatus ReadStatus()
        {
            throw new NotImplementedException();
        }

        public virtual GeneaDateTime SyncTime()
        {
            throw new NotImplementedException();
        }

        public virtual GeneaDataPage[] ReadData(int pageNum, int numOfPages)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Subclasses that read data override these. The stored stream thread needs ReadFirstData
        /// and ReadNextData; without overrides its first read throws, and the thread logs the error
        /// and ends.
        /// </summary>
        public virtual GeneaDataPage ReadFirstData()
        {
            throw new NotImplementedException();
        }

        public virtual GeneaDataPage ReadNextData()
        {
            throw new NotImplementedException();
        }

        #endregion Base data capture

        #region Base device support

        public abstract bool ReadDeviceSetup(GeneaDeviceSetup setupData);

        public virtual void SetupDevice(GeneaConfigInfo config, GeneaSubjectInfo subject, GeneaTrialInfo trial)
        {
            throw new NotImplementedException();
        }

        public virtual void SetDeviceTime(GeneaDateTime time)
        {
            throw new NotImplementedException();
        }

        public virtual void EraseData()
        {
            throw new NotImplementedException();
        }

        public virtual void CalibrateDevice(GeneaCalibrationData calibData)
        {
            throw new NotImplementedException();
        }
        #endregion Base device support


        #region Base capture support events

        /// <summary>
        /// Fired when the device's status is updated
        /// </summary>
        public event EventHandler<GeneaStatusUpdateEventArgs> StatusUpdate;

        protected virtual void OnStatusUpdate(GeneaStatus status)
        {
            StatusUpdate?.Invoke(this, new GeneaStatusUpdateEventArgs(GeneaDeviceID, status));
        }

        /// <summary>
        /// Fired when the data capture system has reached a new data header while processing the active data page
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPageHeaderEventArgs> DataPageHeader;

        /// <summary>
        /// Returns true only when a handler set SkipToNextDataPage. With no handler it returns
        /// false, so the stream thread goes on to raise the page's points and page end.
        /// </summary>
        protected virtual bool OnDataPageHeader(GeneaDataHeader header)
        {
            EventHandler<GeneaDeviceIODataPageHeaderEventArgs> handler = DataPageHeader;

            if (handler != null)
            {
                GeneaDeviceIODataPageHeaderEventArgs e = new GeneaDeviceIODataPageHeaderEventArgs(header);

                handler(this, e);

                return e.SkipToNextDataPage;
            }

            return false;
        }

        /// <summary>
        /// Fired when the data capture system has captured a data point from the device. This event is repeated for every data point in every data page captured from the device
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPointEventArgs> DataPoint;

        protected virtual void OnDataPoint(byte[] rawPointData, int numPoints)
        {
            DataPoint?.Invoke(this, new GeneaDeviceIODataPointEventArgs(rawPointData, numPoints));
        }

        protected virtual void OnDataPoint(GeneaDataPoint[] pointData, int numPoints)
        {
            DataPoint?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, numPoints));
        }

        /// <summary>
        /// The stored stream thread passes the 1-based index of the current point as numPoints, so
        /// a page of 4 points raises DataPoint with 1, 2, 3 and 4.
        /// </summary>
        protected virtual void OnDataPoint(GeneaDataPoint[] pointData, byte[] rawPointData, int numPoints)
        {
            DataPoint?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, rawPointData, numPoints));
        }

        /// <summary>
        /// Fired when the data processor has completed processing of an active data page
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPointEventArgs> DataPageEnd;

        protected virtual void OnDataPageEnd(byte[] rawPointData, int numPoints)
        {
            DataPageEnd?.Invoke(this, new GeneaDeviceIODataPointEventArgs(rawPointData, numPoints));
        }

        protected virtual void OnDataPageEnd(GeneaDataPoint[] pointData, int numPoints)
        {
            DataPageEnd?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, numPoints));
        }

        /// <summary>
        /// The stored stream thread raises this once for each processed page, after its DataPoint
        /// events, with the page's full point count.
        /// </summary>
        protected virtual void OnDataPageEnd(GeneaDataPoint[] pointData, byte[] rawPointData, int numPoints)
        {
            DataPageEnd?.Invoke(this, new GeneaDeviceIODataPointEventArgs(pointData, rawPointData, numPoints));
        }

        /// <summary>
        /// Fired when the data capture system is aborting the current data page and trying to re-build the datastream by locating the next data header
        /// </summary>
        public event EventHandler<GeneaDeviceIODataPageResetEventArgs> DataPageReset;

        protected virtual void OnDataPageReset(int numBytesDiscarded)
        {
            DataPageReset?.Invoke(this, new GeneaDeviceIODataPageResetEventArgs(numBytesDiscarded));
        }

        /// <summary>
        /// Fired when the capture system is erasing the device's stored data. This event fires when the erase begins and when it completes
        /// </summary>
        public event EventHandler<GeneaDeviceEraseProgressEventArgs> DeviceEraseProgress;

        protected virtual void OnDeviceEraseProgress(bool eraseInProgress)
        {
            DeviceEraseProgress?.Invoke(this, new GeneaDeviceEraseProgressEventArgs(GeneaDeviceID, eraseInProgress));
        }
        #endregion Base capture support events


        #region Base live stream support

        /// <summary>
        /// The base reports false, so Dispose calls AbortStreamLiveData only in subclasses that
        /// override this.
        /// </summary>
        public virtual bool IsStreamingLiveData
        {
            get { return false; }
        }

        public virtual void BeginStreamLiveData()
        {
            throw new NotImplementedException();
        }

        public virtual bool EndStreamLiveData()
        {
            throw new NotImplementedException();
        }

        public virtual void SkipStreamLiveDataToNextPage(string headerSerialNo)
        {
            throw new NotImplementedException();
        }

        protected virtual void AbortStreamLiveData()
        {
            throw new NotImplementedException();
        }
        #endregion Base live stream support


        #region Base stored stream support

        public virtual bool IsStreamingStoredData
        {
            get
            {
                // A thread that has ended but whose field was never cleared also reads as not
                // streaming.
                if (_streamThread == null)
                    return false;

                return _streamThread.IsAlive;
            }
        }

        /// <summary>
        /// Frequency with which to read data points from the device during stored data streaming. If set to zero, actual device sampling frequency used
        /// </summary>
        public virtual float StoredStreamFrequency
        {
            get
            {
                lock (_locker)
                {
                    return _streamFrequency;
                }
            }
            set
            {
                lock (_locker)
                {
                    // Clamped to 0..1000, then rounded to one decimal place: 1234 becomes 1000,
                    // 12.34 becomes 12.3 and -5 becomes 0. Zero makes the thread use the page
                    // header's frequency.
                    _streamFrequency = (float)Math.Round(Math.Max(0f, Math.Min(1000f, value)), 1);
                }
            }
        }

        public virtual void BeginStreamStoredData(float frequency)
        {
            // Only one stored stream thread may run at a time.
            if (IsStreamingStoredData)
                throw new InvalidOperationException("Streaming cannot begin because stored streaming is already in operation");

            // The value goes straight into the field, not through the StoredStreamFrequency
            // setter, so no clamping or rounding is applied to it.
            _streamFrequency = frequency;

            _streamThread = new Thread(_StreamStoredThread);
            _streamThread.Name = "GeneaDeviceIO._StreamStoredThread";

            // Clears any signal left from an earlier EndStreamStoredData that no thread consumed,
            // so the new thread does not stop at its first wait.
            _terminateEvent.Reset();
            _streamThread.Start();
        }

        public virtual void EndStreamStoredData()
        {
            if (IsStreamingStoredData)
            {
                // The thread sees this at its next pacing wait, which then returns at once.
                _terminateEvent.Set();

                ThreadUtils.WaitForTimeout(delegate { return (IsStreamingStoredData); }, 100);    // Wait nicely for thread to expire

                // The thread clears the field as it ends, so it is read once.
                Thread streamThread = _streamThread;
                if (streamThread != null)
                {
                    // Stops a thread that is still running after the wait, such as one busy in a
                    // read or an event handler rather than in a pacing wait, since it checks the
                    // event only while waiting.
                    streamThread.Abort();

                    ThreadUtils.WaitForTimeout(delegate { return (IsStreamingStoredData); }, 100);    // Wait for thread to abort
                }
            }
        }



        // Thread function
        private void _StreamStoredThread()
        {
            Logger.WriteLine("Device Stored Streaming Thread Started", LoggerColour.Default);

            try
            {
                uint storedSequenceNumberOffset = 0;
                // Both loops continue while this is true; it turns false only when the pacing wait
                // sees the terminate event.
                bool terminate = true;

                // When ReadNextData runs out of pages, this outer loop starts again from
                // ReadFirstData, so stored data replays repeatedly until the stream is ended.
                while (terminate)
                {
                    GeneaDataPage page = ReadFirstData();

                    // With no stored data there is nothing to replay, so the thread ends.
                    if (page == null)
                        break;

                    while ((terminate) && (page != null))
                    {
                        // Uses the decoded points when there are any, otherwise the raw byte count
                        // divided by 6: 600 raw bytes give 100 points.
                        int numPoints = (page.DataPoints != null) && (page.DataPoints.Length > 0) ? page.DataPoints.Length : page.RawPointData.Length / 6;

                        page.DataHeader.SequenceNumber += storedSequenceNumberOffset;

                        // A handler may skip the whole page. No DataPoint or DataPageEnd is then
                        // raised for it, but the next page is still read.
                        if (!OnDataPageHeader(page.DataHeader))
                        {
                            for (int pointIdx = 1; terminate && pointIdx <= numPoints; pointIdx++)
                            {
                                OnDataPoint(page.DataPoints, page.RawPointData, pointIdx);

                                if (pointIdx < numPoints)    // Don't delay last point in page, so that live data page started immediately...
                                {
                                    // Example: with StoredStreamFrequency at 0 and a header at 50
                                    // Hz the delay is 1000/50 = 20 ms. A 2000 Hz header gives 0,
                                    // which is raised to 1 ms, and no frequency at all gives 1000
                                    // ms.
                                    float measFreqHz = _streamFrequency > 0f ? _streamFrequency : page.DataHeader.MeasurementFrequency;
                                    int delayMS = Math.Max(measFreqHz > 0f ? (int)(1000f / measFreqHz) : (int)1000, 1);

                                    // When the event is signalled, WaitOne returns true and both
                                    // loops end. DataPageEnd is still raised for the current page,
                                    // with its full count.
                                    terminate = !_terminateEvent.WaitOne(delayMS);   // event will be signalled only if termination has been requested... 
                                }
                            }

                            OnDataPageEnd(page.DataPoints, page.RawPointData, numPoints);
                        }

                        // Reads another page only while running, so a terminated stream does not
                        // fetch one.
                        if (terminate)
                            page = ReadNextData();
                    }
                }

                Logger.WriteLine("Device Stored Streaming Thread Terminated", LoggerColour.Default);
            }
            catch (ThreadAbortException)
            {
                // Reached when EndStreamStoredData aborts the thread. The runtime re-raises the
                // abort at the end of this catch, so the tidy-up below is skipped and the field
                // stays set. IsStreamingStoredData still reads false once the thread has died.
                Logger.WriteLine("Device Stored Streaming Thread Aborted", LoggerColour.Default);
            }
            catch (Exception e)
            {
                // Any other failure ends the thread and is reported to both Logger and ErrorLog.
                // This includes NotImplementedException from a read that was not overridden.
                Logger.WriteLine("Device Stored Streaming Thread Terminated on Exception - " + e.Message, LoggerColour.Default);

                ErrorLog.LogError(ErrorType.Failure, "DeviceStoredStreamingException", "Device Stored Streaming Thread Exception - " + e.Message, e);
            }

            // Runs after normal termination or a logged exception and clears the thread field.
            _TidyStreamStoredData();
        }

        private void _TidyStreamStoredData()
        {
            _streamThread = null;
        }
        #endregion Base stored stream support
    }
}
