/*
 * Base row control for one condition item placed in a TableLayoutPanel column: its buttons move
 * the item up or down or remove it, and its box picks the logic operator linking it to the next
 * item. Each action changes both the owning group's Nodes list and the panel, so a row's panel
 * position and child index are kept equal to the item's index in the group. UpdateEnabled derives
 * the first and last state from that index, and the IsEnd setter adds or drops the None operator,
 * which the selection handler writes back into the item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solrovan.Serialization;

namespace Solrovan.Conditions
{
    public partial class ViewElement : UserControl
    {
        /// <summary>
        /// While null, the row counts as last and moving or removing it does nothing.
        /// </summary>
        protected ConditionItem condition_item = null;

        protected SerDictionary<string, Solrovan.Base.VariableDescription> varTypesTable = null;

        protected bool _isend = false;
        protected bool _isbegin = false;

        /// <summary>
        /// Lists every ELogicOperarions value; UpdateEnabled then finds no item, so IsEnd turns
        /// true and None is selected.
        /// </summary>
        public ViewElement()
        {
            InitializeComponent();

            foreach (ELogicOperarions tt in (ELogicOperarions[])Enum.GetValues(typeof(ELogicOperarions)))
            { 
                cmbLogicNext.Items.Add(tt);
            }

            UpdateEnabled();
        }

        public ViewElement(SerDictionary<string, Solrovan.Base.VariableDescription> var_table)
            : this()
        { 
            varTypesTable = var_table;
        }
        #region Methods
        /// <summary>
        /// Needs calling again whenever the item's place in its group changes. The order matters:
        /// moving a last row up makes IsEnd false, which drops None and clears the selection, and
        /// the default then picks And and enables the box. A last row keeps None and a disabled
        /// box.
        /// </summary>
        public void UpdateEnabled()
        {
            if (condition_item == null)
            {
                IsEnd = true;
                return;
            }
            IsBegin = (condition_item.Parent == null) || (condition_item.Parent.Nodes.IndexOf(condition_item) == 0);
            IsEnd = (condition_item.Parent == null) || (condition_item.Parent.Nodes.IndexOf(condition_item) == (condition_item.Parent.Nodes.Count - 1));
            if ((cmbLogicNext.SelectedIndex == -1)&&(cmbLogicNext.Items.Count > 0))
            {
                cmbLogicNext.SelectedItem = ELogicOperarions.And;
            }

            cmbLogicNext.Enabled = !(((ELogicOperarions)cmbLogicNext.SelectedItem) == ELogicOperarions.None);
            btnUp.Enabled = !IsBegin;
            btnDown.Enabled = !IsEnd;
        }

        #endregion

        #region Properties
        public bool IsBegin
        {
            get { return _isbegin; }
            set
            {
                if (_isbegin == value) return;
                _isbegin = value;
            }
        }
        /// <summary>
        /// Acts only on a change. Going true adds None if it was removed and selects it; going
        /// false removes None, leaving no selection when None was the selected one.
        /// </summary>
        public bool IsEnd
        {
            get { return _isend; }
            set
            {
                if (_isend == value) return;
                _isend = value;
                if (_isend)
                {
                    if (!cmbLogicNext.Items.Contains(ELogicOperarions.None))
                        cmbLogicNext.Items.Add(ELogicOperarions.None);
                    cmbLogicNext.SelectedItem = ELogicOperarions.None;
                }
                else
                {
                    if (cmbLogicNext.Items.Contains(ELogicOperarions.None))
                        cmbLogicNext.Items.Remove(ELogicOperarions.None);
                }
            }
        }

        public virtual SerDictionary<string, Solrovan.Base.VariableDescription> VarTypesTable               
        {
            get { return varTypesTable; }
            set
            {
                if (varTypesTable == value) return;
                varTypesTable = value;
            }
        }
        #endregion

        #region Events
        private void ReverseItems(bool up)
        { 
            // Only a plain TableLayoutPanel parent is handled, and the item must sit in a group.
            if(Parent.GetType() != typeof(TableLayoutPanel)) return;

            if(condition_item == null)return;
            if (condition_item.Parent == null) return;

            TableLayoutPanel tlpanel = (TableLayoutPanel)Parent;

            ConditionGroup group = condition_item.Parent;

            int index = group.Nodes.IndexOf(condition_item);
            int neighborIndex;

            if (up)
            {
                // Reversing the two-entry range swaps the item with its neighbour; the buttons are
                // disabled at the ends, so the range stays inside the list. Example: index 2
                // moving up reverses entries 1 and 2, and the neighbour is row 1.
                group.Nodes.Reverse(index-1, 2);
                neighborIndex = index - 1;
            }
            else
            {
                group.Nodes.Reverse(index, 2);
                neighborIndex = index + 1;
            }

            // The neighbour is found by panel row, which relies on the rows matching the group's
            // order.
            ViewElement neighborItem = (ViewElement)tlpanel.GetControlFromPosition(0, neighborIndex);
            // The operators stay with the positions, so each row takes the other's.
            ELogicOperarions operation = condition_item.NextOperation, neighborOperation = neighborItem.condition_item.NextOperation;
            tlpanel.SetCellPosition(neighborItem, new TableLayoutPanelCellPosition(0, index));
            tlpanel.SetCellPosition(this, new TableLayoutPanelCellPosition(0, neighborIndex));
            // Keeps the panel's child order equal to the row order, which OnRemove relies on when
            // it updates the last child.
            tlpanel.Controls.SetChildIndex(this, neighborIndex);

            // The operators were read before this because UpdateEnabled can select None or And,
            // and the selection handler writes that into the item. Example: A (Or) at row 0 and
            // last row B (None); moving B up makes A last with None, and B takes Or.
            neighborItem.UpdateEnabled();
            this.UpdateEnabled();
            if (!IsEnd) cmbLogicNext.SelectedItem = neighborOperation;
            if (!neighborItem.IsEnd) neighborItem.cmbLogicNext.SelectedItem = operation;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            ReverseItems(true);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            ReverseItems(false);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Same guards as moving; a group row asks for confirmation first.
            if (Parent.GetType() != typeof(TableLayoutPanel)) return;

            if (condition_item == null) return;
            if (condition_item.Parent == null) return;

            if ((condition_item is ConditionGroup) &&
                (MessageBox.Show("Confirm the deletion of selected group?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                return;

            OnRemove();
        }

        /// <summary>
        /// Virtual so derived rows can extend removal. Nothing in the panel changes if the group
        /// does not hold the item; afterwards only the last remaining row is refreshed, so it
        /// becomes the end and shows None.
        /// </summary>
        protected virtual void OnRemove()
        { 
            TableLayoutPanel tlpanel = (TableLayoutPanel)Parent;

            ConditionGroup group = condition_item.Parent;

            int index = group.Nodes.IndexOf(condition_item);

            if (!group.Nodes.Remove(condition_item)) return;

            tlpanel.Controls.Remove(this);
            if (tlpanel.Controls.Count > 0)
            {
                ((ViewElement)tlpanel.Controls[tlpanel.Controls.Count - 1]).UpdateEnabled();
            }
        }

        private void cmbLogicNext_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono clears the selection with this event when the selected None is removed.
            if (condition_item == null || cmbLogicNext.SelectedItem == null) return;
            // Keeps the item's NextOperation in step with the box, including the None chosen by
            // IsEnd.
            condition_item.NextOperation = (ELogicOperarions)cmbLogicNext.SelectedItem;
        }
        #endregion

    }
}
