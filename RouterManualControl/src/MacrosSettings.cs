/*
 * A form that lists the matrix's macros in a grid sorted by name and lets the user add, edit, copy
 * and remove them from a toolbar, a context menu or a double-click. Add, edit and copy open a
 * MacrosEdit dialog on a MacrosItem whose State, Creating or Updating, tells OnTryToSaveMacros
 * which request to send. Remove marks clones of the selected rows as Removing and sends them all
 * in one request. Each request runs in a modal AsyncRequestForm; a SuccessResult reply on this
 * form's acyncResult reloads the grid, as does closing an editor with any result other than
 * Cancel.
 */
using System;
using MatrixTypes;
using System.Windows.Forms;
using System.Collections.Generic;
using D3API.Common.Generic;
using RouterManualControl.CommonForms;


namespace RouterManualControl
{
    public partial class MacrosSettings : Form
    {
#region Constructions and destruction

        /// <summary>
        /// Edit and Remove start disabled until OnSelectionChanged sees a selection; the list is
        /// loaded before the result handler is attached.
        /// </summary>
        public MacrosSettings(UserControl parent, IMatrixControl matrix)
        {
            InitializeComponent();

            activeMatrixCtrl = matrix;

            EditMacrosToolStripButton.Enabled = false;
            RemoveMacrosToolStripButton.Enabled = false;

            UpdateMacrosList(activeMatrixCtrl.MacrosManager.Items);

			acyncResult.OnAcyncResultEvent += OnAcyncResultEvent;
        }

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
		}
#endregion

#region Private methods

        /// <summary>
        /// Rebinds the grid to a new sorted copy of the manager's items, then restores the
        /// selection by position, not by item.
        /// </summary>
        private void UpdateMacrosList(ThreadSafeList<ICustomItem> customItems)
        {
            // Read before DataSource is replaced, because rebinding resets the grid's selection.
            var firstSelectedItem = DataGridViewHelper.GetFirstSelectedItem(MacrosGridView) ;

            var resultList = new List<ICustomItem>();
            resultList.AddRange(customItems.Collections());
            // CompareTo is culture-sensitive and throws if the first item's UserName is null.
            resultList.Sort((item1, item2) => item1.UserName.CompareTo(item2.UserName));

            MacrosGridView.DataSource = resultList;
            MacrosGridView.Invalidate();

            // A value of zero or below is not passed to SelectRow.
            if (firstSelectedItem > 0)
                DataGridViewHelper.SelectRow(MacrosGridView, firstSelectedItem);
        }
#endregion

#region Control events

        /// <summary>
        /// Example: three rows selected turns Edit and Copy off and Remove on; the context menu
        /// items copy the buttons' states.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            int selectedRowCount = MacrosGridView.SelectedRows.Count;
            bool hasSelectedRows = selectedRowCount > 0;

            EditMacrosToolStripButton.Enabled   = selectedRowCount == 1;
            RemoveMacrosToolStripButton.Enabled = hasSelectedRows;
            CopyMacrosToolStripButton.Enabled   = selectedRowCount == 1;

            EditToolStripMenuItem.Enabled       = EditMacrosToolStripButton.Enabled;
            RemoveToolStripMenuItem.Enabled     = RemoveMacrosToolStripButton.Enabled;
            CopyToolStripMenuItem.Enabled       = CopyMacrosToolStripButton.Enabled;

