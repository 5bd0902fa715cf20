/*
 * Event data giving one device's ID and whether an erase is currently under way on it.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceEraseProgressEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }
        public bool EraseInProgress { get; private set; }

        public GeneaDeviceEraseProgressEventArgs(Guid deviceID, bool eraseInProgress)
        {
            GeneaDeviceID = deviceID;
            EraseInProgress = eraseInProgress;
        }
    }
}
