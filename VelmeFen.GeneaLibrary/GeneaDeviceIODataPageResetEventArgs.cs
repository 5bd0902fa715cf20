/*
 * Internal event data telling how many bytes the device IO layer discarded on a data page reset.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    internal class GeneaDeviceIODataPageResetEventArgs : EventArgs
    {
        public int NumBytesDiscarded { get; private set; }

        public GeneaDeviceIODataPageResetEventArgs(int numBytesDiscarded)
        {
            NumBytesDiscarded = numBytesDiscarded;
        }
    }
}
