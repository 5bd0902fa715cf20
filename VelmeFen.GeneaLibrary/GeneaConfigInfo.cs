/*
 * Records how a recording was configured and extracted: sampling frequency and period, start mode
 * and time, time zone, and the operator IDs, times and notes for the configure and extract steps.
 * Setters are internal, so outside the library the object is read-only. Deep copies get their own
 * date and time zone objects.
 */
namespace VelmeFen.GeneaLibrary
{
    using System;
    using VelmeFen.DotNetLibrary;

    public class GeneaConfigInfo : IDeepCopyable<GeneaConfigInfo>
    {
        #region Properties

        public float MeasurementFrequency { get; internal set; }
        public int MeasurementPeriod { get; internal set; }
        public GeneaStartMode StartMode { get; internal set; }
        public GeneaDateTime StartTime { get; internal set; }
        public GeneaTimeZone TimeZone { get; internal set; }
        public string ConfigOperatorID { get; internal set; }
        public GeneaDateTime ConfigTime { get; internal set; }
        public string ConfigNotes { get; internal set; }
        public string ExtractOperatorID { get; internal set; }
        public GeneaDateTime ExtractTime { get; internal set; }
        public string ExtractNotes { get; internal set; }

        #endregion

        #region Construction

        /// <summary>
        /// Defaults are zero frequency and period, the NotConfigured start mode, fresh date
        /// objects, a zero time zone and empty strings.
        /// </summary>
        internal GeneaConfigInfo()
        {
            MeasurementFrequency = 0;
            MeasurementPeriod = 0;
            StartMode = GeneaStartMode.NotConfigured;
            StartTime = new GeneaDateTime();
            TimeZone = new GeneaTimeZone(0);
            ConfigOperatorID = "";
            ConfigTime = new GeneaDateTime();
            ConfigNotes = "";
            ExtractOperatorID = "";
            ExtractTime = new GeneaDateTime();
            ExtractNotes = "";
        }

        // Deep copy constructor:
        public GeneaConfigInfo(GeneaConfigInfo copy)
        {
            // Fills the new, still empty instance through DeepCopyTo, so a null copy throws
            // NullReferenceException.
            copy.DeepCopyTo(this);
        }

        public GeneaConfigInfo DeepCopy()
        {
            return new GeneaConfigInfo(this);
        }

        /// <summary>
        /// Numbers, enums and immutable strings are assigned directly. Each GeneaDateTime and the
        /// GeneaTimeZone go through their copy constructors, so later edits to one object do not
        /// show in the other, and a null stays null.
        /// </summary>
        public void DeepCopyTo(GeneaConfigInfo dest)
        {
            dest.MeasurementFrequency = MeasurementFrequency;
            dest.MeasurementPeriod = MeasurementPeriod;
            dest.StartMode = StartMode;
            dest.StartTime = StartTime != null ? new GeneaDateTime(StartTime) : null;
            dest.TimeZone = TimeZone != null ? new GeneaTimeZone(TimeZone) : null;
            dest.ConfigOperatorID = ConfigOperatorID;
            dest.ConfigTime = ConfigTime != null ? new GeneaDateTime(ConfigTime) : null;
            dest.ConfigNotes = ConfigNotes;
            dest.ExtractOperatorID = ExtractOperatorID;
            dest.ExtractTime = ExtractTime != null ? new GeneaDateTime(ExtractTime) : null;
            dest.ExtractNotes = ExtractNotes;
        }

        #endregion
    }
}
