/*
 * Builds and refreshes the two linked SourceGrid views of the advertising schedule: a horizontal
 * grid with one column per day and a vertical grid with one column per spot, plus remaining-time
 * and busy-time columns. Both grids get the same row count, so each block row lines up across
 * them. Each grid's event handlers are detached before a rebuild and attached again afterwards.
 * Spots for the spots list are loaded per media plan and cached by plan id in MediaplanSpots.
 * Mouse moves over the vertical grid either start a drag of the selected spots or show tooltip and
 * conflict information.
 */
using System;
using System.Diagnostics;


using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Wintellect.PowerCollections;
using DevAge.Drawing;
using DevAge.Drawing.VisualElements;
using System.Drawing.Drawing2D;
using MediaPlanner.Common.Misc;

using MediaPlanner.ObjectModel;
using MediaPlanner.ObjectModel.GridCells;
using MediaPlanner.Common;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Views;
using SourceGrid.Cells.Virtual;
using SourceGrid.Selection;

using Cell = SourceGrid.Cells.Cell;
using ColumnHeader = SourceGrid.Cells.ColumnHeader;

namespace MediaPlanner.Forms
{
    public partial class AdvertisingScheduleForm : Form, IAdvertisingScheduleEditor
    {
        #region Load Methods

        private void LoadMediaplanSpots(MediaPlan plan, bool onlySelectedMediaplanSpots)
        {
            // The data source is cleared first, so a null plan or a null spot set leaves the spots
            // list empty.
            this.SpotsGridBindingSource.DataSource = null;

            if (plan == null)
                return;

            BindingSet<Phonogram> spots = null;

            if (onlySelectedMediaplanSpots)
            {
                // The data accessor is queried only when a plan id is not yet cached. Later calls
                // reuse the cached BindingSet for that id.
                if (!MediaplanSpots.ContainsKey(plan.Id))
                    MediaplanSpots.Add(plan.Id, 
                        new BindingSet<Phonogram>(CurrentComponent.DataAccessor.GetPhonograms(plan)));

                spots = MediaplanSpots[plan.Id];
            }
            else
            {
                // In all-plans mode, every row of the media plans grid is read for its plan id.
                // The spots are concatenated in grid row order into a fresh BindingSet, and each
                // plan's cached set is filled on a miss.
                List<Phonogram> spotsOfAllMP = new List<Phonogram>();

                for (int i = 0; i < AdvertisingMediaplansGrid.RowCount; i++)
                {
                    int mpId = (int)AdvertisingMediaplansGrid.Rows[i].Cells[this.mediaPlanIdColumn.Name].Value;
                    MediaPlan currentPlan = new MediaPlan(CurrentComponent.DataAccessor, mpId, true);

                    if (!MediaplanSpots.ContainsKey(mpId))
                        MediaplanSpots.Add(mpId,
                            new BindingSet<Phonogram>(CurrentComponent.DataAccessor.GetPhonograms(currentPlan)));

                    spotsOfAllMP.AddRange(MediaplanSpots[mpId]);
                }

                spots = new BindingSet<Phonogram>(spotsOfAllMP);
            }

            if (spots == null)
                return;

            // Binding is suspended around the swap so the bound list does not react to a
            // half-assigned source.
            this.SpotsGridBindingSource.SuspendBinding();
            this.SpotsGridBindingSource.DataSource = spots;
            this.SpotsGridBindingSource.ResumeBinding();
        }

        #endregion

        #region Grid Support Methods

        #region Horizontal

        private void filterSpotsButton_Click(object sender, EventArgs e)
        {
            // The flag is the opposite of the button's state at click time. The button is then set
            // from the flag, so afterwards Checked is true exactly when only the selected plan's
            // spots are shown.
            OnlySelectedMediaplanSpots = !filterSpotsButton.Checked;

            LoadMediaplanSpots(GetSelectedMediaPlan(), OnlySelectedMediaplanSpots);

            this.filterSpotsButton.Checked = OnlySelectedMediaplanSpots;
        }

