using System;
using System.Runtime.Serialization;
using Solrovan.Practices.Prism.Extender.View;
using MdbHistoryBrowser.Models;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// A property of the item by its name and value: a name chosen from those in PH_HISTORY and a
    /// text condition on the value, each in a child node of its own.
    /// </summary>
    [DataContract(Name = "NameValueFilter", Namespace = "http://solrovan.ru")]
    internal class NameValueFilter : FilterBase<PH_HISTORY>
    {
        public NameValueFilter(IView view, PhHistoryProvider provider, Enum mark)
            : base(null, true, mark)
        {
            ComboBoxFilter<PH_HISTORY, string> nameFilter = new ComboBoxFilter<PH_HISTORY, string>("Name", null, provider.Names ?? new string[0]) { CanDelete = false };
            NameNode = new FilterTreeNode(view, provider, nameFilter, Resources.Name, false);
            ValueNode = new FilterTreeNode(view, provider, new TextFilterBase<PH_HISTORY>("Value", false, null), Resources.Value, false);
        }

        [DataMember]
        public FilterTreeNode NameNode { get; private set; }

        [DataMember]
        public FilterTreeNode ValueNode { get; private set; }

        /// <summary>
        /// Both conditions on one row, or the one that is set.
        /// </summary>
        public override PhHistoryFilter GetFilter(string id)
        {
            PhHistoryFilter name = NameNode.FilterAction.GetFilter(id + "0");
            PhHistoryFilter value = ValueNode.FilterAction.GetFilter(id + "1");
            if (name == null || value == null)
                return name ?? value;
            return name.CombineFilter(value, CombinerFilterEnum.And);
        }
    }
}
