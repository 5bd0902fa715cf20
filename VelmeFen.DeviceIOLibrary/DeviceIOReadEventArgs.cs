/*
 * Carries one non-empty chunk of bytes from a device's background read loop, tagged with the
 * reading device's ID.
 */
using System;

namespace VelmeFen.DeviceIOLibrary
{
    /// <summary>
    /// Event arguments object for the DeviceIO.AsyncDataRead events
    /// </summary>
    public class DeviceIOReadEventArgs : EventArgs
    {
        public readonly Guid DeviceID;
        public readonly byte[] Data;
        /// <summary>
        /// True when fewer bytes came back than requested; with maxBytes 0 it is never true.
        /// </summary>
        public readonly bool IsTimeout;

        public DeviceIOReadEventArgs(Guid deviceId, byte[] data, bool isTimeout)
        {
            DeviceID = deviceId;
            Data = data;
            IsTimeout = isTimeout;
        }
    }
}
