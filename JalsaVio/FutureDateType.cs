namespace JalsaVio
{
    /// <summary>
    /// The day of a future recording start, in the order of the Edit Defaults list.
    /// </summary>
    public enum FutureDateType
    {
        Today = 0,
        Tomorrow = 1,
    }
}
