/*
 * Maps sampling frequencies to one-based byte IDs and back, and parses and formats them as text,
 * with 0 as the error value both ways.
 */
namespace VelmeFen.GeneaLibrary
{
    using System;
    using System.Globalization;
    using VelmeFen.DotNetLibrary;

    public static class GeneaFrequency
    {
        #region Properties

        public static float[] AllFrequencies
        {
            get { return FREQUENCIES; }
        }

        #endregion

        #region Implementation

        public static float FreqIDToFrequency(byte freqID)
        {
            // ID 1 is 10 Hz and ID 13 is 500 Hz; 0 or anything above 13 returns 0.
            if (freqID <= 0 || freqID > (byte)FREQUENCIES.Length)
            {
                // Error value
                return 0;
            }
            else
            {
                return FREQUENCIES[freqID - 1];
            }
        }

        /// <summary>
        /// Needs an exact float match: 66.7f finds ID 8, but 66.66f returns 0.
        /// </summary>
        public static byte FrequencyToFreqID(float freq)
        {
            for (int i = 0; i < FREQUENCIES.Length; ++i)
            {
                if (FREQUENCIES[i] == freq)
                {
                    return (byte)(i+1);
                }
            }

            // Not one of the magic frequencies, return the error value:
            return 0;
        }

        public static float ParseFrequency(string freqStr)
        {
            // Reads only the first space-separated token, so "50.00 Hz" yields 50. No tokens or an
            // unparsable token yields 0.
            string[] frequencyTokens = freqStr.SplitClean(" ");
            if (frequencyTokens.Length == 0)
            {
                return 0;
            }

            float? frequency = GeneaParser.ParseSingleOrNull(frequencyTokens[0]);
            return frequency ?? 0;
        }

        public static string FormatFrequency(float frequency)
        {
            // Written as !(frequency > 0) so that NaN, zero and negatives all give an empty
            // string. Otherwise invariant culture with F gives two decimals: 50 becomes "50.00
            // Hz".
            if (!(frequency > 0))
            {
                return "";
            }

            return String.Format(CultureInfo.InvariantCulture, "{0:F} Hz", frequency);
        }

        #endregion

        #region Private Data

        private static readonly float[] FREQUENCIES =
        {
            10.0f,
            20.0f,
            25.0f,
            30.0f,
            40.0f,
            50.0f,
            60.0f,
            66.7f,
            75.0f,
            85.7f,
            100.0f,
            1000.0f,
            500f
        };

        #endregion
    }
}
