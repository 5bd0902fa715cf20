/*
 * Holds a time zone as a signed offset from GMT in whole minutes and converts it to and from text
 * such as "GMT" or "GMT +05:30". Parsing runs through Unformat and UnformatDeltaGMT, which throw
 * GeneaDataException on bad input, while ToString uses FormatDeltaGMT. The offset stays within
 * ±1439 minutes, by clamping on numeric paths and by hour and minute checks when parsing.
 */
using System;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    public class GeneaTimeZone
    {
        const int MAX_HOURS        =   23;
        const int MAX_MINUTES      =   59;
        const int MAX_DELTAMINUTES = 1439;

        private int _gmtDeltaMinutes;

        public int GMTDeltaMinutes
        {
            get => _gmtDeltaMinutes;
            // Out-of-range values are clamped, not rejected: 2000 becomes 1439 and -2000 becomes
            // -1439.
            set => _gmtDeltaMinutes = Math.Max(Math.Min(value, MAX_DELTAMINUTES), -MAX_DELTAMINUTES);
        }

        public GeneaTimeZone(int deltaMinutes = 0)
        {
            _gmtDeltaMinutes = Math.Max(Math.Min(deltaMinutes, MAX_DELTAMINUTES), -MAX_DELTAMINUTES);
        }

        public GeneaTimeZone(string tzFmtStr)
        {   
            Unformat(tzFmtStr);
        }

        public GeneaTimeZone(GeneaTimeZone copy)
        {
            _gmtDeltaMinutes = copy._gmtDeltaMinutes;
        }

        public static GeneaTimeZone ParseTimeZone(string tzFmtStr)
        {
            return new GeneaTimeZone(tzFmtStr);
        }

        /// <summary>
        /// Integer division truncates toward zero, so -330 gives -5 here and -30 from GMTMinutes;
        /// both share the offset's sign.
        /// </summary>
        public int GMTHours => _gmtDeltaMinutes / 60;

        public int GMTMinutes => _gmtDeltaMinutes % 60;

        public bool IsGMT => _gmtDeltaMinutes == 0;

        public bool IsAfterGMT => _gmtDeltaMinutes > 0;

        public bool IsBeforeGMT => _gmtDeltaMinutes < 0;

        public override string ToString()
        {
            string str = "GMT";
            // For 330 this gives "GMT +05:30"; a zero offset gives just "GMT".
            if (!IsGMT) str += " " + FormatDeltaGMT(_gmtDeltaMinutes);
            return str;
        }

        public void Unformat(string tzFmtStr)
        {
            string[] fmts = tzFmtStr.SplitClean(" ");
            if (fmts.Length < 1 || fmts.Length > 2)
            {
                throw new GeneaDataException("Invalid timezont format " + tzFmtStr);
            }
            if (fmts[0] != "GMT")
            {
                throw new GeneaDataException("Invalid timezone format " + tzFmtStr);
            }
            // No offset part means GMT; the parsed value needs no clamping, since the hour and
            // minute checks keep it within ±1439.
            _gmtDeltaMinutes = fmts.Length > 1 ? UnformatDeltaGMT(fmts[1]) : 0;
        }
 
        private static string FormatDeltaGMT(int deltaMinutes)
        {
            if (deltaMinutes >= 0)
            {
                return string.Format("+{0:D2}:{1:D2}", deltaMinutes / 60, deltaMinutes % 60);
            }
            else if (deltaMinutes < 0)
            {
                // The sign is written once and both parts made positive, so -330 prints "-05:30",
                // not "-05:-30".
                return string.Format("-{0:D2}:{1:D2}", -deltaMinutes / 60, -deltaMinutes % 60);
            }
            else
            {
                return "";
            }
        }

        private static int UnformatDeltaGMT(string deltaGMT)
        {
            string[] fmts = deltaGMT.Trim().SplitClean(":");
            if (fmts.Length < 1)
            {
                throw new GeneaDataException("Invalid timezone GMT delta format " + deltaGMT);
            }
            // Convert.ToInt32 throws FormatException on non-numeric text, outside
            // GeneaDataException; a leading "+" is accepted, so "+05" gives 5.
            int hours = Convert.ToInt32(fmts[0]);
            if (hours < -MAX_HOURS || hours > MAX_HOURS)
            {
                throw new GeneaDataException("Invalid timezone GMT delta hours " + deltaGMT);
            }
            int minutes = fmts.Length > 1 ? Convert.ToInt32(fmts[1]) : 0;
            if (minutes < 0 || minutes > MAX_MINUTES)
            {
                throw new GeneaDataException("Invalid timezone GMT delta minutes " + deltaGMT);
            }
            // Minutes are subtracted for a negative offset so "-05:30" gives -330 rather than -270,
            // and "-00:30" gives -30.
            return fmts[0].TrimStart().StartsWith("-") ? (hours * 60 - minutes) : (hours * 60 + minutes);
        }
    }
}
