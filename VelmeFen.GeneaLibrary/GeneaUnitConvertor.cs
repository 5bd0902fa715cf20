/*
 * Provides helper calculations for subject and device data: body mass index, age in whole years,
 * imperial height and weight splits, and a battery percentage. The battery figure reuses
 * GeneaCalibrator.UnCalibrateVoltage to turn volts back into the raw reading before a table
 * lookup.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public static class GeneaUnitConvertor
    {
        public static float CalculateBMI(float weight, float height)
        {
            // http://en.wikipedia.org/wiki/Body_composition#Measuring_techniques
            // BMI: weight (kg) / height^2 (m^2)
            float bmi = 0f;
            if (height != 0)
            {
                // Height is taken in centimetres and turned into metres, e.g. 70 kg at 175 cm
                // gives about 22.9; zero height leaves BMI at 0.
                height = height / 100f;
                bmi = weight / (height * height);
            }
            return bmi;
        }

        public static int CalculateAge(GeneaDateTime dateOfBirth)
        {
            // One is subtracted if this year's birthday has not yet come, e.g. born 15 June,
            // checked on 10 June.
            int time = GeneaDateTime.Now.Year - dateOfBirth.Year;
            if (GeneaDateTime.Now.Month < dateOfBirth.Month 
                || (GeneaDateTime.Now.Month == dateOfBirth.Month && GeneaDateTime.Now.Day < dateOfBirth.Day))
            {
                time--;
            }
            return time;
        }

        public static double[] ConvertHeightToFeetInches(double heightInCms)
        {
            double[] fmts = new double[2];
            // 0.032808399 is feet per centimetre; the fraction times 12, floored, gives inches,
            // e.g. 180 cm → 5.905 ft → 5 ft 10 in.
            double feet = Math.Floor(heightInCms * 0.032808399);
            double inch = Math.Floor((heightInCms * 0.032808399 - feet) * 12);
            fmts[0] = feet;
            fmts[1] = inch;
            return fmts;
        }

        public static double[] ConvertWeightToStoneLbs(double weightInKgs)
        {
            double[] fmts = new double[2];
            // 0.157473044 is stones per kilogram; the fraction times 14, floored, gives pounds,
            // e.g. 70 kg → 11.023 → 11 st 0 lb.
            double stones = Math.Floor(weightInKgs * 0.157473044);
            double pounds = Math.Floor((weightInKgs * 0.157473044 - stones) * 14);
            fmts[0] = stones;
            fmts[1] = pounds;
            return fmts;
        }

        public static int CalculateBatteryLevel(float batteryVoltage)
        {
            // Raw readings above 282 count as full, the switch maps bands below, and anything
            // under 249 gives 0; e.g. 4.0 V rounds to 268, giving 80.
            ushort rawBattery = GeneaCalibrator.UnCalibrateVoltage(batteryVoltage);
            if (rawBattery > 282)
            {
                return 100;
            }
            else
            {
                switch (rawBattery)
                {
                    case 280:
                    case 281:
                    case 282: return 100;
                    case 277:
                    case 278:
                    case 279: return 95;
                    case 274:
                    case 275:
                    case 276: return 90;
                    case 272:
                    case 273: return 85;
                    case 268:
                    case 269:
                    case 270:
                    case 271: return 80;
                    case 266:
                    case 267: return 75;
                    case 265: return 70;
                    case 263:
                    case 264: return 65;
                    case 261:
                    case 262: return 60;
                    case 259:
                    case 260: return 55;
                    case 258: return 50;
                    case 257: return 45;
                    case 256: return 40;
                    case 255: return 35;
                    case 254: return 30;
                    case 253: return 25;
                    case 252: return 20;
                    case 251: return 15;
                    case 249:
                    case 250: return 10;
                    default: return 0;
                }
            }
        }
    }
}
