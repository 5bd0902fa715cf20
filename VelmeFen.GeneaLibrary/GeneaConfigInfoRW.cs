/*
 * Gives the configuration record public setters that raise PropertyChanged, so editors can bind to
 * it. Each property hides the base one with new but stores into it, so the base properties stay
 * the only storage and DeepCopy returns a plain GeneaConfigInfo holding the edits. Inside the
 * library, setting through a GeneaConfigInfo reference runs the base setter and raises no event.
 */
namespace VelmeFen.GeneaLibrary
{
    using System;
    using System.ComponentModel;

    public class GeneaConfigInfoRW : GeneaConfigInfo, INotifyPropertyChanged
    {
        #region Properties

        new public float MeasurementFrequency
        {
            get { return base.MeasurementFrequency; }
            // The event fires only on a real change: setting 50 when the value is already 50
            // raises nothing.
            set { if (base.MeasurementFrequency != value) { base.MeasurementFrequency = value; OnPropertyChanged("MeasurementFrequency"); } }
        }

        new public int MeasurementPeriod
        {
            get { return base.MeasurementPeriod; }
            set { if (base.MeasurementPeriod != value) { base.MeasurementPeriod = value; OnPropertyChanged("MeasurementPeriod"); } }
        }

        new public GeneaStartMode StartMode
        {
            get { return base.StartMode; }
            set { if (base.StartMode != value) { base.StartMode = value; OnPropertyChanged("StartMode"); } }
        }

        new public GeneaDateTime StartTime
        {
            get { return base.StartTime; }
            // Date and time zone properties compare by reference. A different object holding the
            // same value still raises the event, while changing fields inside the held object
            // raises none.
            set { if (!ReferenceEquals(base.StartTime, value)) { base.StartTime = value; OnPropertyChanged("StartTime"); } }
        }

        new public GeneaTimeZone TimeZone
        {
            get { return base.TimeZone; }
            set { if (!ReferenceEquals(base.TimeZone, value)) { base.TimeZone = value; OnPropertyChanged("TimeZone"); } }
        }

        new public string ConfigOperatorID
        {
            get { return base.ConfigOperatorID; }
            // String != compares content, so assigning an equal string is ignored.
            set { if (base.ConfigOperatorID != value) { base.ConfigOperatorID = value; OnPropertyChanged("ConfigOperatorID"); } }
        }

        new public GeneaDateTime ConfigTime
        {
            get { return base.ConfigTime; }
            set { if (!ReferenceEquals(base.ConfigTime, value)) { base.ConfigTime = value; OnPropertyChanged("ConfigTime"); } }
        }

        new public string ConfigNotes
        {
            get { return base.ConfigNotes; }
            set { if (base.ConfigNotes != value) { base.ConfigNotes = value; OnPropertyChanged("ConfigNotes"); } }
        }

        new public string ExtractOperatorID
        {
            get { return base.ExtractOperatorID; }
            set { if (base.ExtractOperatorID != value) { base.ExtractOperatorID = value; OnPropertyChanged("ExtractOperatorID"); } }
        }

        new public GeneaDateTime ExtractTime
        {
            get { return base.ExtractTime; }
            set { if (!ReferenceEquals(base.ExtractTime, value)) { base.ExtractTime = value; OnPropertyChanged("ExtractTime"); } }
        }

        new public string ExtractNotes
        {
            get { return base.ExtractNotes; }
            set { if (base.ExtractNotes != value) { base.ExtractNotes = value; OnPropertyChanged("ExtractNotes"); } }
        }

        #endregion

        #region Construction

        public GeneaConfigInfoRW()
        {
        }

        /// <summary>
        /// Copies through the base deep copy constructor. No events fire, since no handler can be
        /// attached yet.
        /// </summary>
        public GeneaConfigInfoRW(GeneaConfigInfo copy) : base(copy)
        {
        }

        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reading the handler into a local first means an unsubscribe between the null check
            // and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
