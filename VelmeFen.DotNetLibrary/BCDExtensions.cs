namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// Binary-coded decimal: the tens digit in the high nibble, the units in the low nibble.
    /// </summary>
    public static class BCDExtensions
    {
        public static byte ToBCDByte(this int value)
        {
            return (byte)(((value / 10) % 10) << 4 | (value % 10));
        }

        public static byte ToBCDByte(this uint value)
        {
            return ((int)(value % 100)).ToBCDByte();
        }

        public static byte ToBCDByte(this ushort value)
        {
            return ((int)value).ToBCDByte();
        }

        public static int ToIntFromBCD(this byte value)
        {
            return (value >> 4) * 10 + (value & 0x0f);
        }
    }
}
