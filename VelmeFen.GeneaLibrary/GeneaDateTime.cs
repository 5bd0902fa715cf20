/*
 * Represents a date and time as separate calendar fields plus a double millisecond value that
 * keeps a sub-millisecond fraction. The Ticks property converts between these fields and .NET
 * ticks. The tick constructors, AsDateTime and the seconds operators all go through it, and each
 * operator returns a new instance. Unformat parses text forms. Formatting goes through DateTime,
 * so fields that make an invalid date format as DateTime.MinValue.
 */
using System;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
	public class GeneaDateTime : IDeepCopyable<GeneaDateTime>
	{
		/// <summary>
		/// Holds milliseconds together with any fraction, kept to four decimals by the Ticks
		/// setter. For example, 12.3456 reports a Millisecond of 12.
		/// </summary>
		private double _millisecsHP;		// High-precision milliseconds

		public ushort Year { get; private set; }
		public ushort Month { get; private set; }
		public ushort Day { get; private set; }
		public ushort Hour { get; private set; }
		public ushort Minute { get; private set; }
		public ushort Second { get; private set; }
		public ushort Millisecond { get { return (ushort)Math.Floor(_millisecsHP); } }

		public GeneaDateTime()
		{
			Year = 0;
			Month = 0;
			Day = 0;
			Hour = 0;
			Minute = 0;
			Second = 0;
			_millisecsHP = 0;
		}

		public GeneaDateTime(ushort y, ushort m, ushort d, ushort hh = 0, ushort mm = 0, ushort ss = 0, ushort ms = 0)
		{
			Year = y;
			Month = m;
			Day = d;
			Hour = hh;
			Minute = mm;
			Second = ss;
			_millisecsHP = ms;
		}

		public GeneaDateTime(long ticks)
		{
			Ticks = ticks;
		}

		public GeneaDateTime(DateTime dt)
		{
			Ticks = dt.Ticks;
		}

		/// <summary>
		/// Expects year, month, day, hour, minute, second and millisecond, in that order.
		/// Convert.ToUInt16 throws on text that is not numeric or is out of range.
		/// </summary>
		public GeneaDateTime(string[] timeStr)
		{
			if (timeStr.Length < 7)
				throw new ArgumentException("timeStr array must contain at least 7 entries");
			Year = Convert.ToUInt16(timeStr[0]);
			Month = Convert.ToUInt16(timeStr[1]);
			Day = Convert.ToUInt16(timeStr[2]);
			Hour = Convert.ToUInt16(timeStr[3]);
			Minute = Convert.ToUInt16(timeStr[4]);
			Second = Convert.ToUInt16(timeStr[5]);
			_millisecsHP = Convert.ToUInt16(timeStr[6]);
		}

		public GeneaDateTime(string timeFmtStr)
		{
			Unformat(timeFmtStr);
		}

		public GeneaDateTime(GeneaDateTime dt)
		{
			Year = dt.Year;
			Month = dt.Month;
			Day = dt.Day;
			Hour = dt.Hour;
			Minute = dt.Minute;
			Second = dt.Second;
			_millisecsHP = dt._millisecsHP;
		}

		public static GeneaDateTime ParseDateTime(string timeFmtStr)
		{
			return new GeneaDateTime(timeFmtStr);
		}

		public GeneaDateTime DeepCopy()
		{
			// A memberwise clone is a full copy because every field is a ushort or a double.
			return (GeneaDateTime)MemberwiseClone();
		}

		public static GeneaDateTime Now
		{
			get { return new GeneaDateTime(DateTime.Now); }
		}

		// Allow reading/writing time as a .NET time value...
		public DateTime AsDateTime
		{
			get
			{
				return new DateTime(Ticks);
			}
			set
			{
				Ticks = value.Ticks;
			}
		}
		public DateTime ToDateTime()
		{
			return AsDateTime;
		}

		public long Ticks
		{
			get
			{
				try
				{
					// Builds a DateTime from the whole fields, then adds the milliseconds at
					// 10,000 ticks each, so 12.3456 ms adds 123,456 ticks. Invalid fields, such as
					// those of the parameterless constructor, make DateTime throw.
					var datetime = new DateTime(Year, Month, Day, Hour, Minute, Second, DateTimeKind.Utc);
					return datetime.Ticks + (long)Math.Round(_millisecsHP * 10000);
				}
				catch (Exception)
				{
					// Zero ticks is DateTime.MinValue, so an invalid time reads as year 1.
					return 0;
				}
			}
			set
			{
				var datetime = new DateTime(value);
				Year = (ushort)datetime.Year;
				Month = (ushort)datetime.Month;
				Day = (ushort)datetime.Day;
				Hour = (ushort)datetime.Hour;
				Minute = (ushort)datetime.Minute;
				Second = (ushort)datetime.Second;
				// The milliseconds must be zeroed first so that Ticks below gives only the
				// whole-second part. The remainder then becomes milliseconds: 1,234,567 leftover
				// ticks give 123.4567 ms, and four decimals lose nothing at 0.0001 ms per tick.
				_millisecsHP = 0;
				var remticks = value - Ticks;
				_millisecsHP = Math.Round(remticks / 10000.0, 4);
			}
		}

		// Add seconds (can be fractional) and return new datetime...
		public static GeneaDateTime operator +(GeneaDateTime left, double addSecs)
		{
			// Seconds become ticks at 1E7 each, and the long cast truncates toward zero, so 0.5 s
			// adds 5,000,000 ticks.
			return new GeneaDateTime(left.Ticks + (long)(addSecs * 1E7));
		}

		// Subtract seconds (can be fractional) and return new datetime...
		public static GeneaDateTime operator -(GeneaDateTime left, double minusSecs)
		{
			// A result below zero ticks makes the DateTime inside the Ticks setter throw.
			return new GeneaDateTime(left.Ticks - (long)(minusSecs * 1E7));
		}

		// Check if datetime was set...
		public bool IsSet
		{
			get
			{
				try
				{
					// This is false both for dates up to 1980-01-01 and for invalid fields,
					// because those read as year 1.
					return ToDateTime() > new DateTime(1980, 1, 1);
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		// Stringify, allowing format...
		public string ToString(string format)
		{
			try
			{
				var datetime = ToDateTime();
				return datetime.ToString(format);
			}
			catch (Exception)
			{
				// Formats DateTime.MinValue so that a string is still returned.
				var datetime = DateTime.MinValue;
				return datetime.ToString(format);
			}
		}

		public override string ToString()
		{
			return ToString("yyyy-MM-dd HH:mm:ss:fff");
		}

		// Get date only string...
		public string ToDateString()
		{
			return ToString("yyyy-MM-dd");
		}
		

		// "Unformat" datetime string of form: YYYY-MM-DD HH:MM:SS or DD/MM/YYYY HH:MM:SS into ints value
		// NB: Valid separators are ' ', '-', ':', or '/' characters
		public void Unformat(string timeFmtStr)
		{

			// Split into date/time parts...
			var parts = timeFmtStr.SplitClean(" ");
			// The date may stand alone or be followed by one time part.
			if (parts.Length < 1 || parts.Length > 2)
				throw new GeneaDataException("Invalid date/time format " + timeFmtStr);

			// Process date first (either yyy-mm-dd or dd/mm/yyyy formats)...
			var dateparts = parts[0].Split("-");
			// The dash form is year first. The slash form is day first and is read in reverse
			// order.
			if (dateparts.Length == 3)
			{
				Year = Convert.ToUInt16(dateparts[0]);
				Month = Convert.ToUInt16(dateparts[1]);
				Day = Convert.ToUInt16(dateparts[2]);
			}
			else
			{
				var altdateparts = parts[0].Split("/");
				if (altdateparts.Length != 3)
					throw new GeneaDataException("Invalid date format " + timeFmtStr);
				Year = Convert.ToUInt16(altdateparts[2]);
				Month = Convert.ToUInt16(altdateparts[1]);
				Day = Convert.ToUInt16(altdateparts[0]);
			}
			
			if (parts.Length == 2)	// If time part there, process it and milliseconds...
			{
				// Process time part (HH:MM:SS:mmm format)...
				var timeparts = parts[1].Split(":");
				if (timeparts.Length < 3 || timeparts.Length > 4)
					throw new GeneaDataException("Invalid time format " + timeFmtStr);
				Hour = Convert.ToUInt16(timeparts[0]);
				Minute = Convert.ToUInt16(timeparts[1]);
				Second = Convert.ToUInt16(timeparts[2]);
				// The millisecond part is parsed as a double, so a fraction survives.
				// "12:30:05:250.5" gives 250.5, and a value of 1000 or more is rejected below.
				_millisecsHP = (timeparts.Length == 4) ? Convert.ToDouble(timeparts[3]) : 0;
				if (Millisecond >= 1000) throw new GeneaDataException("Invalid milliseconds in time format " + timeFmtStr);
			}
			else	// No time, used .NET midnight...
			{
				// With no time part, the fields reset to midnight so earlier values do not linger.
				Hour = 0;
				Minute = 0;
				Second = 0;
				_millisecsHP = 0;
			}
		}
	}
}
