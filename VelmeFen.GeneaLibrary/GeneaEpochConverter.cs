/*
 * Turns raw sample pages into epoch summaries. Each pushed page's points get computed times and
 * are grouped into fixed-length epochs, and each finished epoch is reduced to averages,
 * deviations, a peak, a button count and an SVM sum, then queued. Callers push pages in time order
 * with PushDataPage and drain results with PopEpochPoint. The point buffer, the epoch start and
 * the output queue carry state across pages, and EpochPeriod is read on every push, so changing it
 * mid-stream changes the length of the epoch under way.
 */
namespace VelmeFen.GeneaLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;

    class GeneaEpochConverter
    {
        #region Properties

        /// <summary>
        /// Length of one epoch in seconds, default 1.
        /// </summary>
        public float EpochPeriod { get; set; }
        public float ZAxisTemperatureCompensation { get; set; }

        /// <summary>
        /// Counts finished epochs waiting to be popped, not raw points.
        /// </summary>
        public int EpochPointCount
        {
            get { return _epochPoints.Count; }
        }

        #endregion
        
        #region Construction

        public GeneaEpochConverter()
        {
            EpochPeriod = 1.0f;
            ZAxisTemperatureCompensation = 0.0f;
            _epochStartTicks = 0;
        }

        #endregion

        #region Implementation

        public void PushDataPage(GeneaDataPage dataPage)
        {
            // Sample spacing in ticks: at 100 Hz, 10,000,000 / 100 gives 100,000 ticks per point,
            // and a 1 s epoch is 10,000,000 ticks. Point times start at the page time and step by
            // this amount.
            long tickIncrement = (long)(TimeSpan.TicksPerSecond / dataPage.DataHeader.MeasurementFrequency);
            long epochTicks = (long)(TimeSpan.TicksPerSecond * EpochPeriod);
            long pointTime = dataPage.DataHeader.PageTime.Ticks;

            // Zero marks that no epoch has started, so the first page's time becomes the first
            // epoch start.
            if (_epochStartTicks == 0)
            {
                _epochStartTicks = pointTime;
            }

            foreach (GeneaDataPoint rawDataPoint in dataPage.DataPoints)
            {
                // Example with start 0 and a 10,000,000-tick epoch: the point at 10,000,000 closes
                // the epoch and the start moves to 10,000,000. If a gap puts the point at
                // 35,000,000, one step still leaves the start behind, so it jumps to 35,000,000
                // and the skipped span produces no epochs.
                if (pointTime >= _epochStartTicks + epochTicks)
                {
                    // Complete the epoch then reset it
                    _Epochify();
                    _pointData.Clear();
                    _epochStartTicks += epochTicks;
                    if (pointTime >= _epochStartTicks + epochTicks)
                    {
                        _epochStartTicks = pointTime;
                    }
                }

                // Push the point into the epoch data
                float compensatedZAccel = GeneaCalibrator.TemperatureCompensateAxis(rawDataPoint.ZAccel, dataPage.DataHeader.Temperature, ZAxisTemperatureCompensation);
                _pointData.Push(pointTime, rawDataPoint.XAccel, rawDataPoint.YAccel, compensatedZAccel, rawDataPoint.LightMeter, rawDataPoint.ButtonStatus, dataPage.DataHeader.Temperature);

                pointTime += tickIncrement;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when no finished epoch is waiting. Points of the epoch
        /// still filling stay buffered until a later point crosses its end.
        /// </summary>
        public GeneaEpochPoint PopEpochPoint()
        {
            if (_epochPoints.Count <= 0)
            {
                return null;
            }
            else
            {
                return _epochPoints.Dequeue();
            }
        }

        private void _Epochify()
        {
            // This guard also keeps Average and Max from throwing on empty lists.
            if (_pointData.Count == 0) return;

            GeneaEpochPoint epoch = new GeneaEpochPoint();
            // The epoch is stamped with its start time.
            epoch.PointTime.Ticks = _epochStartTicks;
            epoch.XAccel = _pointData.XAccel.Average();
            epoch.YAccel = _pointData.YAccel.Average();
            epoch.ZAccel = _pointData.ZAccel.Average();
            // Light is averaged as ints and truncated, so readings 3 and 4 give 3.
            epoch.LightMeter = (int)(_pointData.LightMeter.Average());
            epoch.ButtonCount = _pointData.ButtonCount;
            epoch.Temperature = _pointData.Temperature.Average();
            // SVM is a sum over points, so it grows with the number of samples per epoch.
            epoch.SVM = _pointData.SVM();

            // Compute additional VelmeFen Graphical User Interface epoch metrics
            epoch.XStdDev = _EpochData.StdDev(_pointData.XAccel);
            epoch.YStdDev = _EpochData.StdDev(_pointData.YAccel);
            epoch.ZStdDev = _EpochData.StdDev(_pointData.ZAccel);
            epoch.LightMeterMax = (int)_pointData.LightMeter.Max();

            _epochPoints.Enqueue(epoch);
        }
        #endregion

        #region Private Inner Classes

        /// <summary>
        /// Parallel lists with one entry per pushed point at the same index. Count comes from the
        /// time list.
        /// </summary>
        private class _EpochData
        {
            public List<long> PointTime = new List<long>();
            public List<float> XAccel = new List<float>();
            public List<float> YAccel = new List<float>();
            public List<float> ZAccel = new List<float>();
            public List<int> LightMeter = new List<int>();
            public int ButtonCount = 0;
            public List<float> Temperature = new List<float>();

            public int Count
            {
                get { return PointTime.Count; }
            }

            /// <summary>
            /// Both this and EndTimeTicks return 0 on an empty buffer.
            /// </summary>
            public long StartTimeTicks
            {
                get
                {
                    if (Count <= 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return PointTime[0];
                    }
                }
            }

            public long EndTimeTicks
            {
                get
                {
                    if (Count <= 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return PointTime[PointTime.Count - 1];
                    }
                }
            }

            public void Clear()
            {
                PointTime.Clear();
                XAccel.Clear();
                YAccel.Clear();
                ZAccel.Clear();
                LightMeter.Clear();
                ButtonCount = 0;
                Temperature.Clear();
            }

            public void Push(long time, float x, float y, float z, float light, bool button, float temp)
            {
                PointTime.Add(time);
                XAccel.Add(x);
                YAccel.Add(y);
                ZAccel.Add(z);
                // Light is truncated to an int here, before any averaging.
                LightMeter.Add((int)light);
                if (button)
                {
                    ButtonCount += 1;
                }
                Temperature.Add(temp);
            }

            /// <summary>
            /// Adds |sqrt(x²+y²+z²) − 1| for each point: (0,0,1) adds 0, (0,0,2) adds 1, and
            /// (0.6,0.8,0) adds 0.
            /// </summary>
            public float SVM()
            {
                double result = 0;
                for (int i = 0; i < Count; ++i)
                {
                    result += Math.Abs(Math.Sqrt(XAccel[i] * XAccel[i] + YAccel[i] * YAccel[i] + ZAccel[i] * ZAccel[i]) - 1);
                }
                return (float)result;
            }

            /// <summary>
            /// Population standard deviation, dividing by Count: for 1 and 3 the mean is 2, the
            /// variance (1+1)/2 = 1 and the result 1. Average throws on an empty list.
            /// </summary>
            public static float StdDev(List<float> data)
            {
                double avg = data.Average();
                double variance = 0;
                foreach (double d in data)
                {
                    variance += Math.Pow((d - avg), 2);
                }
                variance = variance / data.Count;

                return (float)Math.Sqrt(variance);
            }
        }

        #endregion

        #region Implementation Data

        private _EpochData _pointData = new _EpochData();
        private long _epochStartTicks;
        private Queue<GeneaEpochPoint> _epochPoints = new Queue<GeneaEpochPoint>();

        #endregion
    }
}
