using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MdbHistoryBrowser.ViewModels;
using Solrovan.Helpers;

namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// One change of an item: the PH_HISTORY rows that share a GroupID, as one line of the result
    /// list.
    /// </summary>
    public class PH_HISTORY_GROUP
    {
        private readonly PH_HISTORY _first;

        public PH_HISTORY_GROUP(PH_HISTORY first)
        {
            _first = first;
            PhItems = new Dictionary<string, PhHistoryItem>();
            Add(first);
        }

        public int PhID => _first.PH_ID;

        public DateTime ModifyDate => _first.ModifyDate;

        public string UserName => _first.UserName;

        public string HostName => _first.HostName;

        public PH_HISTORY_ACTION Action => (PH_HISTORY_ACTION)_first.OP_Code;

        /// <summary>
        /// The item's name: changed in this group, or read from the database for the detail window.
        /// </summary>
        public string Title
        {
            get
            {
                PhHistoryItem item;
                return PhItems.TryGetValue("Name", out item) || PhItems.TryGetValue("Ph_Title", out item) ? item.Value : null;
            }
        }

        public PhStateInDB StateInDB { get; set; }

        public bool TitleIsLoaded { get; set; }

        /// <summary>
        /// The changed properties by name and the changed attributes by their ATTRIB_VALS ID.
        /// </summary>
        public IDictionary<string, PhHistoryItem> PhItems { get; }

        public PhItemTreeNode RootNode { get; private set; }

        public bool IsLoadedRootNode => RootNode != null;

        public void Add(PH_HISTORY row)
        {
            if (row.AttrVal_ID.HasValue)
                PhItems[row.AttrVal_ID.Value.ToString(CultureInfo.InvariantCulture)] = new PhHistoryAttribute(row);
            else if (!string.IsNullOrEmpty(row.Name))
                PhItems[row.Name] = new PhHistoryField(row.Name, row.Value, PhHistoryType.Properties);
        }

        /// <summary>
        /// Builds the tree of the detail window: a node per kind of entry, with its entries below.
        /// </summary>
        public void LoadRootNode()
        {
            PhItemTreeNode root = new PhItemTreeNode();
            foreach (PhHistoryType phType in Enum.GetValues(typeof(PhHistoryType)))
            {
                PhHistoryItem[] items = PhItems.Values.Where(o => o.PhType == phType).ToArray();
                if (!items.Any())
                    continue;
                PhItemTreeNode typeNode = new PhItemTreeNode(new PhHistoryField(phType.GetDescription(), null));
                foreach (PhHistoryItem item in items)
                    typeNode.Children.Add(new PhItemTreeNode(item));
                root.Children.Add(typeNode);
            }
            RootNode = root;
        }
    }
}
