/*
 * Wraps the subject record with setters that raise PropertyChanged when a value changes. Each new
 * property stores into the base one, so copies and base-typed readers see the same data. The base
 * setters are public, so setting through a GeneaSubjectInfo reference skips the event.
 */
namespace VelmeFen.GeneaLibrary
{
    using System.ComponentModel;

    public class GeneaSubjectInfoRW : GeneaSubjectInfo, INotifyPropertyChanged
    {
        #region Properties

        new public string SubjectCode
        {
            get { return base.SubjectCode; }
            set { if (base.SubjectCode != value) { base.SubjectCode = value; OnPropertyChanged("SubjectCode"); } }
        }

        new public GeneaBodyLocation BodyLocation
        {
            get { return base.BodyLocation; }
            set { if (base.BodyLocation != value) { base.BodyLocation = value; OnPropertyChanged("BodyLocation"); } }
        }

        new public GeneaDateTime DateOfBirth
        {
            get { return base.DateOfBirth; }
            // Compared by reference: a new GeneaDateTime holding the same date still raises the
            // event, while editing the held object raises none.
            set { if (!ReferenceEquals(base.DateOfBirth, value)) { base.DateOfBirth = value; OnPropertyChanged("DateOfBirth"); } }
        }

        new public GeneaSex Sex
        {
            get { return base.Sex; }
            set { if (base.Sex != value) { base.Sex = value; OnPropertyChanged("Sex"); } }
        }

        new public float Height
        {
            get { return base.Height; }
            // Plain float comparison: NaN never equals itself, so assigning NaN raises the event
            // every time, even when the value is already NaN.
            set { if (base.Height != value) { base.Height = value; OnPropertyChanged("Height"); } }
        }

        new public float Weight
        {
            get { return base.Weight; }
            set { if (base.Weight != value) { base.Weight = value; OnPropertyChanged("Weight"); } }
        }

        new public GeneaHandedness Handedness
        {
            get { return base.Handedness; }
            set { if (base.Handedness != value) { base.Handedness = value; OnPropertyChanged("Handedness"); } }
        }

        new public string SubjectNotes
        {
            get { return base.SubjectNotes; }
            set { if (base.SubjectNotes != value) { base.SubjectNotes = value; OnPropertyChanged("SubjectNotes"); } }
        }

        #endregion

        #region Construction

        public GeneaSubjectInfoRW()
        {
        }

        /// <summary>
        /// Copies through the base deep copy constructor without raising events.
        /// </summary>
        public GeneaSubjectInfoRW(GeneaSubjectInfo copy) : base(copy)
        {
        }

        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy of the handler guards against an unsubscribe between the check and
            // the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