        private string GetDayOfWeek(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return Properties.Resources.Str_Sunday;
                case DayOfWeek.Monday: return Properties.Resources.Str_Monday;
                case DayOfWeek.Tuesday: return Properties.Resources.Str_Tuesday;
                case DayOfWeek.Wednesday: return Properties.Resources.Str_Wednesday;
                case DayOfWeek.Thursday: return Properties.Resources.Str_Thursday;
                case DayOfWeek.Friday: return Properties.Resources.Str_Friday;
                case DayOfWeek.Saturday: return Properties.Resources.Str_Saturday;
                // Any value outside the seven enum members yields an empty label.
                default: return "";
            }
        }

        private string GetMonthName(int monthNum)
        {
            String[] months = { Properties.Resources.Str_January, 
                                Properties.Resources.Str_February, 
                                Properties.Resources.Str_March, 
                                Properties.Resources.Str_April, 
                                Properties.Resources.Str_May,
                                Properties.Resources.Str_June, 
                                Properties.Resources.Str_July, 
                                Properties.Resources.Str_August, 
                                Properties.Resources.Str_September,
                                Properties.Resources.Str_October, 
                                Properties.Resources.Str_November,
                                Properties.Resources.Str_December };

            // monthNum is 1-based (1 = January, 12 = December). A value outside 1..12 throws
            // IndexOutOfRangeException.
            return months[monthNum-1];
        }

        private ColumnHeader CreateColumnHeader(string name, ColumnType columnType, bool resize)
        {
            // A null or empty name produces an unlabeled header, which is how footers are made.
            ColumnHeader cell = String.IsNullOrEmpty(name) ? new ColumnHeader() : new ColumnHeader(name);
            cell.AutomaticSortEnabled = false;
            // Tagging headers with CellState.Disabled marks them as non-spot cells. The vertical
            // grid's mouse handler refuses to start a drag from a cell whose Tag is a CellState.
            cell.Tag = CellState.Disabled;
            cell.ResizeEnabled = resize;
            cell.ToolTipText = name;

            var view = new SourceGrid.Cells.Views.Cell();

            view.TextAlignment = DevAge.Drawing.ContentAlignment.TopCenter;

            // Normal headers use the control color. Error headers use the configured conflict
            // color and a bold 8pt font. Any other ColumnType keeps the view's default background.
            if (columnType == ColumnType.Normal)
            {
                view.BackColor = _ControlColor;
            }
            else if (columnType == ColumnType.Error)
            {
                view.BackColor = CurrentComponent.Settings.DefaultConflictColor;
                view.Font = new Font(this.Font.FontFamily.Name, 8, FontStyle.Bold);
            }

            // One border line is a white 0.1 solid line, and the other is a default BorderLine.
            view.Border = new DevAge.Drawing.RectangleBorder(new DevAge.Drawing.BorderLine(Color.White, 0.1f, DashStyle.Solid, 0), 
                new DevAge.Drawing.BorderLine());

            cell.View = view;
            return cell;
        }

        /// <summary>
        /// Returns true only when the nearest visible block above, in the same column, has a
        /// different Hour than this block. It returns false when there is no block, the row is 0,
        /// this row is hidden in the vertical grid, or no visible earlier block is found.
        /// </summary>
        private bool IsBlockFirstInHour(int column, int row)
        {
            GridBlock block = advertisingGridView.GetBlock(column, row);
            if (block == null)
                return false;

            if (row == 0)
                return false;

            // Row visibility is taken from the vertical grid, offset by its fixed header rows, so
            // hidden rows are skipped consistently in both grids.
            if (!VerticalGrid.Rows.IsRowVisible(row + StaticVerticalGridRows))
                return false;

            // Walks upward, skipping empty positions and hidden rows, and stops at the first
            // candidate. Example: with blocks at rows 3 (10:00) and 5 (11:00) and row 4 empty,
            // asking about row 5 compares it with row 3 and returns true.
            for (int r = row - 1; r > 0; --r)
            {
                GridBlock previus = advertisingGridView.GetBlock(column, r);

                if (previus == null)
                    continue;

                int previousRow = r + StaticVerticalGridRows;
                if (!VerticalGrid.Rows.IsRowVisible(previousRow))
                    continue;

                return block.Hour != previus.Hour;
            }

            return false;
        }

