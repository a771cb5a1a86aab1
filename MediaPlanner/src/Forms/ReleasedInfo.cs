/*
 * Shows the scheduled and released dates of one spot in a grid and lets the user drag a date from
 * one row into an empty date cell of another row. A left press records the source row and column,
 * the first mouse move with the button held starts the drag, drag enter and over decide whether
 * the cell under the cursor may take the drop, and the drop writes the date into the bound
 * objects. Cell formatting colours each row by which dates it lacks and by its release mark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
    public partial class ReleasedInfo : Form
    {
        /// <summary>
        /// Drag state shared by the mouse and drag handlers: set on a left press, read while
        /// dragging, and reset to null and None after the drag or on mouse up.
        /// </summary>
        private ReleasedForm.DateReleased DragInfo = null;
        private ColumnType ColumnFromDrag = ColumnType.None;

        /// <summary>
        /// The values match the grid's column indices (PositionId 0, ScheduleDate 1, ReleasedDate
        /// 2, IsRelease 3), so a hit-test column index is cast straight to this enum; index 4
        /// (markAsRelease) has no member.
        /// </summary>
        private enum ColumnType
        {
            None = 0,
            DateSchedule = 1,
            DateRelease = 2,
            IsRelease = 3
        }

        /// <summary>
        /// The grid is bound to the caller's list, and DateReleased is a reference type, so
        /// drag-and-drop edits go into those same objects whichever button closes the dialog.
        /// </summary>
        public ReleasedInfo(string spotName, List<ReleasedForm.DateReleased> releasedList)
        {
            InitializeComponent();

            // Appends to the label text loaded from resources by InitializeComponent, so this must
            // run after it.
            this.SpotName.Text += String.Format(" {0}", spotName);

            this.infoGridView.DataSource = releasedList;
            this.infoGridView.AllowDrop = true;
        }

        /// <summary>
        /// Rows with a null bound item or negative index are skipped; any exception is caught and
        /// the cell keeps its default style.
        /// </summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;

                var dataGridView = (DataGridView)sender;
                var row = (ReleasedForm.DateReleased)dataGridView.Rows[e.RowIndex].DataBoundItem;
                if (row == null)
                    return;

                bool IsMarkAsRelease = row.MarkAsRelease.HasValue && row.MarkAsRelease.Value;
                // The IsRelease cell can only be edited when both dates are set and the row is not
                // marked as released.
                bool isReadonly = !row.ScheduleDate.HasValue || !row.ReleasedDate.HasValue || IsMarkAsRelease;
                dataGridView.Rows[e.RowIndex].Cells["IsRelease"].ReadOnly = isReadonly;

                // Later assignments win: a missing schedule date overrides a missing released
                // date, which overrides the marked colour; a marked row with no released date
                // shows the second colour.
                if (IsMarkAsRelease)
                    e.CellStyle.BackColor = Color.LightGreen;
                if (!row.ReleasedDate.HasValue)
                    e.CellStyle.BackColor = Color.FromArgb(254, 140, 86);
                if (!row.ScheduleDate.HasValue)
                    e.CellStyle.BackColor = Color.FromArgb(253, 222, 115);

            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Only a drop onto the released-date column changes data; a drop anywhere else falls
        /// through to the repaint.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            var p = infoGridView.PointToClient(new Point(e.X, e.Y));
            //Посмотрим что у нас находится под курсором мыши
            var hit = infoGridView.HitTest(p.X, p.Y);

            var DragItem = e.Data.GetData(typeof(ReleasedForm.DateReleased)) as ReleasedForm.DateReleased;
            if (DragItem == null)
                return;

            var item = (ReleasedForm.DateReleased)infoGridView.Rows[hit.RowIndex].DataBoundItem;
            if (item == null)
                return;

            // Uses the column-index-to-enum mapping, so reordering the grid columns changes which
            // column accepts drops.
            var ColumnTo = (ColumnType)hit.ColumnIndex;
            if (ColumnTo == ColumnType.DateRelease)
            {
                if (!item.ReleasedDate.HasValue) //Разрешаем дропнуть только если в ячейке пусто
                {
                    // Takes the date from the column the drag began in; a drag from the released
                    // column is a move, clearing the source row and its IsRelease flag, while a
                    // drag from the schedule column copies.
                    item.ReleasedDate = GetDragAndDropDate(ColumnFromDrag, DragItem);
                    if (ColumnFromDrag == ColumnType.DateRelease)//Если тащим из дата релиза Чтобы очистить и выставить checkbox = false
                    {
                        DragItem.ReleasedDate = null;
                        DragItem.IsRelease = false;
                    }
                    // If the source column gave no date, the cell stays empty and IsRelease
                    // becomes false.
                    item.IsRelease = item.ReleasedDate.HasValue;
                }
            }
            // The bound list raises no change notifications, so the grid is repainted to show the
            // new values and re-run OnCellFormatting.
            infoGridView.Invalidate();
        }

        /// <summary>
        /// Row-header (-1), PositionId (None) and any other column give null.
        /// </summary>
        private DateTime? GetDragAndDropDate(ColumnType dragColumn, ReleasedForm.DateReleased item)
        {
            switch (dragColumn)
            {
                case ColumnType.DateSchedule:
                    return item.ScheduleDate;
                case ColumnType.DateRelease:
                    return item.ReleasedDate;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Wired to both DragEnter and DragOver, so it re-evaluates the target and auto-scrolls on
        /// every move during a drag.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            var p = infoGridView.PointToClient(new Point(e.X, e.Y));
            int mouseY = this.PointToClient(Cursor.Position).Y;
            // Compares the cursor in form coordinates with the grid's bounds in the form; for a
            // grid at Y 40 and height 200, it scrolls down one row below Y 230 and up one row
            // above Y 50.
            if (mouseY > (infoGridView.Location.Y + infoGridView.Height * 0.95))
            {
                if (infoGridView.FirstDisplayedScrollingRowIndex < (infoGridView.RowCount - 1))
                    infoGridView.FirstDisplayedScrollingRowIndex++;
            }
            if (mouseY < (infoGridView.Location.Y + infoGridView.Height * 0.05))
            {
                if (infoGridView.FirstDisplayedScrollingRowIndex > 0)
                    infoGridView.FirstDisplayedScrollingRowIndex--;
            }

            //Посмотрим что у нас находится под курсором мыши
            var hit = infoGridView.HitTest(p.X, p.Y);
            if (hit.Type != DataGridViewHitTestType.Cell &&
                hit.Type != DataGridViewHitTestType.RowHeader &&
                hit.Type != DataGridViewHitTestType.None)
                return;
            // Only the PositionId, schedule and released columns are targets, and the drag must
            // have started in one of them or in a row header.
            if (hit.ColumnIndex < 0 || hit.ColumnIndex > (int)ColumnType.DateRelease)
                return;
            if ((int)ColumnFromDrag > (int)ColumnType.DateRelease)
                return;

            var DragItem = e.Data.GetData(typeof(ReleasedForm.DateReleased)) as ReleasedForm.DateReleased;
            if (DragItem == null)
                return;
            // Rows marked as released can be neither a source nor a target.
            if (DragItem.MarkAsRelease.HasValue && DragItem.MarkAsRelease.Value)
                return;
            var item = (ReleasedForm.DateReleased)infoGridView.Rows[hit.RowIndex].DataBoundItem;
            if (item == null)
                return;
            if (item.MarkAsRelease.HasValue && item.MarkAsRelease.Value)
                return;

            var column = (ColumnType)hit.ColumnIndex;
            // Dates move only rightwards or within a column: schedule to released is allowed,
            // released to schedule is not; a row-header source (-1) passes this for every column.
            if ((int)ColumnFromDrag > (int)column)
                return;

            // The target date cell must be empty; only when every check passes is Move offered,
            // otherwise the effect stays None.
            switch (column)
            {
                case ColumnType.DateSchedule:
                    if (item.ScheduleDate.HasValue)
                        return;
                    break;
                case ColumnType.DateRelease:
                    if (item.ReleasedDate.HasValue)
                        return;
                    break;
            }
            e.Effect = DragDropEffects.Move;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            //Посмотрим что у нас находится под курсором мыши
            var hit = infoGridView.HitTest(e.X, e.Y);
            // Negative row index means the column header or empty space, which never starts a
            // drag.
            if (hit.RowIndex < 0)
                return;

            if (hit.Type != DataGridViewHitTestType.RowHeader &&
                hit.Type != DataGridViewHitTestType.Cell)
                return;

            // For a row-header press the column index is -1, so the drag carries no date.
            ColumnFromDrag = (ColumnType)hit.ColumnIndex;
            DragInfo = (ReleasedForm.DateReleased)infoGridView.Rows[hit.RowIndex].DataBoundItem;
        }

        /// <summary>
        /// A drag starts on the first move with the left button held after a recorded press, with
        /// no distance threshold.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (DragInfo == null)
                return;

            if (e.Button != MouseButtons.Left)
                return;

            // DragInfo is set only by a left press on a cell or row header, and it is cleared on
            // mouse up or when the drag ends.
            infoGridView.DoDragDrop(DragInfo, System.Windows.Forms.DragDropEffects.Move);
            // DoDragDrop returns only when the drag ends, so the state is cleared after the drop
            // handlers have run.
            DragInfo = null;
            ColumnFromDrag = ColumnType.None;
        }

        /// <summary>
        /// Clears the recorded press so a later move without a new press starts no drag.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            DragInfo = null;
            ColumnFromDrag = ColumnType.None;
        }
    }
}
