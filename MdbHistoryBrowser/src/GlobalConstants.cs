namespace MdbHistoryBrowser
{
    internal static class GlobalConstants
    {
        /// <summary>
        /// The name the program logs under.
        /// </summary>
        public const string AppName = "MdbHistoryBrowser";
    }
}
