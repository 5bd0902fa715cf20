/*
 * Event data pairing a device ID with a GeneaStatus value, for reporting that device's status.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaStatusUpdateEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }
        public GeneaStatus Status { get; private set; }

        public GeneaStatusUpdateEventArgs(Guid deviceID, GeneaStatus status)
        {
            GeneaDeviceID = deviceID;
            Status = status;
        }
    }
}
