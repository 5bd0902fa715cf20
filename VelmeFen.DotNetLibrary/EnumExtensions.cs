using System;

namespace VelmeFen.DotNetLibrary
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The enum member of this value; throws when the enum has no such member.
        /// </summary>
        public static T CastEnum<T>(this byte value) where T : struct, Enum
        {
            object member = Enum.ToObject(typeof(T), value);
            if (!Enum.IsDefined(typeof(T), member))
                throw new InvalidCastException("Value " + value + " is not a " + typeof(T).Name);
            return (T)member;
        }

        /// <summary>
        /// The enum member of this value, or defaultValue when the enum has no such member.
        /// </summary>
        public static T CastEnum<T>(this byte value, T defaultValue) where T : struct, Enum
        {
            object member = Enum.ToObject(typeof(T), value);
            return Enum.IsDefined(typeof(T), member) ? (T)member : defaultValue;
        }
    }
}
