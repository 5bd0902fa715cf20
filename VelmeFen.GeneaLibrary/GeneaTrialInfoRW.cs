/*
 * Gives the trial record public setters that raise PropertyChanged with the property name whenever
 * the text changes. Values live in the hidden base properties, so DeepCopy of an RW instance
 * returns a plain GeneaTrialInfo with the same text.
 */
namespace VelmeFen.GeneaLibrary
{
    using System.ComponentModel;

    public class GeneaTrialInfoRW : GeneaTrialInfo, INotifyPropertyChanged
    {
        #region Properties

        new public string StudyCentre
        {
            get { return base.StudyCentre; }
            // String comparison is by content: setting the same text again raises nothing, while
            // going from empty to null counts as a change.
            set { if (base.StudyCentre != value) { base.StudyCentre = value; OnPropertyChanged("StudyCentre"); } }
        }

        new public string StudyCode
        {
            get { return base.StudyCode; }
            set { if (base.StudyCode != value) { base.StudyCode = value; OnPropertyChanged("StudyCode"); } }
        }

        new public string InvestigatorID
        {
            get { return base.InvestigatorID; }
            set { if (base.InvestigatorID != value) { base.InvestigatorID = value; OnPropertyChanged("InvestigatorID"); } }
        }

        new public string ExerciseType
        {
            get { return base.ExerciseType; }
            set { if (base.ExerciseType != value) { base.ExerciseType = value; OnPropertyChanged("ExerciseType"); } }
        }

        new public string TrialNotes
        {
            get { return base.TrialNotes; }
            set { if (base.TrialNotes != value) { base.TrialNotes = value; OnPropertyChanged("TrialNotes"); } }
        }

        #endregion
        
        #region Construction

        public GeneaTrialInfoRW()
        {
        }

        /// <summary>
        /// Copies through the base deep copy constructor without raising events.
        /// </summary>
        public GeneaTrialInfoRW(GeneaTrialInfo copy) : base(copy)
        {
        }

        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so an unsubscribe between the check and the call
            // cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
