namespace VelmeFen.GeneaLibrary
{
    // VelmeFene device types
    public enum GeneaDeviceType
    {
        /// <summary>
        /// These numeric values are explicit, so reordering the members does not change them.
        /// </summary>
        Unknown = 0,
        VelmeFen = 1,
        GENEAction = 2,
        GENEAsleep = 3,
        GENEAir = 4,
    }

    // VelmeFene device IO transport
    public enum GeneaDeviceIOTransport
    {
        None,
        USB,
        Bluetooth,
        File,
    }

    // VelmeFene subject sex
    public enum GeneaSex : byte
    {
        Male = 0,
        Female = 1,
        None = 2,
    }

    // VelmeFene subject handedness
    public enum GeneaHandedness : byte
    {
        Left = 0,
        Right = 1,
        None = 2,
    }

    // VelmeFene device body location
    public enum GeneaBodyLocation : byte
    {
        None = 0,
        LeftWrist = 1,
        RightWrist = 2,
        LeftAnkle = 3,
        RightAnkle = 4,
        LeftThigh = 5,
        RightThigh = 6,
        LeftHip = 7,
        RightHip = 8,
        LeftUpperArm = 9,
        RightUpperArm = 10,
        Chest = 11,
        Back = 12,
        Head = 13,
        Other = 14, 
    }

    // VelmeFene recording start mode
    public enum GeneaStartMode : byte
    {
        NotConfigured = 0,
        OnButton = 1,
        OnButtonActive = 2,
        OnDisconnect = 3,
        AtFutureTime = 4
    }

    // VelmeFene future dates
    public enum GeneaFutureDateType : byte
    {
        Today = 0,
        Tomorrow = 1
    }

    // VelmeFene device status
    public enum GeneaDeviceStatus : byte
    {
        // Recording status
        NotConfigured,
        RecordingInterrupted,
        RecordingFinished,

        // Ready to record
        ReadyToRecordOnButton,
        ReadyToRecordOnButtonActive,
        ReadyToRecordOnDisconnect,
        ReadyToRecordAtFutureTime,

        // Reading status
        Busy,
        Recording,
        Recovered,

        // Not yet read
        Undefined,
    }

}
