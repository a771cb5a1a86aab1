using System;
using System.Diagnostics;

namespace PodCasts.Settings
{
    /// <summary>
    /// The plugin's log, written to the trace listeners.
    /// </summary>
    public static class PluginLog
    {
        public static void LogException(Exception exception)
        {
            LogError(exception.ToString());
        }

        public static void LogError(string message)
        {
            Trace.TraceError("PodCasts: " + message);
        }
    }
}
