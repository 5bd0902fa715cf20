/*
 * Extension helpers that walk an exception's InnerException chain, either to its last link or
 * joining the message of every link.
 */
using System;

namespace VelmeFen.DotNetLibrary
{
    public static class ExceptionExtensions
    {
        public static Exception InnermostException(this Exception ex)
        {
            // Follows the chain until an exception has no inner one; an exception with no inner
            // exception returns itself.
            while (ex.InnerException != null)
                ex = ex.InnerException;
            return ex;
        }

        public static string InnermostMessage(this Exception ex)
        {
            return ex.InnermostException().Message;
        }

        /// <summary>
        /// The messages of the exception and each inner exception, outermost first.
        /// </summary>
        public static string DetailedMessage(this Exception ex)
        {
            string msg = ex.Message;
            // Example: outer "A" wrapping "B" gives "A - B".
            for (ex = ex.InnerException; ex != null; ex = ex.InnerException)
                msg += " - " + ex.Message;
            return msg;
        }
    }
}
