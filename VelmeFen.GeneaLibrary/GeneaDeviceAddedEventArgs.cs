/*
 * Carries the newly added device to handlers; only the constructor sets it.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceAddedEventArgs : EventArgs
    {
        public IGeneaDevice GeneaDevice { get; private set; }

        public GeneaDeviceAddedEventArgs(IGeneaDevice device)
        {
            GeneaDevice = device;
        }
    }
}
