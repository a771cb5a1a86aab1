/*
 * Lets a user edit an action block's operations in a grid. Each row shows one operation's method,
 * display name, parameters and error choice, backed by a DataTable whose rows hold a reference to
 * the operation itself. MethodDescriptions must be set before Action, because loading a block
 * looks up each operation's description to build its row and refresh its parameters. Table change
 * handlers push edits back into Action.Operations, and the toolbar buttons move a row and swap the
 * matching operations in the block. The isMoveRecord flag makes the handlers ignore the table
 * edits done during a move.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solrovan.Serialization;

using System.Collections;
using Solrovan.Base;

namespace Solrovan.Actions
{
    public partial class ActionEditor : UserControl
	{

        #region Properties
        /// <summary>
        /// Handed to the parameter dialog that opens from the Parameters column.
        /// </summary>
        private SerDictionary<string, VariableDescription> environmentsVariables;
        public SerDictionary<string, VariableDescription> EnvironmentsVariables
        {
            get { return environmentsVariables; }
            set
            {
                if (environmentsVariables == value)
                    return;

                environmentsVariables = value;
            }
        }

        private List<MethodDescription> methodDescriptions;
        public List<MethodDescription> MethodDescriptions
        {
            get { return methodDescriptions; }
            set
            {
                if (methodDescriptions == value)
                    return;
                methodDescriptions = value;
                // Setting null keeps the earlier lookup list and combo source.
                if (methodDescriptions == null)
                    return;
                
				// Keyed by Name; for duplicate names only the first description is kept, both here
				// and in the combo list.
				methodDescriptionsSort = new SortedList<string, MethodDescription>();
                // The combo list keeps the descriptions' original order, while the sorted list
                // serves lookups by name.
                List<KeyValuePair<string, MethodDescription>> lkvms = new List<KeyValuePair<string,MethodDescription>>();
                foreach (var desc in methodDescriptions)
                {
                    if (!methodDescriptionsSort.ContainsKey(desc.Name))
                    {
                        methodDescriptionsSort.Add(desc.Name, desc);
                        lkvms.Add(new KeyValuePair<string, MethodDescription>(desc.Name, desc));
                    }
                }
                // The method column both shows and stores the method name, so a row's Name cell
                // equals its operation's ID.
                colOperation.DataSource = lkvms;
                colOperation.DisplayMember = "Key";
                colOperation.ValueMember = "Key";
            }
        }
		SortedList<string, MethodDescription> methodDescriptionsSort;

		private ActionBlock action;
		public ActionBlock Action
		{
			get { return action; }
			set
			{
				if (action == value)
					return;

				action = value;
                // Reloads the grid at once, which throws if MethodDescriptions has never been
                // given a list.
                UploadData();
	        }
        }

        private DataTable table;
        /// <summary>
        /// Set while a row is being moved, so the table and selection handlers ignore the edits the
        /// move makes.
        /// </summary>
        private bool isMoveRecord;
	    #endregion

        public ActionEditor()
        {
            InitializeComponent();
            colOperation.CellTemplate = new Helpers.MemberComboBoxCell();
            colIsError.CellTemplate = new Helpers.MemberComboBoxCell();
        }

        /// <summary>
        /// Sets the fields directly rather than through Action, so no reload runs; the grid stays
        /// disabled until a block is set again.
        /// </summary>
        public void Clear()
        {
            table = null;
            action = null;
            grdOperations.Enabled = false;
        }

        private void UploadData()
        {
            if (methodDescriptionsSort == null)
                throw new Exception("Methods descriptions (MethodDescriptions property) is not set");
            if (action == null)
            {
                Clear();
                return;
            }
            grdOperations.Enabled = true;

            // These names are both the DataTable column names and the grid bindings, and the
            // handlers read row cells by them.
            colOperation.DataPropertyName = "Name";
            colDisplayed.DataPropertyName = "Displayed";
            colParameters.DataPropertyName = "Params";
            colIsError.DataPropertyName = "IfError";
            // The IfError combo stores the enum's int value and shows its name, matching the int
            // column of the table.
            List<KeyValuePair<int, EIfError>> kvs = new List<KeyValuePair<int, EIfError>>();
            foreach (EIfError ef in (EIfError[])Enum.GetValues(typeof(EIfError)))
            {
                kvs.Add(new KeyValuePair<int, EIfError>((int)ef, ef));
            }
            colIsError.DataSource = kvs;
            colIsError.ValueMember = "Key";
            colIsError.DisplayMember = "Value";
            
            table = new DataTable();
            table.Columns.Add(colOperation.DataPropertyName, typeof(string));
            // This column holds the operation object itself. The grid shows it through
            // ActionOperation.ToString, and the handlers use it to reach the operation.
            table.Columns.Add(colDisplayed.DataPropertyName, typeof(ActionOperation));
            table.Columns.Add(colParameters.DataPropertyName, typeof(SerDictionary<string, MethodParam>));
            table.Columns.Add(colIsError.DataPropertyName, typeof(int));

            if (action.Operations == null)
                action.Operations = new List<ActionOperation>();

            foreach (ActionOperation operation in action.Operations)
            {
                // An operation with no matching description gets no row but stays in the block, so
                // row positions and list positions can differ.
                if (!methodDescriptionsSort.ContainsKey(operation.ID))
                    continue;
                MethodDescription desc = methodDescriptionsSort[operation.ID];
                // Keeps the existing parameters whose names appear in the description and
                // refreshes their defaults and display names.
                operation.Params = SetParametersToOperation(operation, desc.Parameters, false);
				operation.DisplayName = desc.Displayed;
				table.Rows.Add(new object[] { operation.ID, operation, operation.Params, (int)operation.IfError });
			}
           
            // Row deletion goes to the same handler as row changes, which reacts only to the
            // Delete action.
            table.RowDeleting += new DataRowChangeEventHandler(table_RowChanging);
            table.RowChanging += new DataRowChangeEventHandler(table_RowChanging);
            table.ColumnChanging += new DataColumnChangeEventHandler(table_ColumnChanging);

            grdOperations.DataSource = table;
        }

        /// <summary>
        /// Builds a parameter set in the description's order. With is_new false, an existing
        /// parameter of the same name is reused with its value, and names missing from the
        /// description are dropped. For Params a and x and a description listing a and b, the
        /// result is a (kept) and b (new). With is_new true every parameter is new and operation is
        /// never read, so null is allowed.
        /// </summary>
        private SerDictionary<string, MethodParam> SetParametersToOperation(ActionOperation operation, List<IMethodParamDescription> list, bool is_new)
        {
            SerDictionary<string, MethodParam> dict = new SerDictionary<string, MethodParam>();
          
            foreach (var p in list)
            {
                MethodParam param = null;
                if (!is_new && operation.Params.ContainsKey(p.Name))
                    param = operation.Params[p.Name];
                else
                    param = new MethodParam();
                // Defaults and display names always come from the description, overwriting those
                // of a reused parameter.
                param.DefaultValue = p.GetDefaultValue();
                param.DisplayName = p.Displayed;
                dict.Add(p.Name, param);
            }
            return dict;
        }

        private void table_RowChanging(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (Action == null)
                return;
            if (isMoveRecord)
                return;
            // Removes the deleted row's operation from the block, so the list follows the grid.
            if (e.Action == DataRowAction.Delete)
            {
                ActionOperation operation = e.Row[colDisplayed.DataPropertyName] as ActionOperation;
                Action.Operations.Remove(operation);
            }
        }

		private void table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			if (Action == null)
				return;
			if (isMoveRecord)
				return;
			// Acts only when the method name really changes, and looks up the new name among the
			// descriptions.
			if (e.Column.ColumnName == colOperation.DataPropertyName && !e.ProposedValue.Equals(e.Row[e.Column]))
			{
				MethodDescription action = methodDescriptionsSort[(string)e.ProposedValue];
				if (action == null || action.Parameters == null)
					return;
				ActionOperation operation = null;
				// A row that holds no operation yet is the grid's new row being filled, so a new
				// operation is appended.
				if (e.Row[colDisplayed.DataPropertyName] is DBNull)
				{
					// With is_new true the still-null operation is not read.
					SerDictionary<string, MethodParam> parameters = SetParametersToOperation(operation, action.Parameters, true);
					operation = new ActionOperation(action.Name, null, parameters);
					// An IfError chosen before the method is kept.
					if (e.Row[colIsError.DataPropertyName] is int)
						operation.IfError = (EIfError)e.Row[colIsError.DataPropertyName];
					Action.Operations.Add(operation);
				}
				else
					operation = (ActionOperation)e.Row[colDisplayed.DataPropertyName];
				// From here on, new and existing rows alike get the method's ID and name and a
				// fresh parameter set. An existing operation loses its earlier parameter values
				// when its method changes.
				operation.ID = action.Name;
				operation.DisplayName = action.Displayed;
				operation.Params = SetParametersToOperation(operation, action.Parameters, true);
				// The row's other cells are refreshed so the grid shows the current operation, its
				// parameters and its IfError.
				e.Row[colDisplayed.DataPropertyName] = operation;
				e.Row[colParameters.DataPropertyName] = operation.Params;
				e.Row[colIsError.DataPropertyName] = operation.IfError;
			}
			else if (e.Column.ColumnName == colIsError.DataPropertyName && !e.ProposedValue.Equals(e.Row[e.Column])
				&& e.Row[colDisplayed.DataPropertyName] is ActionOperation)
			{
				((ActionOperation)e.Row[colDisplayed.DataPropertyName]).IfError = (EIfError)e.ProposedValue;
			}
		}

        private void grdOperations_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the Parameters column; header clicks (row -1) and clicks during a move
            // are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex != 2 || isMoveRecord)
                return;
            DataGridViewCell cell = grdOperations[e.ColumnIndex, e.RowIndex];
            if(cell.ValueType != typeof(SerDictionary<string, MethodParam>))
                return;
            // A row with no operation yet has no parameter set, so an empty one is created for the
            // dialog.
            if (cell.Value is DBNull)
                cell.Value = new SerDictionary<string, MethodParam>();
            SerDictionary<string, MethodParam> list = (SerDictionary<string, MethodParam>)cell.Value;
            frmMethodParams frm = new frmMethodParams(list, this.environmentsVariables);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the dialog is given the same dictionary that the cell holds, and the cell
                // is then assigned it again.
                frm.SetData(list);
                cell.Value = list;
            }
            frm.Dispose();
        }

 
        private void grdOperations_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            tlsMoveUp.Enabled = false;
            tlsMoveDown.Enabled = false;
        }

        private void grdOperations_SelectionChanged(object sender, EventArgs e)
        {
            if (isMoveRecord)
                return;
            tlsMoveUp.Enabled = false;
            tlsMoveDown.Enabled = false;
            grdOperations.Refresh();
            if (grdOperations.SelectedRows.Count != 1)
                return;
            int index = grdOperations.SelectedRows[0].Index;
            if (index == -1)
                return;
            if (grdOperations.Rows[index].IsNewRow)
                return;
            // Up is enabled for any row below the first, down only while another data row follows.
            // With three data rows plus the grid's new row, Rows.Count is 4, so down is enabled
            // for indexes 0 and 1 but not for 2.
            tlsMoveUp.Enabled = (index > 0);
            tlsMoveDown.Enabled = (index < grdOperations.Rows.Count - 2);
        }

        /// <summary>
        /// Swaps the operations of two rows in Action.Operations, where their indexes may differ
        /// from the rows': operations without a description have no row, and a blank row has no
        /// operation.
        /// </summary>
        private void SwapOperations(DataRow first, DataRow second)
        {
            ActionOperation a = first[colDisplayed.DataPropertyName] as ActionOperation;
            ActionOperation b = second[colDisplayed.DataPropertyName] as ActionOperation;
            if (a == null || b == null)
                return;
            // Positions are looked up in the block's list instead of being taken from the grid,
            // because the two can differ.
            int index_a = Action.Operations.IndexOf(a);
            int index_b = Action.Operations.IndexOf(b);
            Action.Operations[index_a] = b;
            Action.Operations[index_b] = a;
        }

        private void tlsMoveUp_Click(object sender, EventArgs e)
        {
            if (Action == null)
                return;
            if (grdOperations.SelectedRows.Count == 0)
                return;
        
            isMoveRecord = true;
          
            DataGridViewRow selected = grdOperations.SelectedRows[0];
            if (selected.Index > 0)
            {
                DataGridViewRow prevRow = grdOperations.Rows[selected.Index - 1];
                int index = selected.Index;
                // Mono's grid keeps no cells for a current row that is taken out and put back.
                grdOperations.CurrentCell = null;
                // The values are copied out before RemoveAt and written back after InsertAt, so
                // the row reappears one place up with its original cells. Rows A, B, C with B
                // selected become B, A, C.
                DataRow dr = table.Rows[index];
                object[] values = table.Rows[index].ItemArray;
                table.Rows.RemoveAt(index);
                table.Rows.InsertAt(dr, index - 1);
                table.Rows[index - 1].ItemArray = values;
                // The moved row is now at index - 1 and the row it passed is at index; their
                // operations are swapped in the block.
                SwapOperations(table.Rows[index - 1], table.Rows[index]);
                // Cleared before the selection changes, so SelectionChanged sets the buttons for
                // the new position.
                isMoveRecord = false;

                grdOperations.Rows[index].Selected = false;
                grdOperations.Rows[index - 1].Selected = true;
            }
        }

        private void tlsMoveDown_Click(object sender, EventArgs e)
        {
            if (Action == null)
                return;
            if (grdOperations.SelectedRows.Count == 0)
                return;
            isMoveRecord = true;
            
            DataGridViewRow selected = grdOperations.SelectedRows[0];
            // Only a row with a data row below it moves; Rows.Count - 2 leaves out the grid's new
            // row at the end.
            if (selected.Index < grdOperations.Rows.Count - 2)
            {
                DataGridViewRow nextrow = grdOperations.Rows[selected.Index + 1];
                int index = selected.Index;
                // Mono's grid keeps no cells for a current row that is taken out and put back.
                grdOperations.CurrentCell = null;
                // Rows A, B, C with A selected become B, A, C, with the moved row's values
                // restored after InsertAt as in a move up.
                DataRow dr = table.Rows[index];
                object[] values = table.Rows[index].ItemArray;
                table.Rows.RemoveAt(index);
                table.Rows.InsertAt(dr, index + 1);
                table.Rows[index + 1].ItemArray = values;
                // Swaps the operations of the row left at index and the moved row now at index +
                // 1.
                SwapOperations(table.Rows[index], table.Rows[index + 1]);
                isMoveRecord = false;

                grdOperations.Rows[index].Selected = false;
                grdOperations.Rows[index + 1].Selected = true;
            }
        }
    }
}
