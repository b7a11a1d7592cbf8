/*
 * Writes the library's log entries to standard error with an INFO: or ERROR: prefix; Console.Error
 * is read on each call, so a writer set with Console.SetError captures them.
 */
using System;

namespace ShareServer.ClientLibrary
{
    /// <summary>
    /// The library's log: each entry a line on the standard error stream.
    /// </summary>
    class XLoggerMethods
    {
        #region WriteInfo
        /// <summary>
        /// Log a message.
        /// </summary>
        /// <param name="message">Message.</param>
        public static void WriteInfo(string message)
        {
            Console.Error.WriteLine("INFO: " + message);
        }
        #endregion

        #region WriteError
        /// <summary>
        /// Log an exception.
        /// </summary>
        /// <param name="exception">Exception.</param>
        /// <param name="writeStackTrace">True to log its stack trace too, false for its type and message only.</param>
        public static void WriteError(Exception exception, bool writeStackTrace)
        {
            // With the stack trace, the entry is exception.ToString(), which runs over several
            // lines and includes inner exceptions; without it, the entry is one line of type name
            // and message.
            Console.Error.WriteLine("ERROR: " + (writeStackTrace ? exception.ToString() : exception.GetType().FullName + ": " + exception.Message));
        }
        #endregion
    }
}
