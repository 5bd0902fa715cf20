/*
 * Internal event data for a batch of points, holding parsed points, raw bytes or both, with a
 * point count. HasPointData and HasRawData report which array is non-null, so handlers check them
 * before use.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    internal class GeneaDeviceIODataPointEventArgs : EventArgs
    {
        public int NumPoints { get; private set; }
        public GeneaDataPoint[] DataPoints { get; private set; }
        public byte[] RawPointData { get; private set; }
        public bool HasPointData => DataPoints != null;
        public bool HasRawData => RawPointData != null;

        public GeneaDeviceIODataPointEventArgs(GeneaDataPoint[] pointData, int numPoints)
        {
            // NumPoints is stored as given and is not checked against either array's length.
            NumPoints = numPoints;
            DataPoints = pointData;
            RawPointData = null;
        }

        public GeneaDeviceIODataPointEventArgs(byte[] rawPointData, int numPoints)
        {
            NumPoints = numPoints;
            DataPoints = null;
            RawPointData = rawPointData;
        }

        /// <summary>
        /// Either argument may still be null here, which the Has flags then reflect.
        /// </summary>
        public GeneaDeviceIODataPointEventArgs(GeneaDataPoint[] pointData, byte[] rawPointData, int numPoints)
        {
            NumPoints = numPoints;
            DataPoints = pointData;
            RawPointData = rawPointData;
        }
    }
}
