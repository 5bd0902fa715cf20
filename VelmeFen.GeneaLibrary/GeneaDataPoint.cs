/*
 * Represents one accelerometer sample: three axis readings, a light reading and a button flag. It
 * adds the vector magnitude, field-by-field equality and a fixed text form.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
	public class GeneaDataPoint
	{
		public float XAccel { get; set; }
		public float YAccel { get; set; }
		public float ZAccel { get; set; }
		public float LightMeter { get; set; }
		public bool ButtonStatus { get; set; }

		public float G
		{
			// G is the Euclidean length of the three axes, so (3, 4, 0) gives 5.
			get { return (float) Math.Sqrt(XAccel * XAccel + YAccel * YAccel + ZAccel * ZAccel); }
		}

		public GeneaDataPoint()
		{
			XAccel = 0.0f;
			YAccel = 0.0f;
			ZAccel = 0.0f;
			LightMeter = 0.0f;
			ButtonStatus = false;
		}

		public GeneaDataPoint(float xAccel, float yAccel, float zAccel, float lightMeter, bool buttonStatus)
		{
			XAccel = xAccel;
			YAccel = yAccel;
			ZAccel = zAccel;
			LightMeter = lightMeter;
			ButtonStatus = buttonStatus;
		}
		
		/// <summary>
		/// This overloads Equals and does not override it, so Equals(object), GetHashCode and
		/// hashed collections still compare by reference. Floats are compared with exact ==, and a
		/// subclass instance is never equal to a base instance.
		/// </summary>
		public bool Equals(GeneaDataPoint p)
		{
			// If parameter is null, return false. 
			if (p == null) return false;

			if (ReferenceEquals(this, p)) return true;

			// If run-time types are not exactly the same, return false. 
			if (GetType() != p.GetType()) return false;

			// Return true if the fields match:
			return (XAccel == p.XAccel) && (YAccel == p.YAccel) && (ZAccel == p.ZAccel) && (LightMeter == p.LightMeter) && (ButtonStatus == p.ButtonStatus);
		}

		public override string ToString()
		{
			// N4 prints the axes to four decimals with group separators, so 1.5 becomes "1.5000".
			// The light value is printed with no decimals.
			return string.Format("{0:N4}, {1:N4}, {2:N4}, {3:N0}, {4}", XAccel, YAccel, ZAccel, LightMeter, ButtonStatus);
		}

	}
}
