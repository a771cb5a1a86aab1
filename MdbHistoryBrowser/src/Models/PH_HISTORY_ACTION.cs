/*
 * Byte-backed codes for history operations, each labelled with a localized description from
 * Resources. The byte base keeps every value in the range 0 to 255.
 */
using Solrovan.Helpers;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// Summary description for PH_HISTORY_ACTION.
    /// </summary>
    public enum PH_HISTORY_ACTION : byte
    {
        [LocalizedDescription("ph_updated", typeof(Resources))]
        ph_updated = 0,
        [LocalizedDescription("ph_destroyed", typeof(Resources))]
        ph_destroyed = 0x01,
        [LocalizedDescription("ph_inserted", typeof(Resources))]
        ph_inserted = 0x02,
        [LocalizedDescription("attr_deleted", typeof(Resources))]
        attr_deleted = 0x03,
        [LocalizedDescription("attr_inserted", typeof(Resources))]
        attr_inserted = 0x04,
        /// <summary>
        /// The codes are not contiguous: the last two sit just below the byte maximum, apart from
        /// the run 0 through 4, so range checks must not assume consecutive values.
        /// </summary>
        [LocalizedDescription("attrs_changed", typeof(Resources))]
        attrs_changed = 0xFD,
        [LocalizedDescription("ph_deleted", typeof(Resources))]
        ph_deleted = 0xFE,
    }
}
