using System;
using System.Globalization;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// Conversions and calculations shared by the pages: subject age and BMI, time zones,
    /// recording periods, and numbers between the invariant form of the files and the user's
    /// culture.
    /// </summary>
    public class GeneralUtility
    {
        /// <summary>
        /// Pages a device's memory holds, of 300 points each.
        /// </summary>
        private const int PAGES_IN_MEMORY = 249011;
        private const int POINTS_PER_PAGE = 300;

        /// <summary>
        /// The PC's current offset from GMT, as "GMT" or "GMT +hh:mm".
        /// </summary>
        public static string TimeZoneString
        {
            get { return new GeneaTimeZone((int)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes).ToString(); }
        }

        public static int TimeZoneStringToMinutes(string timeZone)
        {
            return GeneaTimeZone.ParseTimeZone(timeZone).GMTDeltaMinutes;
        }

        /// <summary>
        /// Whole hours as "d Days h Hours".
        /// </summary>
        public static string FormatPeriod(int hours)
        {
            return string.Format("{0} Days {1} Hours", hours / 24, hours % 24);
        }

        /// <summary>
        /// The hours a device's memory can record at the frequency; 0 when none is chosen.
        /// </summary>
        public static int CalculateMaximumMeasurementPeriod(float frequency)
        {
            if (frequency <= 0)
            {
                return 0;
            }
            return (int)((double)PAGES_IN_MEMORY * POINTS_PER_PAGE / frequency / 3600);
        }

        public int CalculateAge(DateTime dateOfBirth)
        {
            return GeneaUnitConvertor.CalculateAge(new GeneaDateTime(dateOfBirth));
        }

        public float CalculateBMI(float weight, float height)
        {
            return GeneaUnitConvertor.CalculateBMI(weight, height);
        }

        /// <summary>
        /// A number written with the user's decimal separator, as text that the invariant culture
        /// reads.
        /// </summary>
        public string GetValueAccordingToCulture(string value)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return separator == "." ? value : value.Replace(separator, ".");
        }

        /// <summary>
        /// The number with the given decimals, in the user's culture.
        /// </summary>
        public string GetValueAccordingToCulture(double value, int decimals)
        {
            return value.ToString("F" + decimals, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A number written with either a dot or a comma for its decimals.
        /// </summary>
        public double ConvertCulture(string value)
        {
            return Convert.ToDouble(value.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The number with the given decimals and a dot, as the files hold it.
        /// </summary>
        public string ConvertCultureToDot(double value, int decimals)
        {
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }
    }
}
