using System;

namespace JalsaVio
{
    /// <summary>
    /// A device date and time in its parts, which need not form a valid DateTime; Date is the day
    /// of the month.
    /// </summary>
    public class PageTime
    {
        public PageTime()
        {
        }

        public PageTime(DateTime dateTime)
        {
            Year = dateTime.Year;
            Month = dateTime.Month;
            Date = dateTime.Day;
            Hour = dateTime.Hour;
            Minute = dateTime.Minute;
            Second = dateTime.Second;
            Millisecond = dateTime.Millisecond;
        }

        public int Year { get; set; }
        public int Month { get; set; }
        public int Date { get; set; }
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }
        public int Millisecond { get; set; }
    }
}
