/*
 * Describes the wearer: code, body location, birth date, sex, height, weight, handedness and
 * notes, with age and BMI worked out on each read. Unlike the config and trial records, its
 * setters are public.
 */
namespace VelmeFen.GeneaLibrary
{
    using VelmeFen.DotNetLibrary;

    public class GeneaSubjectInfo : IDeepCopyable<GeneaSubjectInfo>
    {
        #region Properties

        public string SubjectCode { get; set; }
        public GeneaBodyLocation BodyLocation { get; set; }
        public GeneaDateTime DateOfBirth { get; set; }
        public GeneaSex Sex { get; set; }
        public float Height { get; set; }
        public float Weight { get; set; }
        public GeneaHandedness Handedness { get; set; }
        public string SubjectNotes { get; set; }

        // Calculated properties:
        public int Age { get { return GeneaUnitConvertor.CalculateAge(DateOfBirth); } }
        /// <summary>
        /// Recomputed from Weight and Height at every read. Like Age it is never stored, so copies
        /// get it from the copied inputs.
        /// </summary>
        public float BMI { get { return GeneaUnitConvertor.CalculateBMI(Weight, Height); } }

        #endregion

        #region Construction

        /// <summary>
        /// Defaults are None enums, zero sizes, empty strings and a fresh birth date.
        /// </summary>
        internal GeneaSubjectInfo()
        {
            SubjectCode = "";
            BodyLocation = GeneaBodyLocation.None;
            DateOfBirth = new GeneaDateTime();
            Sex = GeneaSex.None;
            Height = 0;
            Weight = 0;
            Handedness = GeneaHandedness.None;
            SubjectNotes = "";
        }

        // Deep copy constructor:
        public GeneaSubjectInfo(GeneaSubjectInfo copy)
        {
            // Fills the new instance through DeepCopyTo, so a null copy throws
            // NullReferenceException.
            copy.DeepCopyTo(this);
        }

        public GeneaSubjectInfo DeepCopy()
        {
            return new GeneaSubjectInfo(this);
        }

        public void DeepCopyTo(GeneaSubjectInfo dest)
        {
            dest.SubjectCode = SubjectCode;
            dest.BodyLocation = BodyLocation;
            // The birth date is the only mutable object here, so it alone is cloned, and a null
            // stays null.
            dest.DateOfBirth = DateOfBirth != null ? new GeneaDateTime(DateOfBirth) : null;
            dest.Sex = Sex;
            dest.Height = Height;
            dest.Weight = Weight;
            dest.Handedness = Handedness;
            dest.SubjectNotes = SubjectNotes;
        }

        #endregion
    }
}
