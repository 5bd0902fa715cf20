/*
 * Exception for file errors, built from a message alone or a message plus its cause.
 */
namespace VelmeFen.GeneaLibrary
{
    using System;

    public class GeneaFileException : Exception
    {
        public GeneaFileException(string message)
            : base(message)
        {
        }

        public GeneaFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
