/*
 * Event data for one device's data page, giving the device ID, the page and a time base value, all
 * fixed when constructed.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceDataPageEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }
        public GeneaDataPage DataPage { get; private set; }
        public float TimeBase { get; private set; }

        public GeneaDeviceDataPageEventArgs(Guid deviceID, GeneaDataPage dataPage, float timeBase)
        {
            GeneaDeviceID = deviceID;
            DataPage = dataPage;
            TimeBase = timeBase;
        }
    }
}
