using System;
using System.Runtime.Serialization;
using ICSharpCode.TreeView;

namespace Solrovan.Practices.Prism.Extender.ICSharpCodeTreeView
{
    /// <summary>
    /// The state of a node in an edited tree.
    /// </summary>
    public enum NodeState
    {
        /// <summary>Holds nothing yet: a new or emptied tree.</summary>
        NotLoaded,
        /// <summary>In the tree and not just added or removed.</summary>
        NoChange,
        Added,
        Removed
    }

    public class NodeStateEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A tree node that knows its state; the state is not saved, so a node read back is NotLoaded.
    /// </summary>
    [DataContract(Namespace = "http://solrovan.ru", IsReference = true)]
    public abstract class SharpTreeNodeWithState : SharpTreeNode
    {
        private NodeState _state;

        public event EventHandler<NodeStateEventArgs> StateChanged;

        public NodeState State
        {
            get { return _state; }
            set
            {
                if (_state == value)
                    return;
                _state = value;
                RaisePropertyChanged(nameof(State));
                StateChanged?.Invoke(this, new NodeStateEventArgs());
            }
        }

        /// <summary>
        /// After a change at this node: this node and every node above it that is still NotLoaded
        /// becomes NoChange.
        /// </summary>
        public void UpdateParentState()
        {
            for (SharpTreeNodeWithState node = this; node != null; node = node.Parent as SharpTreeNodeWithState)
            {
                if (node.State == NodeState.NotLoaded)
                    node.State = NodeState.NoChange;
            }
        }

        /// <summary>
        /// Every node below this one becomes NoChange.
        /// </summary>
        public void SetChildStateNotChanged()
        {
            foreach (SharpTreeNode child in Children)
            {
                SharpTreeNodeWithState node = child as SharpTreeNodeWithState;
                if (node == null)
                    continue;
                node.State = NodeState.NoChange;
                node.SetChildStateNotChanged();
            }
        }
    }
}
