/*
 * Event data delivering an array of data pages from one device, identified by its ID; both are set
 * only at construction.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceDataPagesEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }
        public GeneaDataPage[] DataPages { get; private set; }

        public GeneaDeviceDataPagesEventArgs(Guid deviceID, GeneaDataPage[] dataPages)
        {
            GeneaDeviceID = deviceID;
            DataPages = dataPages;
        }
    }
}
