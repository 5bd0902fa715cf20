/*
 * Colour choices passed to ILogger writes; Default is zero, so an unset value means the default
 * colour.
 */
namespace VelmeFen.DotNetLibrary
{
    public enum LoggerColour
    {
        Default = 0,
        Red = 1,
        DarkRed = 2,
        Green = 3,
        DarkGreen = 4,
        Blue = 5,
        DarkBlue = 6,
        Yellow = 7,
        Brown = 8,
        Purple = 9,
        DarkPurple = 10,
        DarkCyan = 11,
        Grey = 12,
        DarkGrey = 13
    }
}
