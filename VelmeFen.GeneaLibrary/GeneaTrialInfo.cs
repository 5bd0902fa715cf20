/*
 * Holds study centre, study code, investigator ID, exercise type and trial notes. All are strings,
 * settable only inside the library and empty by default.
 */
namespace VelmeFen.GeneaLibrary
{
    using VelmeFen.DotNetLibrary;

    public class GeneaTrialInfo : IDeepCopyable<GeneaTrialInfo>
    {
        #region Properties

        public string StudyCentre { get; internal set; }
        public string StudyCode { get; internal set; }
        public string InvestigatorID { get; internal set; }
        public string ExerciseType { get; internal set; }
        public string TrialNotes { get; internal set; }

        #endregion

        #region Construction

        internal GeneaTrialInfo()
        {
            StudyCentre = "";
            StudyCode = "";
            InvestigatorID = "";
            ExerciseType = "";
            TrialNotes = "";
        }

        // Deep copy constructor:
        public GeneaTrialInfo(GeneaTrialInfo copy)
        {
            // Fills the new instance through DeepCopyTo, so a null copy throws
            // NullReferenceException.
            copy.DeepCopyTo(this);
        }

        public GeneaTrialInfo DeepCopy()
        {
            return new GeneaTrialInfo(this);
        }

        /// <summary>
        /// Strings are immutable, so copying the references already makes the copy independent of
        /// the source.
        /// </summary>
        public void DeepCopyTo(GeneaTrialInfo dest)
        {
            dest.StudyCentre = StudyCentre;
            dest.StudyCode = StudyCode;
            dest.InvestigatorID = InvestigatorID;
            dest.ExerciseType = ExerciseType;
            dest.TrialNotes = TrialNotes;
        }

        #endregion
    }
}
