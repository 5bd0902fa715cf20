/*
 * Internal event data for a data page header; SkipToNextDataPage starts false, and a handler may
 * set it to true.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    internal class GeneaDeviceIODataPageHeaderEventArgs : EventArgs
    {
        public GeneaDataHeader DataHeader { get; private set; }
        public bool SkipToNextDataPage { get; set; }

        public GeneaDeviceIODataPageHeaderEventArgs(GeneaDataHeader header)
        {
            DataHeader = header;
            SkipToNextDataPage = false;
        }
    }
}
