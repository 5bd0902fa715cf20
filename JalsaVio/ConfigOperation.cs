namespace JalsaVio
{
    /// <summary>
    /// The step a device has reached while it is erased and configured.
    /// </summary>
    public enum ConfigOperation
    {
        Erase,
        SetTime,
        SetTrialInfo,
        SetSubjectInfo,
        SetConfiguration,
        Completed,
        Failed,
    }
}
