using System;
using VelmeFen.GeneaLibrary;

namespace JalsaVio
{
    /// <summary>
    /// Recording settings offered to the user: frequencies, start modes and their texts.
    /// </summary>
    public static class DeviceSettingsInfo
    {
        public static readonly float[] GENEA_FREQ_RANGE = GeneaFrequency.AllFrequencies;

        /// <summary>
        /// The texts ConfigurationSetup packs back into start mode codes, by code.
        /// </summary>
        private static readonly string[] START_MODES =
        {
            "Not configured",
            "On button press",
            "On button press - button active",
            "Immediately on disconnect",
            "At future time",
        };

        /// <summary>
        /// An unknown code is taken as a start on button press.
        /// </summary>
        public static string StartModeString(byte startMode)
        {
            return startMode < START_MODES.Length ? START_MODES[startMode] : START_MODES[(int)DeviceStartType.ButtonPress];
        }

        /// <summary>
        /// As StartModeString(byte), with the day and time of a future start.
        /// </summary>
        public static string StartModeString(byte startMode, FutureDateType futureDate, DateTime futureTime)
        {
            string text = StartModeString(startMode);
            if (startMode == (byte)DeviceStartType.CustomDateTime)
            {
                text += " - " + futureDate + " " + futureTime.ToString("HH:mm");
            }
            return text;
        }

        /// <summary>
        /// The time of day of futureTime, today or tomorrow.
        /// </summary>
        public static DateTime CalcFutureTime(FutureDateType futureDate, DateTime futureTime)
        {
            return DateTime.Today.AddDays(futureDate == FutureDateType.Tomorrow ? 1 : 0).Add(futureTime.TimeOfDay);
        }
    }
}
