using System;
using System.Runtime.Serialization;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// A group: the tree joins the conditions of the node's children with And or Or.
    /// </summary>
    [DataContract(Name = "CombinerFilterOf{0}", Namespace = "http://solrovan.ru")]
    public class CombinerFilter<T> : FilterBase<T, CombinerFilterEnum>
    {
        public CombinerFilter()
            : this(CombinerFilterEnum.And, true)
        {
        }

        public CombinerFilter(CombinerFilterEnum combiner, bool canDelete, Enum mark = null)
            : base(null, canDelete, mark, combiner)
        {
        }

        /// <summary>
        /// A group has no condition of its own.
        /// </summary>
        public override PhHistoryFilter GetFilter(string id)
        {
            return null;
        }
    }
}
