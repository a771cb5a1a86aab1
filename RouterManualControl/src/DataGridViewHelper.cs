using System;
using System.Windows.Forms;

namespace RouterManualControl
{
    public static class DataGridViewHelper
    {
        /// <summary>
        /// The index of the first selected row, or -1 when none is selected.
        /// </summary>
        public static int GetFirstSelectedItem(DataGridView grid)
        {
            return grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : -1;
        }

        /// <summary>
        /// Makes the row the current one and the only one selected.
        /// </summary>
        public static void SelectRow(DataGridView grid, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= grid.RowCount)
                return;
            foreach (DataGridViewCell cell in grid.Rows[rowIndex].Cells)
                if (cell.Visible)
                {
                    grid.CurrentCell = cell;
                    break;
                }
            grid.ClearSelection();
            grid.Rows[rowIndex].Selected = true;
        }
    }
}
