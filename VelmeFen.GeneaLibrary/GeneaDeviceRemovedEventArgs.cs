/*
 * Event data naming, by ID, a device that has been removed.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceRemovedEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }

        public GeneaDeviceRemovedEventArgs(Guid deviceID)
        {
            GeneaDeviceID = deviceID;
        }
    }
}
