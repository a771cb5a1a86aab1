using System;

namespace Solrovan.Sys
{
    /// <summary>
    /// Log levels. The other names are the spellings the modules use for the same three levels.
    /// </summary>
    public enum EVT_LOG_TYPE
    {
        ERROR,
        WARNING,
        INFO,

        ERR = ERROR,
        ELT_ERROR = ERROR,
        ETL_ERROR = ERROR,
        EVT_ERROR = ERROR,
        DBG_ERROR_EVENT = ERROR,
        EVL_DBG_LOG_ERROR = ERROR,
        WARN = WARNING,
        ELT_WARNING = WARNING,
        DBG_WARNING_EVENT = WARNING,
        DBG_INFO_EVENT = INFO
    }

    public static class DbgProfile
    {
        public const string MAIN = "MAIN";
    }

    /// <summary>
    /// The debug log: one line per message on the standard error stream.
    /// </summary>
    public static class DebugLog
    {
        private static readonly string[] Levels = { "ERROR", "WARNING", "INFO" };

        public static void DoDbgLog(string profile, string module, string message, EVT_LOG_TYPE type)
        {
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3}: {4}", DateTime.Now, Levels[(int)type], profile, module, message);
        }
    }
}
