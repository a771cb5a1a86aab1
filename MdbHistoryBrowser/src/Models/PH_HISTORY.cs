using System;

namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// One row of the PH_HISTORY table: one change of an item (PH) or of one of its attributes.
    /// </summary>
    public class PH_HISTORY : IPH_HISTORY
    {
        public int ID { get; set; }

        public int PH_ID { get; set; }

        public byte OP_Code { get; set; }

        public DateTime ModifyDate { get; set; }

        public string HostName { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// The changed property of the item, e.g. Name or FileName.
        /// </summary>
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The first ID of the rows of one change; null until PhHistoryProvider groups the row.
        /// </summary>
        public int? GroupID { get; set; }

        /// <summary>
        /// The ATTRIB_VALS row of an attribute change, else null.
        /// </summary>
        public int? AttrVal_ID { get; set; }
    }
}