        private ColumnHeader CreateColumnFooter()
        {
            return CreateColumnHeader(null, ColumnType.Normal, false);
        }

        private Cell CreateCell(GridBlock gridBlock)
        {
            return new HorizontalGridCell(this, gridBlock);
        }

        #endregion

        #region Vertical

        /// <summary>
        /// Spot cells receive the form, the spot reference, their position, the user attribute
        /// settings and both conflict color sets, so each cell can render itself.
        /// </summary>
        private Cell CreateCell(ReferenceSet<Phonogram>.ReferenceItem phRef, int row, int column)
        {
            return new VerticalGridCell(this, phRef, row, column, CurrentComponent.Settings.UserAttributeSettings, currentColorConflicts, colorConflicts);
        }

        private void SplitCellWithTopBorderStyle(Cell cell, bool split)
        {
            if (cell == null)
                return;

            // The border is changed on a local copy and then assigned back to the view, so the
            // changes apply to the cell.
            var border = (RectangleBorder)cell.View.Border;
            border.Top.Width = 1;
            border.Top.DashStyle = DashStyle.Solid;
            // A split draws a black separator. Otherwise the top line takes the bottom line's
            // color and blends in, which removes an earlier split.
            border.Top.Color = split ? Color.Black : border.Bottom.Color;

            cell.View.Border = border;
        }

        private Cell CreateDisabledCell()
        {
            SourceGrid.Cells.Views.Cell style = new SourceGrid.Cells.Views.Cell();
            // Disabled cells are light grey and tagged CellState.Disabled, so they can't start a
            // drag.
            style.BackColor = Color.FromArgb(238,238,238);

            SourceGrid.Cells.Cell disabled = new Cell();
            disabled.View = style;
            disabled.Tag = CellState.Disabled;

            return disabled;
        }

        #endregion

        #region CreateHorizontalGrid

        private void CreateHorizontalGrid(DateTime startDate, int daysCount)
        {
            // Handlers are detached during the rebuild so that selection, scroll and drag events
            // raised while cells are replaced don't reach the form.
            UnRegisterHorizontalGridEvents();

            HorizontalGrid.HScrollBar.Hide();
            HorizontalGrid.VScrollBar.Hide();
            HorizontalGrid.Selection.EnableMultiSelection = false;
            HorizontalGrid.Selection.ResetSelection(false);

            HorizontalGrid.Columns.Clear();
            // Rows are the fixed header rows plus one per block row plus the bottom empty row.
            // This is the same formula as RedimVerticalGrid, which keeps the two grids
            // row-aligned.
            HorizontalGrid.Redim(StaticHorizGridRows + advertisingGridView.RowsCount + BottomEmptyRow, StaticHorizGridCols + daysCount);
            HorizontalGrid.FixedColumns = StaticHorizGridCols;
            HorizontalGrid.FixedRows = StaticHorizGridRows;

            HorizontalGrid[0, 0] = CreateColumnHeader(Properties.Resources.Str_AdversitimentBlockColumnTitle, ColumnType.Normal, false);
            HorizontalGrid[0, 0].ColumnSpan = StaticHorizGridCols;

            HorizontalGrid[1, 0] = CreateColumnHeader(Properties.Resources.Str_AdversitimentTimeColumnTitle, ColumnType.Normal, false);
            // Each static column title spans header rows 1 and 2, matching the day-number and
            // weekday rows of the day columns.
            HorizontalGrid[1, 0].RowSpan = 2;
            HorizontalGrid[1, 0].Column.Width = 55;
            HorizontalGrid[1, 0].Column.Visible = CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.TimeColumn).Visible;

