/*
 * Plain holder of a trial's text fields, each null until assigned.
 */
namespace JalsaVio
{
    public class TrialInfo
    {
        public string StudyCentre { get; set; }
        public string StudyCode { get; set; }
        public string InvestigatorID { get; set; }
        public string ExerciseType { get; set; }
        public string TrialNotes { get; set; }
    }
}
