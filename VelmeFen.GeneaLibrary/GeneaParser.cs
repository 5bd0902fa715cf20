/*
 * Converts device, subject and setup fields between strings and enum or number values. Enum
 * parsing ignores case and returns a fallback value on any failure, while formatting turns that
 * fallback into an empty string. Decimal parsing accepts a comma as the decimal point and always
 * uses the invariant culture; integer parsing uses the current culture.
 */
using VelmeFen.DotNetLibrary;
using System;
using System.Globalization;

namespace VelmeFen.GeneaLibrary
{
	public static class GeneaParser
	{
		public static GeneaDeviceType ParseDeviceType(String devTypeStr)
		{
			// Enum.Parse also accepts numeric strings, and a null or unmatched value throws, which
			// the catch turns into Unknown.
			try { return (GeneaDeviceType)Enum.Parse(typeof(GeneaDeviceType), devTypeStr, true); }
			catch (Exception) { return GeneaDeviceType.Unknown; }
		}
		public static String FormatDeviceType(GeneaDeviceType devType)
		{
			if (devType == GeneaDeviceType.Unknown)
				return "";

			return devType.ToString();
		}

		public static GeneaDeviceStatus ParseDeviceStatus(String devStatusStr)
		{
			// The fallback here is NotConfigured, and FormatDeviceStatus writes every value, this
			// one included, so it does not round-trip to an empty string.
			try { return (GeneaDeviceStatus)Enum.Parse(typeof(GeneaDeviceStatus), devStatusStr, true); }
			catch (Exception) { return GeneaDeviceStatus.NotConfigured; }
		}
		public static String FormatDeviceStatus(GeneaDeviceStatus devStatus)
		{
			return devStatus.ToString();
		}

		public static GeneaBodyLocation ParseBodyLocation(String locationStr)
		{
			try { return (GeneaBodyLocation)Enum.Parse(typeof(GeneaBodyLocation), locationStr, true); }
			catch (Exception) { return GeneaBodyLocation.None; }
		}
		public static String FormatBodyLocation(GeneaBodyLocation location)
		{
			if (location == GeneaBodyLocation.None)
				return "";

			return location.ToString();
		}
		
		public static GeneaSex ParseSex(String sexStr)
		{
			try { return (GeneaSex)Enum.Parse(typeof(GeneaSex), sexStr, true); }
			catch (Exception) { return GeneaSex.None; }
		}
		public static String FormatSex(GeneaSex sex)
		{
			if (sex == GeneaSex.None)
				return "";

			return sex.ToString();
		}
		
		public static GeneaHandedness ParseHandedness(String handednessStr)
		{
			try { return (GeneaHandedness)Enum.Parse(typeof(GeneaHandedness), handednessStr, true); }
			catch (Exception) { return GeneaHandedness.None; }
		}
		public static String FormatHandedness(GeneaHandedness handedness)
		{
			if (handedness == GeneaHandedness.None)
				return "";

			return handedness.ToString();
		}
		
		
		public static Int32 ParsePeriod(String periodStr)
		{
			// Only the first space-separated token is read, so "24 Hours" from FormatPeriod gives
			// 24; an empty split gives 0 and a non-numeric token throws.
			String[] periodSplit = periodStr.SplitClean(" ");

			if (periodSplit.Length == 0)
				return 0;
			return Convert.ToInt32(periodSplit[0]);
		}
		public static String FormatPeriod(Int32 period)
		{
			// Zero and negative periods format as an empty string.
			if (period <= 0)
				return "";

			return period + " Hours";
		}

		
        public static Single ParseSingle(String value)
		{
			// The comma is replaced before invariant parsing, so both "1,5" and "1.5" give 1.5.
			return Single.Parse(value.Trim().Replace(',', '.'), CultureInfo.InvariantCulture);
		}
        public static Single[] ParseSingle(String[] value)
		{
            var parsed = new Single[value.Length];

			for (Int32 i=0; i<value.Length; i++)
				parsed[i] = ParseSingle(value[i]);

			return parsed;
		}
        public static Single? ParseSingleOrNull(String value)
		{
			// Empty or whitespace-only input gives null; other text that is not a number still
			// throws.
			String trimmed = value.Trim().Replace(',', '.');
			if (trimmed.IsEmptyOrWhiteSpace())
				return null;

			return Single.Parse(trimmed, CultureInfo.InvariantCulture);
		}
        public static Single?[] ParseSingleOrNull(String[] value)
		{
			var parsed = new Single?[value.Length];

			for (Int32 i=0; i<value.Length; i++)
				parsed[i] = ParseSingleOrNull(value[i]);

			return parsed;
		}
        public static String ToString(Single value, Int32 nDPs)
		{
			String format = "{0:F" + nDPs + "}";
			return String.Format(CultureInfo.InvariantCulture, format, value);
		}
        public static String ToStringOrNull(Single value, Int32 nDPs)
		{
			// Written as a negated comparison so zero, negative values and NaN all give an empty
			// string; for example 2.5 with 2 decimals gives "2.50".
			if (!(value > 0))
				return "";

			String format = "{0:F" + nDPs + "}";
			return String.Format(CultureInfo.InvariantCulture, format, value);
		}

		public static Int32 ParseInt32(String value)
		{
			// Uses the current culture, unlike the decimal parsers above.
			return Int32.Parse(value);
		}
		public static Int32? ParseInt32OrNull(String value)
		{
			if (value.IsEmptyOrWhiteSpace())
				return null;

			return Int32.Parse(value);
		}

		public static Int16 ParseInt16(String value)
		{
			return Int16.Parse(value);
		}
		public static Int16? ParseInt16OrNull(String value)
		{
			if (value.IsEmptyOrWhiteSpace())
				return null;

			return Int16.Parse(value);
		}
	}
}