            if (selectedRowCount == 1)
            {
                var selectedMacros = (MacrosItem)MacrosGridView.SelectedRows[0].DataBoundItem;
                if (selectedMacros == null)
                    return;

                // A single row already marked Removing cannot be removed again.
                RemoveMacrosToolStripButton.Enabled = selectedMacros.State != ItemState.Removing;
            }
        }

        private void AddMarcosToolStripButton_Click(object sender, EventArgs e)
        {
            // A fresh GUID and the Creating state make OnTryToSaveMacros send SaveData for a new
            // item.
            var newMacros    = new MacrosItem() { Id = System.Guid.NewGuid().ToString(), State = ItemState.Creating };
            var macrosEditor = new MacrosEdit(newMacros, activeMatrixCtrl.PresetManager.Items);

            macrosEditor.OnCheckMacrosName   += OnMacrosNameExists;
            macrosEditor.OnTryToSaveMacros   += OnTryToSaveMacros;

            if (DialogResult.Cancel == macrosEditor.ShowDialog(this))
                return;

            UpdateMacrosList(activeMatrixCtrl.MacrosManager.Items);
        }

        private void EditMacrosToolStripButton_Click(object sender, EventArgs e)
        {
            if (MacrosGridView.SelectedRows.Count == 0)
                return;

            var selectedMacros = (MacrosItem)MacrosGridView.SelectedRows[0].DataBoundItem;
            if (selectedMacros == null)
                return;

            // The live bound item is edited, so its state is set here and put back to None if the
            // editor is cancelled.
            selectedMacros.State = ItemState.Updating;
            var macrosEditor = new MacrosEdit(selectedMacros, activeMatrixCtrl.PresetManager.Items);

            macrosEditor.OnCheckMacrosName   += OnMacrosNameExists;
            macrosEditor.OnTryToSaveMacros   += OnTryToSaveMacros;

            if (DialogResult.Cancel == macrosEditor.ShowDialog(this))
            {
                selectedMacros.State = ItemState.None;
                return;
            }

            UpdateMacrosList(activeMatrixCtrl.MacrosManager.Items);
        }

        private void RemoveMacrosToolStripButton_Click(object sender, EventArgs e)
        {
            var macroses = new List<ICustomItem>();

            foreach (DataGridViewRow selectedRow in MacrosGridView.SelectedRows)
            {
                var dataSource = selectedRow.DataBoundItem as MacrosItem;
                if (dataSource != null)
                {
                    // The Removing state goes on clones, leaving the items shown in the grid
                    // unchanged.
                    var newItem   = (MacrosItem)dataSource.Clone();
                    newItem.State = ItemState.Removing;
                    macroses.Add(newItem);
                }
            }


            if (macroses.Count == 0)
                return ;

            // One item gives a message naming it; several give a general message.
            var warningText = macroses.Count == 1 ? String.Format(Properties.Resources.DeleteMacroQuest, macroses[0].UserName) : Properties.Resources.DeleteMacrosQuest;
            var quest = MessageBox.Show(warningText, Properties.Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (quest == DialogResult.Cancel)
                return ;

            OnTryToRemoveMacros(this, macroses, acyncResult);
        }

        private void CopyMacrosToolStripButton_Click(object sender, EventArgs e)
        {
            if (MacrosGridView.SelectedRows.Count == 0)
                return;

            var selectedMacros = (MacrosItem)MacrosGridView.SelectedRows[0].DataBoundItem;
            if (selectedMacros == null)
                return;


            // The copy gets a new Id, a suffixed name and the Creating state, so it is saved as a
            // separate item and the original stays untouched.
            var clonedItem       = (MacrosItem)selectedMacros.Clone();
            clonedItem.Id        = System.Guid.NewGuid().ToString();
            clonedItem.UserName  = string.Format("{0}_{1}", clonedItem.UserName, Properties.Resources.CopyText);
            clonedItem.State     = ItemState.Creating;

            var macrosEditor = new MacrosEdit(clonedItem, activeMatrixCtrl.PresetManager.Items);

            macrosEditor.OnCheckMacrosName += OnMacrosNameExists;
            macrosEditor.OnTryToSaveMacros += OnTryToSaveMacros;

            if (DialogResult.Cancel == macrosEditor.ShowDialog(this))
                return;

            UpdateMacrosList(activeMatrixCtrl.MacrosManager.Items);
        }

		private bool OnMacrosNameExists(MacrosItem macrosItem)
		{
			// Only an item with the same name and a different Id counts, so an item being edited
			// does not clash with itself.
			return activeMatrixCtrl.MacrosManager.Items.Exists(item => item.UserName == macrosItem.UserName && item.Id != macrosItem.Id);
		}

		private void OnCellFormating(object sender, DataGridViewCellFormattingEventArgs e)
		{
		}

        private void OnAcyncResultEvent(object result)
        {
            // Any reply other than SuccessResult leaves the grid as it is.
            if (!(result is SuccessResult))
                return;

            UpdateMacrosList(activeMatrixCtrl.MacrosManager.Items);
        }

        private void OnTryToSaveMacros(Form ownerForm, MacrosItem item, IAcyncResult asyncResult)
        {
			AsyncEventType eventType = AsyncEventType.None;

			// Creating and Updating both send SaveData; Removing sends RemoveData; any other state
			// leaves None.
			switch (item.State)
			{
				case ItemState.Updating:
				case ItemState.Creating:  eventType = AsyncEventType.SaveData;   break;
				case ItemState.Removing:  eventType = AsyncEventType.RemoveData; break;
			}

            var asyncForm = new AsyncRequestForm(activeMatrixCtrl.MacrosManager, eventType, item);
            // ShowDialog blocks until the request form closes, so ReplyResult is ready on the next
            // line.
            asyncForm.ShowDialog(ownerForm);

            asyncResult.ShowResult(asyncForm.ReplyResult);
        }

        private void OnTryToRemoveMacros(Form ownerForm, List<ICustomItem> items, IAcyncResult asyncResult)
        {
            // All selected items go in one request, and the reply goes to the caller's result
            // object.
            var asyncForm = new AsyncRequestForm(activeMatrixCtrl.MacrosManager, AsyncEventType.RemoveData, items);
            asyncForm.ShowDialog(ownerForm);

            asyncResult.ShowResult(asyncForm.ReplyResult);
        }

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;

			// Selects the row under a right-click before the context menu opens, so the menu acts
			// on that row; header or empty-area clicks give a negative RowIndex and are ignored.
			DataGridView.HitTestInfo hit = MacrosGridView.HitTest(e.X, e.Y);
			if (hit.RowIndex >= 0 && MacrosGridView.Rows.Count > hit.RowIndex)
			{
				DataGridViewHelper.SelectRow(MacrosGridView, hit.RowIndex);
			}
		}

		private void OnDoubleClick(object sender, EventArgs e)
		{
			// Double-click behaves exactly like Edit, doing nothing without a selected row.
			EditMacrosToolStripButton_Click(sender, e);
		}

#endregion
        private IMatrixControl activeMatrixCtrl;
        /// <summary>
        /// Gets removal replies; its event, attached in the constructor, reloads the grid on
        /// success.
        /// </summary>
        IAcyncResult acyncResult = new AcyncResult();
    }
}
