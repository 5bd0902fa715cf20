using System;
using System.Collections.Generic;
using System.Text;

namespace VelmeFen.DotNetLibrary
{
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// A copy of length bytes from start.
        /// </summary>
        public static byte[] Slice(this byte[] data, int start, int length)
        {
            byte[] slice = new byte[length];
            Array.Copy(data, start, slice, 0, length);
            return slice;
        }

        /// <summary>
        /// Two upper-case hex digits a byte, with separator between bytes.
        /// </summary>
        public static string ToHexString(this byte[] data, string separator)
        {
            var sb = new StringBuilder(data.Length * (2 + separator.Length));
            for (int i = 0; i < data.Length; i++)
            {
                if (i > 0)
                    sb.Append(separator);
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static string ToASCIIString(this byte[] data)
        {
            return Encoding.ASCII.GetString(data);
        }

        /// <summary>
        /// Copies count bytes of src, from srcIndex, into dest at destIndex.
        /// </summary>
        public static void Append(this byte[] dest, List<byte> src, int destIndex, int srcIndex, int count)
        {
            src.CopyTo(srcIndex, dest, destIndex, count);
        }
    }
}
