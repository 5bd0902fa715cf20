/*
 * Event data for a single data point: the device ID, the point, its index within its page, its
 * time offset in that page and a time base.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaDeviceDataPointEventArgs : EventArgs
    {
        public Guid GeneaDeviceID { get; private set; }
        /// <summary>
        /// A public field rather than a read-only property, so handlers can replace the point.
        /// </summary>
        public GeneaDataPoint DataPoint;
        public int PagePointIndex { get; private set; }
        public float PageTimeOffset { get; private set; }
        public float TimeBase { get; private set; }

        public GeneaDeviceDataPointEventArgs(Guid deviceID, GeneaDataPoint dataPoint, int pointIndex, float timeOffset, float timeBase)
        {
            GeneaDeviceID = deviceID;
            DataPoint = dataPoint;
            PagePointIndex = pointIndex;
            PageTimeOffset = timeOffset;
            TimeBase = timeBase;
        }
    }
}
