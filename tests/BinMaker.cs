/*
 * Builds synthetic recordings for the tests. Write lays out the text header and then one block per
 * page, and each block carries a hex line of 300 six-byte points that Point packs from the X, Y
 * and Z formulas. TempFile gives every output its own name in the temp folder, so tests never
 * share files. The optional arguments change a file for error tests: an extra line inside every
 * page, or a gap in the sequence numbers.
 */
using System;
using System.IO;
using System.Text;

namespace JalsaVio.Tests
{
    /// <summary>
    /// Writes a small .bin recording: the header sections in the order the library reads them,
    /// then pages of 300 points whose axes follow a formula of the page and point number.
    /// </summary>
    static class BinMaker
    {
        public static string TempFile(string ext)
        {
            // The GUID in "N" form is 32 hex digits with no hyphens, so each call yields a new
            // name.
            return Path.Combine(Path.GetTempPath(), "jv-" + Guid.NewGuid().ToString("N") + ext);
        }

        /// <summary>
        /// For non-negative page and point numbers, X stays within -200 to 199, Y within -64 to -1,
        /// and Z drops by 10 per page. For example, page 1, point 2 gives X = (37 + 10) % 400 - 200
        /// = -153.
        /// </summary>
        public static short X(int page, int i) { return (short)((page * 37 + i * 5) % 400 - 200); }
        public static short Y(int page, int i) { return (short)(-1 - (i % 64)); }
        public static short Z(int page, int i) { return (short)(-(page + 1) * 10); }

        /// <summary>
        /// Packs three 12-bit two's complement axes, a 10-bit light value and the button into six
        /// bytes, high bits first. x fills byte 0 and the top nibble of byte 1, and y fills the
        /// rest of byte 1 and byte 2. z fills byte 3 and the top nibble of byte 4, light fills the
        /// rest of byte 4 and the top six bits of byte 5, and the button sets bit 1 of byte 5. With
        /// x = -153 and y = -3, bytes 0 to 2 come out as F6, 7F, FD.
        /// </summary>
        public static byte[] Point(short x, short y, short z, int light, bool button)
        {
            return new byte[] {
                (byte)(x >> 4), (byte)(((x & 0xf) << 4) | ((y >> 8) & 0xf)), (byte)y,
                (byte)(z >> 4), (byte)(((z & 0xf) << 4) | ((light >> 6) & 0xf)), (byte)(((light & 0x3f) << 2) | (button ? 2 : 0)) };
        }

        /// <summary>
        /// missingPage is a page index, and extraPageLine, when given, goes into every page between
        /// the header fields and the hex line.
        /// </summary>
        public static string Write(int pages, string serial = "012345", string extraPageLine = null, int missingPage = -1)
        {
            string path = TempFile(".bin");
            var sb = new StringBuilder();
            // Every line ends in CR LF.
            Action<string> line = s => sb.Append(s + "\r\n");
            line("Device Identity");
            line("Device Unique Serial Code:" + serial);
            line("Device Type:GENEAction");
            line("Device Model:1.1");
            line("Device Firmware Version:Ver06.17");
            line("Calibration Date:2024-01-02 03:04:05:000");
            line(""); line("Device Capabilities");
            line("Accelerometer Range:-8 to 8"); line("Accelerometer Resolution:0.0039"); line("Accelerometer Units:g");
            line("Light Meter Range:0 to 5000"); line("Light Meter Resolution:5"); line("Light Meter Units:lux");
            line("Temperature Sensor Range:-40 to 70"); line("Temperature Sensor Resolution:0.25"); line("Temperature Sensor Units:deg. C");
            line(""); line("Configuration Info");
            line("Measurement Frequency:100 Hz"); line("Measurement Period:24 Hours");
            line("Start Time:2024-02-03 10:00:00:000"); line("Time Zone:GMT +01:00");
            line(""); line("Trial Info");
            line("Study Centre:Centre"); line("Study Code:Code"); line("Investigator ID:Inv"); line("Exercise Type:Walk");
            line("Config Operator ID:Op"); line("Config Time:2024-02-03 09:00:00:000"); line("Config Notes:notes");
            line("Extract Operator ID:Ex"); line("Extract Time:2024-02-04 09:00:00:000"); line("Extract Notes:extract");
            line(""); line("Subject Info");
            line("Device Location Code:LeftWrist"); line("Subject Code:S1"); line("Date of Birth:1980-05-06");
            line("Sex:Female"); line("Height:170"); line("Weight:65.5"); line("Handedness Code:Right");
            line("Subject Notes:" + "subject".PadRight(100));
            line(""); line("Calibration Data");
            line("x gain:25548"); line("x offset:-1280"); line("y gain:25600"); line("y offset:640");
            line("z gain:25700"); line("z offset:320"); line("Volts:300"); line("Lux:800");
            line(""); line("Memory Status");
            // This count is written before the pages and must agree with the number of page blocks
            // that follow.
            line("Number of Pages:" + pages);
            for (int p = 0; p < pages; p++)
            {
                line(""); line("Recorded Data");
                line("Device Unique Serial Code:" + serial);
                // From missingPage on, each page's number is one higher than its index, so with
                // missingPage 2 the pages are numbered 0, 1, 3, 4 and so on.
                line("Sequence Number:" + (missingPage >= 0 && p >= missingPage ? p + 1 : p));
                // Page times step by three seconds, the span of 300 points at the 100 Hz written
                // above.
                line("Page Time:" + new DateTime(2024, 2, 3, 10, 0, 0).AddSeconds(p * 3).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                line("Unassigned:");
                line("Temperature:" + (20 + p % 10) + ".5");
                line("Battery voltage:4.0");
                line("Device Status:Recording");
                line("Measurement Frequency:100.0");
                if (extraPageLine != null) line(extraPageLine);
                var hex = new StringBuilder();
                // Each page line holds 300 × 6 = 1800 bytes as 3600 hex digits. The light value
                // wraps at 1024, and the button is down on points 0, 50, 100, 150, 200 and 250.
                for (int i = 0; i < 300; i++)
                    foreach (byte b in Point(X(p, i), Y(p, i), Z(p, i), (p * 7 + i) % 1024, i % 50 == 0))
                        hex.Append(b.ToString("X2"));
                line(hex.ToString());
            }
            // Encoding.ASCII writes one byte per character and no byte order mark.
            File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
            return path;
        }
    }
}