            HorizontalGrid[1, 1] = CreateColumnHeader(Properties.Resources.Str_AdversitimentTypeColumnTitle, ColumnType.Normal, false);
            HorizontalGrid[1, 1].RowSpan = 2;
            HorizontalGrid[1, 1].Column.Width = 30;
            HorizontalGrid[1, 1].Column.Visible = CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.TypeColumn).Visible;

            HorizontalGrid[1, 2] = CreateColumnHeader(Properties.Resources.Str_AdversitimentDurationColumnTitle, ColumnType.Normal, false);
            HorizontalGrid[1, 2].RowSpan = 2;
            HorizontalGrid[1, 2].Column.Width = 40;
            HorizontalGrid[1, 2].Column.Visible = CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.DurationColumn).Visible;

            HorizontalGrid[1, 3] = CreateColumnHeader(Properties.Resources.Str_Broadcast, ColumnType.Normal, true);
            HorizontalGrid[1, 3].RowSpan = 2;
            HorizontalGrid[1, 3].Column.MinimalWidth = 20;
            HorizontalGrid[1, 3].Column.Width = 70;
            HorizontalGrid[1, 3].Column.Visible = CurrentComponent.Settings.GetHorizontalGridColumnByType(HorizontalGridColumn.BroadcastColumn).Visible;

            // This is the number of days left in the start month after startDate. Adding one gives
            // the days from startDate to the month's end, inclusive.
            int daysCountInFirstMonth = DateTime.DaysInMonth(startDate.Year, startDate.Month) - startDate.Day;

            // If the whole period fits in the start month, one month header spans all the day
            // columns.
            if (daysCountInFirstMonth >= daysCount)
            {
                HorizontalGrid[0, StaticHorizGridCols] = CreateColumnHeader(GetMonthName(startDate.Month), ColumnType.Normal, false);
                HorizontalGrid[0, StaticHorizGridCols].ColumnSpan = daysCount;

                HorizontalGrid.InvalidateCell(new Position(0, StaticHorizGridCols));
            }
            else if (daysCountInFirstMonth < daysCount)
            {
                // Otherwise one month header is written per month, each spanning that month's day
                // columns. Example: a start on the 30th of a 31-day month with 5 days gives 1
                // remaining day and a first span of 2. Then i becomes 2, currentDate moves to the
                // 1st of the next month, toEnd is 3, and a 28-day month gives a second span of 3,
                // which ends the loop at i = 5.
                int i = 0;
                int countInPeriod = daysCountInFirstMonth + 1;

                DateTime currentDate = startDate;
                while (i < daysCount)
                {
                    HorizontalGrid[0, StaticHorizGridCols + i] = CreateColumnHeader(GetMonthName(currentDate.Month), ColumnType.Normal, false);
                    HorizontalGrid[0, StaticHorizGridCols + i].ColumnSpan = countInPeriod;

                    HorizontalGrid.InvalidateCell(new Position(0, StaticHorizGridCols + i));

                    i += countInPeriod;
                    currentDate = currentDate.Add(TimeSpan.FromDays(countInPeriod));
                    int daysInCurrentMonth = DateTime.DaysInMonth(currentDate.Year, currentDate.Month);

                    int toEnd = daysCount - i;
                    // The last span is cut to the days left in the period, so the spans never run
                    // past the final column.
                    countInPeriod = daysInCurrentMonth >= toEnd ? toEnd : daysInCurrentMonth;
                }
            }

            // Each day column has its day number in row 1 and its weekday name in row 2, at a
            // fixed width of 34.
            for (int i = 0; i < daysCount; i++)
            {
                DateTime currentDate = startDate.Add(TimeSpan.FromDays(i));

                HorizontalGrid[1, StaticHorizGridCols + i] = CreateColumnHeader(currentDate.Day.ToString(), ColumnType.Normal, false);
                HorizontalGrid[1, StaticHorizGridCols + i].Column.Width = 34;
                HorizontalGrid.InvalidateCell(new Position(1, StaticHorizGridCols + i));
                
                HorizontalGrid[2, StaticHorizGridCols + i] = CreateColumnHeader(GetDayOfWeek(currentDate.DayOfWeek), ColumnType.Normal, false);
                HorizontalGrid[2, StaticHorizGridCols + i].Column.Width = 34;
                HorizontalGrid.InvalidateCell(new Position(2, StaticHorizGridCols + i));
            }

            // The footer row is a single unlabeled cell spanning every column.
            HorizontalGrid[HorizontalGrid.RowsCount - 1, 0] = CreateColumnFooter();
            HorizontalGrid[HorizontalGrid.RowsCount - 1, 0].ColumnSpan = HorizontalGrid.ColumnsCount;

            // Horizontal Grid Width
            int horizontalGridWidth = 0;
            // Only visible columns count toward the width, so columns hidden by settings don't
            // leave a gap. Row 1 is used because every column has a header cell there.
            for (int c = 0; c < StaticHorizGridCols + daysCount; c++)
            {
                if (HorizontalGrid[1, c].Column.Visible)
                    horizontalGridWidth += HorizontalGrid[1, c].Column.Width;
            }

            HorizontalGrid.Width = horizontalGridWidth + 4/*Grid Border*/;

            // Move & Resize VerticalGrid
            VerticalGrid.Location = new Point(HorizontalGrid.Width, VerticalGrid.Location.Y);
            // The vertical grid sits right beside the horizontal grid and takes the rest of the
            // parent's width.
            VerticalGrid.Width = VerticalGrid.Parent.Width - HorizontalGrid.Width;

            RegisterHorizontalGridEvents();
        }
        private void RegisterHorizontalGridEvents()
        {
            // Detaching first makes repeated registration idempotent. Without it, each rebuild
            // would add another copy of every handler.
            UnRegisterHorizontalGridEvents();
            HorizontalGrid.VScrollPositionChanged += new ScrollPositionChangedEventHandler(HorizontalGrid_VScrollPositionChanged);
            HorizontalGrid.Selection.SelectionChanged += OnHorizontalGridSelectionChanged;
            HorizontalGrid.MouseMove += OnHorizontalGridMouseMove;
            HorizontalGrid.DragOver += new DragEventHandler(OnHorizontalGridDragOver);
            HorizontalGrid.DragDrop += new DragEventHandler(OnHorizontalGridDragDrop);
        }

        private void UnRegisterHorizontalGridEvents()
        {
            HorizontalGrid.VScrollPositionChanged -= HorizontalGrid_VScrollPositionChanged;
            HorizontalGrid.Selection.SelectionChanged -= OnHorizontalGridSelectionChanged;
            HorizontalGrid.MouseMove -= OnHorizontalGridMouseMove;
            // Removing a freshly created delegate works because delegate equality compares target
            // and method.
            HorizontalGrid.DragOver -= new DragEventHandler(OnHorizontalGridDragOver);
            HorizontalGrid.DragDrop -= new DragEventHandler(OnHorizontalGridDragDrop);
        }

        #endregion

        #region CreateVerticalGrid

        private void CreateVerticalGrid(int spotsCount)
        {
            UnRegisterVerticalGridEvents();

            // Like the horizontal rebuild, handlers stay detached while the columns are recreated.
            VerticalGrid.Columns.Clear();

            RedimVerticalGrid(spotsCount);

            RegisterVerticalGridEvents();
        }
        private void RegisterVerticalGridEvents()
        {
            UnRegisterVerticalGridEvents();
            VerticalGrid.VScrollPositionChanged += VerticalGrid_VScrollPositionChanged;
            VerticalGrid.Selection.SelectionChanged += OnVerticalGridSelectionChanged;
            VerticalGrid.MouseMove += OnVerticalGridMouseMove;
            VerticalGrid.DragEnter += OnVerticalGridDragEnter;
            VerticalGrid.DragDrop += new DragEventHandler(OnVerticalGridDragDrop);
            VerticalGrid.DragOver += new DragEventHandler(OnVerticalGridDragOver);
            VerticalGrid.DragLeave += OnVerticalGridDragLeave;
        }

        private void UnRegisterVerticalGridEvents()
        {
            VerticalGrid.VScrollPositionChanged -= VerticalGrid_VScrollPositionChanged;
            VerticalGrid.Selection.SelectionChanged -= OnVerticalGridSelectionChanged;
            VerticalGrid.MouseMove -= OnVerticalGridMouseMove;
            VerticalGrid.DragEnter -= OnVerticalGridDragEnter;
            VerticalGrid.DragDrop -= new DragEventHandler(OnVerticalGridDragDrop);
            VerticalGrid.DragOver -= new DragEventHandler(OnVerticalGridDragOver);
            VerticalGrid.DragLeave -= OnVerticalGridDragLeave;
        }


        private void RedimVerticalGrid(int spotsCount)
        {
            // Uses the same row formula as the horizontal grid, so block rows share indices across
            // the two grids.
            VerticalGrid.Redim(StaticVerticalGridRows + advertisingGridView.RowsCount + BottomEmptyRow, StaticVerticalGridAdditionCols + spotsCount);

            // Row 0 is cleared first, so header cells and their spans from an earlier layout don't
            // overlap the new headers.
            for(int c = 0; c < (spotsCount + StaticVerticalGridAdditionCols); c++)
            {
                VerticalGrid[0, c] = null;
            }

            VerticalGrid.FixedRows = StaticVerticalGridRows;
            VerticalGrid.Selection.EnableMultiSelection = false;

            VerticalGrid[0, 0] = CreateColumnHeader(Properties.Resources.Str_AdversitimentSpotsColumnTitle, ColumnType.Normal, false);
            // The spots title spans columns 0 through spotsCount. The remaining-time column
            // follows at spotsCount + 1 and the busy-time column at spotsCount + 2.
            VerticalGrid[0, 0].ColumnSpan = spotsCount + 1;
            VerticalGrid[0, 0].RowSpan = StaticVerticalGridRows;

            VerticalGrid[0, spotsCount + 1] = CreateColumnHeader(Properties.Resources.Str_AdversitimentRemainColumnTitle, ColumnType.Normal, false);
            VerticalGrid[0, spotsCount + 1].Column.Width = 60;
            VerticalGrid[0, spotsCount + 1].Column.AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSizeView;
            VerticalGrid[0, spotsCount + 1].RowSpan = StaticVerticalGridRows;
            // The remaining-time and busy-time columns are shown or hidden according to the user's
            // vertical grid column settings.
            VerticalGrid[0, spotsCount + 1].Column.Visible = 
                CurrentComponent.Settings.GetVerticalGridColumnByType(VerticalGridColumn.FreeTimeColumn).Visible;

            VerticalGrid[0, spotsCount + 2] = CreateColumnHeader(Properties.Resources.Str_AdversitimentBusyColumnTitle, ColumnType.Normal, false);
            VerticalGrid[0, spotsCount + 2].Column.Width = 60;
            VerticalGrid[0, spotsCount + 2].Column.AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSizeView;
            VerticalGrid[0, spotsCount + 2].RowSpan = StaticVerticalGridRows;
            VerticalGrid[0, spotsCount + 2].Column.Visible = 
                CurrentComponent.Settings.GetVerticalGridColumnByType(VerticalGridColumn.OccupationTimeColumn).Visible;

            VerticalGrid[VerticalGrid.RowsCount - 1, 0] = CreateColumnFooter();
            VerticalGrid[VerticalGrid.RowsCount - 1, 0].ColumnSpan = this.VerticalGrid.ColumnsCount;
        }

        #endregion

        /// <summary>
        /// Converts a grid position to block coordinates by removing the horizontal grid's fixed
        /// columns and rows. First is the column and Second is the row, so a cell at column
        /// StaticHorizGridCols + 2 maps to block column 2.
        /// </summary>
        private GridBlock GetGridBlock(Pair<int, int> blockPosition)
        {
            int blockColumn = blockPosition.First - StaticHorizGridCols;
            int blockRow = blockPosition.Second - StaticHorizGridRows;

            return advertisingGridView.GetBlock(blockColumn, blockRow);
        }

        private void OnHorizontalGridMouseMove(object sender, MouseEventArgs e)
        {
            Position p = HorizontalGrid.PositionAtPoint(e.Location);
            // Conflict information follows the cell under the cursor, not the selection.
            ShowConflictsInformation(HorizontalGrid[p]);
        }

        private void AutoScrollEnable(Grid grid, bool enable)
        {
            if (grid == null)
                return;
            if (grid.Controller == null)
                return;

            // Auto-scroll belongs to the grid's MouseSelection controller. The method does nothing
            // when the grid, its controller chain or that controller is absent.
            MouseSelection selectionController = (MouseSelection)grid.Controller.FindController(typeof(MouseSelection));
            if (selectionController == null)
                return;

            if (enable)
            {
                selectionController.StartAutoScroll(grid);
            }
            else
            {
                selectionController.StopAutoScroll();
            }
        }

        private bool CanSpotDragDrop(ReferenceSet<Phonogram>.ReferenceItem spotRef)
        {
            // спот с позицией > chane нельзя перенести
            var pa = spotRef[AdvertisingSchedule.Id];

            // Only placements ordered before PositionAttribute.PlacementType.change in the enum
            // allow a drag. The spot's attribute is looked up by this schedule's id.
            return pa.Placement < PositionAttribute.PlacementType.change;
        }

        private void OnVerticalGridMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Debug.WriteLine("MouseButtons.Left");
                // A drag starts from the active selection, not from the cell under the cursor, and
                // only a spot cell qualifies. An empty cell or a cell with a null Tag or CellState
                // Tag ends it here.
                var cell = VerticalGrid[VerticalGrid.Selection.ActivePosition];
                if (cell == null) return;
                if (cell.Tag == null) return;
                if (cell.Tag is CellState) return;

                var blockPosition = GetSelectedGridBlock(VerticalGrid);
                var block = GetGridBlock(blockPosition);
                if (block == null)
                    return;
                // Spots in a block whose day is closed can't be dragged.
                if (this.advertisingGridView.IsDayClosed(block))
                    return;

                if (verticalGridMultiSelection.Spots.Count == 0)
                    return;

                // The tooltip is turned off for the drag and turned back on in
                // OnVerticalGridDragLeave.
                VerticalGrid.ToolTip.Active = false;
                this.VerticalGrid.AllowDrop = true;
                // DoDragDrop blocks until the drop ends. The payload carries the multi-selected
                // spots and the active grid position they were dragged from.
                DragDropEffects effect = this.VerticalGrid.DoDragDrop(new DragDropData(verticalGridMultiSelection.Spots, VerticalGrid.Selection.ActivePosition), DragDropEffects.Move);
            }
            else
            {
                // With no left button held, any auto-scroll started by a selection drag is stopped
                // before hover information is shown.
                AutoScrollEnable(VerticalGrid, false);

                var p = VerticalGrid.PositionAtPoint(e.Location);

                ShowTooltipInformation(VerticalGrid[p], e.Location);
                ShowConflictsInformation(VerticalGrid[p]);
            }
        }

        private void OnVerticalGridDragLeave(object sender, EventArgs e)
        {
            VerticalGrid.ToolTip.Active = true;
        }

        #endregion
    }
}
