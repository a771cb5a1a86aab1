/*
 * Tree view node that holds one history item, possibly null, set only at construction and expanded
 * when created.
 */
using ICSharpCode.TreeView;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.ViewModels
{
    public class PhItemTreeNode : SharpTreeNode
    {
        public PhItemTreeNode(PhHistoryItem node = null)
        {
            Current = node;
            IsExpanded = true;
        }

        public PhHistoryItem Current { get; private set; }
    }
}
