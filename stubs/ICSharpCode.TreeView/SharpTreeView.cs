// Stand-in for ICSharpCode.TreeView's SharpTreeView: a ListView of the root and every node below
// an expanded node, each indented by its depth. Root and ShowRoot are the members the parts set.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ICSharpCode.TreeView
{
    /// <summary>
    /// Indents by setting each container's Padding to 16 per level, one level less when the root is
    /// hidden; the library's item template draws the indentation and an expander instead, and this
    /// stub has no expander, so a node opens only when its IsExpanded is set.
    /// </summary>
    public class SharpTreeView : ListView
    {
        public static readonly DependencyProperty RootProperty = DependencyProperty.Register(
            nameof(Root), typeof(SharpTreeNode), typeof(SharpTreeView),
            new PropertyMetadata(null, (d, e) => ((SharpTreeView)d).Reload()));

        public static readonly DependencyProperty ShowRootProperty = DependencyProperty.Register(
            nameof(ShowRoot), typeof(bool), typeof(SharpTreeView),
            new PropertyMetadata(true, (d, e) => ((SharpTreeView)d).Reload()));

        private readonly ObservableCollection<SharpTreeNode> _shown = new ObservableCollection<SharpTreeNode>();
        private readonly List<SharpTreeNode> _watched = new List<SharpTreeNode>();

        public SharpTreeView()
        {
            ItemsSource = _shown;
        }

        public SharpTreeNode Root
        {
            get { return (SharpTreeNode)GetValue(RootProperty); }
            set { SetValue(RootProperty, value); }
        }

        public bool ShowRoot
        {
            get { return (bool)GetValue(ShowRootProperty); }
            set { SetValue(ShowRootProperty, value); }
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            int level = ((SharpTreeNode)item).Level - (ShowRoot ? 0 : 1);
            ((Control)element).Padding = new Thickness(16 * level, 0, 0, 0);
        }

        /// <summary>
        /// Lists the nodes again after any change below the root, keeping the selection.
        /// </summary>
        private void Reload()
        {
            // The whole list is rebuilt on every change, unlike the library's view, which updates
            // its flattened list in place.
            object selected = SelectedItem;
            foreach (SharpTreeNode node in _watched)
            {
                node.Children.CollectionChanged -= NodeChildrenChanged;
                node.PropertyChanged -= NodePropertyChanged;
            }
            _watched.Clear();
            _shown.Clear();
            if (Root != null)
                Add(Root, ShowRoot);
            SelectedItem = selected;
        }

        private void Add(SharpTreeNode node, bool show)
        {
            if (show)
                _shown.Add(node);
            node.Children.CollectionChanged += NodeChildrenChanged;
            node.PropertyChanged += NodePropertyChanged;
            _watched.Add(node);
            if (node.IsExpanded || !show)
            {
                foreach (SharpTreeNode child in node.Children)
                    Add(child, true);
            }
        }

        private void NodeChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Reload();
        }

        private void NodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SharpTreeNode.IsExpanded))
                Reload();
        }
    }
}
