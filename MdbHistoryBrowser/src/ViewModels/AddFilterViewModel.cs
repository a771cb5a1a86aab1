/*
 * Backs a dialog where the user picks a field for a new filter. The field menu that a
 * FilterTreeNode supplies is copied into a tree of MenuItemTreeNode objects for display. That tree
 * is built on the first read of RootMenuItemTreeNode and reused afterwards. Changing
 * SelectedTreeNode re-evaluates OkCommand, which stays disabled until a node is selected and then
 * closes the window, passing true.
 */
using Solrovan.Practices.Prism.Extender.View;
using Solrovan.Practices.Prism.Extender.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System;


namespace MdbHistoryBrowser.ViewModels
{
    internal class AddFilterViewModel : DialogValidatableViewModel
    {
        /// <summary>
        /// Source of the field menu; the constructor rejects null, so later reads use it without a
        /// check.
        /// </summary>
        private readonly FilterTreeNode _treeNode = null;
        private MenuItemTreeNode _rootMenuItemTreeNode = null;
        private MenuItemTreeNode _selectedTreeNode = null;

        public AddFilterViewModel(IDialogWindow view, FilterTreeNode treeNode) : base(view)
        {
            if ((_treeNode = treeNode) == null)
                throw new ArgumentNullException();
        }

        public MenuItemTreeNode RootMenuItemTreeNode
        {
            get
            {
                // Built once and cached, so later reads return the same node objects and a
                // selection made among them stays valid.
                if (_rootMenuItemTreeNode == null)
                {
                    MenuItemSelf<Type> fieldNode = _treeNode.GetRootFieldNodeExtended(false);
                    _rootMenuItemTreeNode = RecursiveCreateMenuTreeNode(fieldNode);
                }
                return _rootMenuItemTreeNode;
            }
        }

        private MenuItemTreeNode RecursiveCreateMenuTreeNode(MenuItemSelf<Type> menuItem)
        {
            if (menuItem == null)
                throw new ArgumentNullException();

            MenuItemTreeNode curNode = new MenuItemTreeNode(menuItem);
            // Null entries in Childrens are separators added by MenuItemSelf.AddSeparator; they
            // get no tree node, so separators vanish from this tree.
            foreach (MenuItemSelf<Type> child in menuItem.Childrens)
            {
                if (child == null)
                    continue;

                MenuItemTreeNode childNode = RecursiveCreateMenuTreeNode(child);
                curNode.Children.Add(childNode);
            }
            return curNode;
        }

        public MenuItemTreeNode SelectedTreeNode
        {
            get
            {
                return _selectedTreeNode;
            }
            set
            {
                // Only a real change re-queries OkCommand, whose enabled state depends on this
                // value being non-null.
                if(_selectedTreeNode != value)
                {
                    _selectedTreeNode = value;
                    OkCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public override DelegateCommand OkCommand
        {
            get
            {
                if(_okCommand == null)
                {
                    // Created on first read and cached in the field, so the view and the setter
                    // above always work with the same command object.
                    _okCommand = new DelegateCommand(() =>
                    {
                        this.CloseWindow(true);
                    },()=> { return _selectedTreeNode != null; });
                }
                return _okCommand;
            }
        }
    }
}
