/*
 * Internal event data carrying one data page from the device IO layer to its subscriber.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    internal class GeneaDeviceIODataPageEventArgs : EventArgs
    {
        public GeneaDataPage DataPage { get; private set; }

        public GeneaDeviceIODataPageEventArgs(GeneaDataPage dataPage)
        {
            DataPage = dataPage;
        }
    }
}
