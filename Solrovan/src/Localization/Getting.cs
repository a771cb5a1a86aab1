namespace Solrovan.Localization
{
    /// <summary>
    /// Picks the text of the current user interface language. Callers give the English text
    /// first and the Russian one second.
    /// </summary>
    public static class Getting
    {
        private const int Russian = 1049;

        /// <summary>
        /// The language as a Windows LCID, e.g. 1033 (English) or 1049 (Russian).
        /// </summary>
        public static int CurrentCultureName { get; set; } = 1033;

        public static string EO(string en, string ru)
        {
            return CurrentCultureName == Russian ? ru : en;
        }
    }
}
