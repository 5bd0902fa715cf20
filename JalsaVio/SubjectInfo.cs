/*
 * Holds descriptive data about one subject in mutable fields, each exposed through a property that
 * reads or writes its field directly, with no checks or conversions.
 */
using System;

namespace JalsaVio
{
    /// <summary>
    /// subject Info
    /// </summary>
    public class SubjectInfo
    {
        private  String m_SubjectCode;
        private  String m_BodyLocation;
        private DateTime m_DateOfBirth;
        private  String m_Sex;
        /// <summary>
        /// Age is stored apart from DateOfBirth and is never derived from it, so the two can
        /// disagree unless callers keep them aligned.
        /// </summary>
        private  UInt16 m_Age;
        /// <summary>
        /// UInt16 limits Age and Height to 0 through 65535, while the float Weight accepts any
        /// value, negatives included.
        /// </summary>
        private  UInt16 m_Height;
        private  float m_Weight;
        private float m_BMI;
        private  String m_Handedness;
        private  String m_SubjectNotes;
        public  String SubjectCode
        {
            get { return m_SubjectCode; }
            set { m_SubjectCode = value; }
        }
        public  String BodyLocation
        {
            get { return m_BodyLocation; }
            set { m_BodyLocation = value; }
        }
        public DateTime DateOfBirth
        {
            get { return m_DateOfBirth; }
            set { m_DateOfBirth = value; }
        }
        public String Sex
        {
            get { return m_Sex; }
            set { m_Sex = value; }
        }
        public UInt16 Age
        {
            get { return m_Age; }
            set { m_Age = value; }
        }
        public UInt16 Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        public float Weight
        {
            get { return m_Weight; }
            set { m_Weight = value; }
        }
        public String Handedness
        {
            get { return m_Handedness; }
            set { m_Handedness = value; }
        }
        public String SubjectNotes
        {
            get { return m_SubjectNotes; }
            set { m_SubjectNotes = value; }
        }

        /// <summary>
        /// Stored as given and never recalculated from Weight or Height, so it must be set again
        /// whenever either changes.
        /// </summary>
        public float Bmi
        {
            get { return m_BMI; }

            set { m_BMI = value; }
        }

        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue for
        /// DateOfBirth, so readers must handle unset values.
        /// </summary>
        public SubjectInfo()
        { }
    }
}
