/*
 * Result of a PH existence check: Unknown (the zero default) until checked, then Deleted or
 * Exists.
 */
namespace MdbHistoryBrowser.Models
{
    public enum PhStateInDB
    {
        Unknown,
        Deleted,
        Exists
    }
}
