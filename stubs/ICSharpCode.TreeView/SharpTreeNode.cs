// Stand-in for ICSharpCode.TreeView's SharpTreeNode: a node with a parent, children and an
// expanded flag. As in the fork the parts were written for, a node is a data contract in the
// namespace http://ICSharpCode.TreeView and its children are saved with it.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace ICSharpCode.TreeView
{
    [DataContract(Namespace = "http://ICSharpCode.TreeView", IsReference = true)]
    public class SharpTreeNode : INotifyPropertyChanged
    {
        private SharpTreeNodeCollection _children;
        private bool _isExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        public SharpTreeNode Parent { get; internal set; }

        /// <summary>
        /// Created on first use, so a node read back by the serializer, which runs no constructor,
        /// has children too.
        /// </summary>
        public SharpTreeNodeCollection Children
        {
            get { return _children ?? (_children = new SharpTreeNodeCollection(this)); }
        }

        [DataMember(Name = "Children")]
        private SharpTreeNode[] SavedChildren
        {
            get { return Children.ToArray(); }
            set
            {
                foreach (SharpTreeNode child in value)
                    Children.Add(child);
            }
        }

        [DataMember]
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value)
                    return;
                _isExpanded = value;
                RaisePropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// Depth below the root, which is 0.
        /// </summary>
        public int Level
        {
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }

        public void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// The children of one node: adding a node makes the owner its parent, removing it clears that.
    /// </summary>
    public class SharpTreeNodeCollection : ObservableCollection<SharpTreeNode>
    {
        private readonly SharpTreeNode _owner;

        public SharpTreeNodeCollection(SharpTreeNode owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, SharpTreeNode item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, SharpTreeNode item)
        {
            this[index].Parent = null;
            item.Parent = _owner;
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (SharpTreeNode item in this)
                item.Parent = null;
            base.ClearItems();
        }
    }
}
