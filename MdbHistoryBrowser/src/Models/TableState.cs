namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// Summary description for TableState.
    /// </summary>
    public enum TableState
    {
        /// <summary>
        /// Starts at 1, so default(TableState), which is 0, matches no member.
        /// </summary>
        Ok = 1,
        ConnectionNotExists = 2,
        TableNotExists = 3,
        NeedUpdates = 4
    }
}
