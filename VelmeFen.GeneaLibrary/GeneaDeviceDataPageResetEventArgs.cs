/*
 * Event data reporting that a device's data page was reset, with the device ID and how many bytes
 * were discarded.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceDataPageResetEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }
        public int NumBytesDiscarded { get; private set; }

        public GeneaDeviceDataPageResetEventArgs(Guid deviceID, int numBytesDiscarded)
        {
            GeneaDeviceID = deviceID;
            NumBytesDiscarded = numBytesDiscarded;
        }
    }
}
