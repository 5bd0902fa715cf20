/*
 * Event data naming, by ID, which device had an error on which data page; both values are fixed at
 * construction.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceDataPageErrorEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }
        public GeneaDataPage DataPage { get; private set; }

        public GeneaDeviceDataPageErrorEventArgs(Guid deviceID, GeneaDataPage dataPage)
        {
            GeneaDeviceID = deviceID;
            DataPage = dataPage;
        }
    }
}
