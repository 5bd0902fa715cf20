/*
 * Converts between metres and feet-and-inches, and between kilograms and pounds, using fixed
 * factors. Metre conversions go through a total inch count, and the tuple overload unpacks and
 * forwards to the int/double overload.
 */
using System;

namespace VelmeFen.DotNetLibrary
{
    public static class UnitConversions
    {
        const double INCHES_PER_METRE = 39.3701;
        const double LBS_PER_KG = 2.20462;

        public static Tuple<int, double> MetresToFeetAndInches(double metres, int digits = 0) {
            // Rounding applies to the total inches before splitting, so 1 metre gives 39.3701,
            // rounded to 39, which is 3 ft 3.0 in.
            double inS = Math.Round(metres * INCHES_PER_METRE, digits);
            int ft = (int)(inS / 12);
            double inch = inS - (ft * 12.0);
            return Tuple.Create(ft, inch);
        }

        public static double FeetAndInchesToMetres(int feet, double inches) {
            return (inches + feet * 12.0) / INCHES_PER_METRE;
        }

        public static double FeetAndInchesToMetres(Tuple<int, double> feetAndInches) {
            return FeetAndInchesToMetres(feetAndInches.Item1, feetAndInches.Item2);
        }

        public static double KgsToLbs(double kgs) {
            return kgs * LBS_PER_KG;
        }

        public static double LbsToKgs(double lbs) {
            return lbs / LBS_PER_KG;
        }
    }
}
