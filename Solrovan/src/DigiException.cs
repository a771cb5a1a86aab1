using System;
using System.Diagnostics;
using Solrovan.Sys;

namespace Solrovan
{
    public class DigiException : Exception
    {
        public DigiException(string message) : base(message)
        {
        }

        /// <summary>
        /// Logs the message with the exception, if any, and stops a debug build.
        /// </summary>
        public static void AssertAndLog(string message, Exception ex)
        {
            DebugLog.DoDbgLog(DbgProfile.MAIN, "Assert", ex == null ? message : message + ": " + ex, EVT_LOG_TYPE.ERROR);
            Debug.Fail(message);
        }
    }

    /// <summary>
    /// The kinds of item a player plays; the numbers are the player's ELEM_TYPE values.
    /// </summary>
    public enum MediaType
    {
        Undefined = 0,
        Commercials = 1,
        Jingles = 2,
        Music = 3,
        Program = 4,
        News = 5
    }
}
