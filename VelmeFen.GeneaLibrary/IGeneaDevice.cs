using System;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Public device contract that covers setup, status, stored reads and streaming, and raises
    /// events for each streamed page and point.
    /// </summary>
    public interface IGeneaDevice : IDisposable
    {
        //// Device IO Management
        bool IsDisposed { get; }

        Guid GeneaDeviceID { get; }

        IErrorLog ErrorLog { get; }

        GeneaDeviceIOTransport Transport { get; }

        string TransportDeviceName { get; }

        bool KeepOpenEnabled { get; set; }

        bool MultiStreamEnabled { get; set; }

        //// Device Properties:
        GeneaDeviceSetup DeviceSetup { get; }

        GeneaDeviceIdentity DeviceIdentity { get; }
      
        GeneaDeviceCaps DeviceCaps { get; }

        GeneaConfigInfo ConfigInfo { get; }

        GeneaTrialInfo TrialInfo { get; }

        GeneaSubjectInfo SubjectInfo { get; }

        GeneaCalibrationData CalibrationData { get; }

        GeneaMemoryStatus MemoryStatus { get; }

        float ZAxisTemperatureCompensation { get; set; }

        string InfoString { get; }

         //// Device Capabilities:
        short AccelerometerRange { get; }                   // Maximium device accelerometer range in g

        float[] SupportedFrequencies { get; }               // VelmeFen supported frequencies

        bool IsStoredDataSupported { get; }                  // True when the device supports stored data recording   

        bool IsLiveDataSupported { get; }                    // True when the device supports live data streaming 

        bool IsSetupDeviceSupported { get; }                // True when the device supports seteup

        //// Device IO Methods:
        GeneaStatus ReadStatus();				            // Reads and updates current status
        GeneaDateTime ReadDeviceTime();                     // Reads current device time
        /// <summary>
        /// Returns the measured offset between the system clock and the device clock.
        /// </summary>
        long CalculateClockDrift();			                // Reads time offset between system clock and VelmeFene clock

        /// <summary>
        /// Reads numOfPages pages starting at pageNum.
        /// </summary>
        GeneaDataPage[] ReadData(int pageNum, int numOfPages);    // Reads stored data
        void SetupDevice(GeneaConfigInfo config, GeneaSubjectInfo subject, 
            GeneaTrialInfo trial, bool eraseData = false);  
        void SetDeviceTime(GeneaDateTime time);
        void CalibrateDevice();

        //// Device Streaming Data
        int MaxDataPointEventFrequency { get; set; }        // Max storage data point rate or download data point event rate (device default = 10Hz)

        bool IsLiveStreaming { get; }                       // True when live data streaming is in progress			       
        bool IsStoredStreaming { get; }                     // True when stored data download is in progress
        bool IsStreaming { get; }                           // True when live or stored data streaming is in progress

        float StoredStreamFrequency { get; set; }           // Stored data erecording rate or download data point event frequency (device default = same as setup)

        void BeginStreamLiveData();                         // Start live data point event streaming from the device 
        /// <summary>
        /// A frequency of 0 keeps the recorded rate.
        /// </summary>
        void BeginStreamStoredData(float frequency = 0);    // Start stored data point event streaming from the device 
        void BeginStreamData();                             // Begin normal data point event streaming (either live or stored)
        /// <summary>
        /// forceEnd asks streaming to stop even when it would otherwise continue.
        /// </summary>
        void EndStreamData(bool forceEnd = false);          // End data point event streaming

        //// Device IO Events:
        event EventHandler<GeneaStatusUpdateEventArgs> StatusUpdate;
        event EventHandler DeviceSetupUpdate;
        event EventHandler<GeneaDeviceEraseProgressEventArgs> DeviceEraseProgress;
        event EventHandler<GeneaDeviceDataPagesEventArgs> StoredDataRead;
        event EventHandler<GeneaDeviceDataPageEventArgs> DataPageBegin;
        event EventHandler<GeneaDeviceDataPageEventArgs> DataPageEnd;
        event EventHandler<GeneaDeviceDataPageErrorEventArgs> DataPageError;
        event EventHandler<GeneaDeviceDataPageResetEventArgs> DataPageReset;
        event EventHandler<GeneaDeviceDataPointEventArgs> DataPoint;
    }
}
