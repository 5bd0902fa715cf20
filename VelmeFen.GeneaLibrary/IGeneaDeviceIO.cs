using System;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    /// <summary>
    /// Internal transport behind a device; GeneaDevice drives the streaming members and maps these
    /// events onto its public ones.
    /// </summary>
    internal interface IGeneaDeviceIO : IDisposable
    {
        // VelmeFene parent device
        IGeneaDevice GeneaDevice { get; set; }

        // VelmeFene device ID
        Guid GeneaDeviceID { get; }
        
        // Error logging
        IErrorLog ErrorLog { get; set; }

        // Device IO transport type: USB, Bluetooth etc...
        GeneaDeviceIOTransport Transport { get; }

        // Device IO name (connection port, identification etc...)
        string TransportDeviceName { get; }

        // Leave channel open - e.g. used when live streaming
        bool KeepOpenEnabled { get; set; }

        // Get device setup data
        bool ReadDeviceSetup(GeneaDeviceSetup setupData);

        // Get device status data
        GeneaStatus ReadStatus();

        // Get device time
        GeneaDateTime SyncTime();

        // Get device stored data
        GeneaDataPage[] ReadData(int pageNum, int numOfPages);
        /// <summary>
        /// Sequential access: call ReadFirstData first, then ReadNextData for each following page.
        /// </summary>
        GeneaDataPage ReadFirstData();
        GeneaDataPage ReadNextData();

        // Set device setup
        void SetupDevice(GeneaConfigInfo config,
                         GeneaSubjectInfo subject,
                         GeneaTrialInfo trial);
        void SetDeviceTime(GeneaDateTime time);
        void EraseData();

        // Calibrate device
        void CalibrateDevice(GeneaCalibrationData calibData);

        // Events
        event EventHandler<GeneaStatusUpdateEventArgs> StatusUpdate;
        event EventHandler<GeneaDeviceIODataPageHeaderEventArgs> DataPageHeader;
        event EventHandler<GeneaDeviceIODataPointEventArgs> DataPoint;
        event EventHandler<GeneaDeviceIODataPointEventArgs> DataPageEnd;
        event EventHandler<GeneaDeviceIODataPageResetEventArgs> DataPageReset;
        event EventHandler<GeneaDeviceEraseProgressEventArgs> DeviceEraseProgress;

        // Streaming API - used by GeneaDevice only             
        bool IsStreamingLiveData { get; }
        void BeginStreamLiveData();
        /// <summary>
        /// Returns whether the live stream ended.
        /// </summary>
        bool EndStreamLiveData();

        bool IsStreamingStoredData { get; }
        float StoredStreamFrequency { get; set; }
        void BeginStreamStoredData(float frequency = 0);
        void EndStreamStoredData();

    }
}
