/*
 * Wraps one field menu item as a tree view node, expanded when created; the item is required and
 * fixed for the node's lifetime.
 */
using ICSharpCode.TreeView;
using System;

namespace MdbHistoryBrowser.ViewModels
{
    internal class MenuItemTreeNode : SharpTreeNode
    {
        private MenuItemSelf<Type> _menuItem = null;
        public MenuItemTreeNode(MenuItemSelf<Type> menuItem)
        {
            if ((_menuItem = menuItem) == null)
                throw new ArgumentNullException();

            IsExpanded = true;
        }
        public MenuItemSelf<Type> MenuItem { get { return _menuItem; } }
    }
}
