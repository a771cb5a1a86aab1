using System;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// <see cref="PH_HISTORY"/> description.
    /// </summary>
    internal interface IPH_HISTORY
    {
        #region Interface Propertites

        /// <summary>
        /// Interface Propertites comment.
        /// </summary>
        [Helpers.DescriptionExtended("PH_ID", typeof(Resources), 0)]
        int PH_ID { get;}

        /// <summary>
        /// Interface Propertites comment.
        /// </summary>
        [Helpers.DescriptionExtended("OP_Code", typeof(Resources), 1)]
        Byte OP_Code { get;}

        /// <summary>
        /// Interface Propertites comment.
        /// </summary>
        [Helpers.DescriptionExtended("ModifyDate", typeof(Resources), 2)]
        DateTime ModifyDate { get;}

        /// <summary>
        /// Interface Propertites comment.
        /// </summary>
        [Helpers.DescriptionExtended("HostName", typeof(Resources), 3)]
        string HostName { get;}
      
        /// <summary>
        /// Interface Propertites comment.
        /// </summary>
        [Helpers.DescriptionExtended("UserName", typeof(Resources), 4)]
        string UserName { get;}
        #endregion
    }
}
