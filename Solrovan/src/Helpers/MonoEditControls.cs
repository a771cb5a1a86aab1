using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solrovan.Helpers
{
    /// <summary>
    /// A DataGridView whose new row, bound to a list, adds its item when the user starts to edit
    /// it, as .NET's grid does. Mono's grid adds the item as soon as the new row is entered and
    /// takes the new row out from under its current cell: it commits blank rows, writes the edit
    /// into another row or throws, and shows the rows of items added later after the new row.
    /// </summary>
    public class NewRowDataGridView : DataGridView
    {
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (!OnMono || DataSource == null)
            {
                base.OnUserAddedRow(e);
                return;
            }
            // The list has no item at the new row's index, so Mono's grid moved the current cell
            // back to the last item: the new row stays current until the user edits it.
            if (CurrentCell.RowIndex != e.Row.Index)
                CurrentCell = e.Row.Cells[CurrentCell.ColumnIndex];
        }

        public override bool BeginEdit(bool selectAll)
        {
            if (OnMono && DataSource != null && CurrentCell != null && CurrentCell.RowIndex == NewRowIndex)
            {
                int column = CurrentCell.ColumnIndex;
                CurrencyManager manager = (CurrencyManager)BindingContext[DataSource, DataMember];
                CurrentCell = null;
                manager.AddNew();
                manager.EndCurrentEdit();
                // The rows are made again in the list's order, the new row last: Mono's grid adds
                // the item's row after the new row, and a DataView reports its committed row as
                // added once more.
                manager.Refresh();
                CurrentCell = this[column, manager.Count - 1];
            }
            return base.BeginEdit(selectAll);
        }

        /// <summary>
        /// Asks UserDeletingRow for each selected row before Delete removes them, as .NET's grid
        /// does; Mono's removes them without asking. A row whose deletion is cancelled stays.
        /// SelectionChanged is raised again once the rows are gone: Mono's last one comes while
        /// the removed rows are still counted, with the new row current.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (!OnMono || e.KeyCode != Keys.Delete || !AllowUserToDeleteRows || IsCurrentCellInEditMode)
                return base.ProcessDataGridViewKey(e);
            foreach (DataGridViewRow row in SelectedRows)
            {
                if (row.IsNewRow)
                    continue;
                DataGridViewRowCancelEventArgs deleting = new DataGridViewRowCancelEventArgs(row);
                OnUserDeletingRow(deleting);
                if (deleting.Cancel)
                    row.Selected = false;
            }
            bool processed = base.ProcessDataGridViewKey(e);
            OnSelectionChanged(EventArgs.Empty);
            return processed;
        }
    }

    /// <summary>
    /// A combo box cell that shows the DisplayMember of the item whose ValueMember is its value,
    /// takes the ValueMember of the item chosen and starts its edit on its own item, as .NET's
    /// cell does. Mono's shows and parses the value itself and starts on the first item.
    /// </summary>
    public class MemberComboBoxCell : DataGridViewComboBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            foreach (object item in Items)
                if (Equals(Member(item, ValueMember), value))
                    return Convert.ToString(Member(item, DisplayMember));
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            foreach (object item in Items)
                if (Equals(Convert.ToString(Member(item, DisplayMember)), formattedValue))
                    return Member(item, ValueMember);
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = (ComboBox)DataGridView.EditingControl;
            comboBox.SelectedIndex = comboBox.FindStringExact(Convert.ToString(initialFormattedValue));
        }

        private static object Member(object item, string member)
        {
            return string.IsNullOrEmpty(member) ? item : TypeDescriptor.GetProperties(item)[member].GetValue(item);
        }
    }

    /// <summary>
    /// A NumericUpDown that takes the number typed into it when it loses focus. Mono's counts the
    /// text as the user's edit only from its second change, so a number typed over the selected
    /// text was shown but never became the Value.
    /// </summary>
    public class TypedNumericUpDown : NumericUpDown
    {
        protected override void OnLostFocus(EventArgs e)
        {
            UserEdit = true;
            base.OnLostFocus(e);
        }
    }
}
