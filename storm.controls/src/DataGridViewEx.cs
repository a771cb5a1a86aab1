/*
 * Extends the WinForms grid with per-column value filters and a filter drop-down button in each
 * column header. The grid keeps the chosen values per data property, turns them into a row-filter
 * expression on its BindingSource, and can save and load them as bytes. It also remembers the
 * current row and the last sort so it can restore them. Header cells draw the button, route mouse
 * presses either to sorting or to a popup control, and fill that popup with the distinct values of
 * their column. Some overrides adjust grid and header behaviour when running on Mono.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Wintellect.PowerCollections;
using RouterManualControl.Controls;

namespace storm.controls
{

	#region DataGridViewEx
	/// <summary>
	/// Expects its DataSource to be a BindingSource for filtering: UpdateFilters casts it without a
	/// check.
	/// </summary>
	public class DataGridViewEx : DataGridView
    {
		/// <summary>
		/// The row the binding source last pointed at, kept as the DataRow behind a DataRowView, or
		/// null when the position is -1; OnSorted searches for it to move the position back after a
		/// sort.
		/// </summary>
		private object key;

		/// <summary>
		/// Starts with no remembered sort, so RestoreSortOrder does nothing until a sort has
		/// happened.
		/// </summary>
		public DataGridViewEx()
		{
			// Turn on Double Bufferring
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();

			DefaultSortedColumn = string.Empty;
			DefaultSortedOrder = SortOrder.None;
		}

		/// <summary>
		/// True while any value filter or any blank filter is set, on any column.
		/// </summary>
		public bool FilterSet
		{
			get { return filters.Count != 0 || blanks.Count != 0; }
		}

		/// <summary>
		/// Filter values per data property name; with false, each value is kept once per key, so
		/// adding a value twice leaves one entry.
		/// </summary>
		private MultiDictionary<string, object> filters = new MultiDictionary<string, object>(false);
		/// <summary>
		/// Property names whose filter also matches null or empty cells; these live apart from the
		/// values because a null cannot be stored in filters.
		/// </summary>
		private Set<string> blanks = new Set<string>();

		#region Добавлено допольнительное контекстное меню на хидеры
		/// <summary>
		/// Column chooser shown when a header or the top-left cell is right-clicked.
		/// </summary>
		private DataGridViewColumnSelector headerContextMenu = new DataGridViewColumnSelector();
		#endregion
		
		#region Новые свойства
		/// <summary>
        /// Название колонки по умочанию, на которую нужно сортировать таблицу
        /// </summary>
		public string DefaultSortedColumn { get; set; }
		/// <summary>
        /// Порядок сортировки таблицы по умолчанию
        /// </summary>
		public SortOrder DefaultSortedOrder { get; set; }
		#endregion

		/// <summary>
		/// After a sort, records the sort for RestoreSortOrder, then walks the list to find the row
		/// held in key and sets the binding position to its index, so the same record stays
		/// current.
		/// </summary>
		protected override void OnSorted(EventArgs e)
		{
			// Фиксируем колонку по которой сортируется список, что бы потом переварить сортировку после обновления таблицы
			base.OnSorted(e);


			// * no data bound yet?
			if (!(DataSource is BindingSource src))
				return;

			// Assumes a sorted column exists once OnSorted runs.
			DefaultSortedColumn = SortedColumn.Name;
			DefaultSortedOrder = SortOrder;
			int current = 0;
			foreach (object item in src.List)
			{
				// A DataRowView and the stored DataRow count as the same record when every field
				// matches, compared position by position through ItemArray.
				if (item is DataRowView && key is DataRow)
				{
					bool equals = true;
					DataRowView itemView = item as DataRowView;
					DataRow keyRow = key as DataRow;

					if (keyRow.RowState == DataRowState.Deleted)
						continue;

					for (int i = 0; i < itemView.Row.ItemArray.Length; i++)
					{
						if (!itemView.Row[i].Equals(keyRow[i]))
						{
							equals = false;
							break;
						}
					}
					if (equals)
					{
						src.Position = current;
						return;
					}
				}

				// Covers keys that are not DataRows, such as plain objects from src.Current.
				if (item.Equals(key) || item == key)
				{
					//value found
					src.Position = current;
					return;
				}
				current++;
			}
		}

		/// <summary>
		/// Hooks PositionChanged so key follows the current row of each new BindingSource.
		/// </summary>
		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);

			if (DataSource is BindingSource src)
			{
				src.PositionChanged += new EventHandler(DataGridViewEx_PositionChanged);
			};
		}

		/// <summary>
		/// Saves the row under the new position; a DataRowView is unwrapped to its DataRow so the
		/// saved row can still be matched after a sort.
		/// </summary>
		private void DataGridViewEx_PositionChanged(object sender, EventArgs e)
		{
			BindingSource src = (BindingSource)sender;

			if (src.Position >= 0)
			{
				key = src.Current;

				if (key is DataRowView)
				{
					key = ((DataRowView)key).Row;
				}
			}
			else
			{
				key = null;
			}
		}

		/// <summary>
		/// True when the property has at least one value filter or a blank filter.
		/// </summary>
		internal bool HasFilters(string property)
		{
			return filters.ContainsKey(property) || blanks.Contains(property);
		}

		/// <summary>
		/// A null value stands for the blank filter of that property.
		/// </summary>
		internal bool HasFilter(string property, object value)
		{
			if (value == null)
				return blanks.Contains(property);
			else
				return filters[property].Contains(value);
		}

		/// <summary>
		/// Adds one more allowed value to a column (values of one column are ORed) and reapplies
		/// the filter at once.
		/// </summary>
		internal void AddFilter(string property, object value)
		{
			if (value == null)
				blanks.Add(property);
			else
				filters.Add(property, value);

			UpdateFilters();
		}

		/// <summary>
		/// Replaces all filters of a column with a single value, or with only the blank filter when
		/// value is null.
		/// </summary>
		internal void SetFilter(string property, object value)
		{
			filters.Remove(property);
			blanks.Remove(property);

			if (value == null)
				blanks.Add(property);
			else
				filters.Add(property, value);

			UpdateFilters();
		}

		/// <summary>
		/// Removes one value, or the blank filter when value is null, and reapplies the filter.
		/// </summary>
		internal void RemoveFilter(string property, object value)
		{
			if (value == null)
				blanks.Remove(property);
			else
				filters.Remove(property, value);

			UpdateFilters();
		}

		/// <summary>
		/// Drops every filter of the column, values and blank alike.
		/// </summary>
		internal void RemoveFilters(string property)
		{
			filters.Remove(property);
			blanks.Remove(property);

			UpdateFilters();
		}

		/// <summary>
		/// Builds the row-filter expression: the entries of one column are joined with " or ", and
		/// the column groups with " and ". Example: status 1 and 2 plus blank, and name 'ab*', give
		/// (status=1 or status=2 or LEN(...)=0) and (name like 'ab%').
		/// </summary>
		internal void UpdateFilters()
		{
			BindingSource src = (BindingSource)DataSource;

			// With no filters left, the source filter is cleared entirely.
			if (filters.Count == 0 && blanks.Count == 0)
			{
				src.Filter = null;
				src.RemoveFilter();
				return;
			}

			List<string> columnFilters = new List<string>();

			// Add column filters
			Set<string> columns = new Set<string>(filters.Keys);
			columns.AddMany(blanks);

			foreach (string column in columns)
			{
				List<string> entryFilters = new List<string>();

				foreach (object filter in filters[column])
				{
					// Generate sql for filter and add to entry filters
					string sql = "";
					// Tested before IFormattable because DateTime is IFormattable too. Matches one
					// second: 12:00:00 gives >= 12:00:00 AND < 12:00:01.
					if (filter is DateTime dateTime)
					{
						sql = string.Format("{0} >= #{1}# AND {0} < #{2}#", column,
							dateTime.ToString(DateTimeFormatInfo.InvariantInfo),
							dateTime.AddSeconds(1).ToString(DateTimeFormatInfo.InvariantInfo));
					}
					else if (filter is string)
					{	// like검색인 경우(user name filter)
                        // A '*' becomes the '%' wildcard and quotes are doubled. For userName the
                        // text is wrapped in %: "ab" gives like '%ab%'; other columns use it as
                        // given, so "ab" matches only exactly "ab".
                        if (column == "userName")
                            sql = string.Format("{0} like '%{1}%'", column, ((string)filter).Replace('*', '%').Replace("'", "''"));
                        else
                            sql = string.Format("{0} like '{1}'", column, ((string)filter).Replace('*', '%').Replace("'", "''"));
					}
					else if (filter is IFormattable)
					{
						// Numbers are written with the invariant culture and "g" format, so 1.5
						// stays 1.5 and not 1,5.
						IFormattable formattable = (IFormattable)filter;
						sql = string.Format("{0}={1}", column, formattable.ToString("g", NumberFormatInfo.InvariantInfo));
					}
					else if (filter is DateFilter)
					{
						DateFilter dateFilter = (DateFilter)filter;
						// Inclusive range between the two dates, written with invariant
						// formatting.
						sql = string.Format("{0} >= #{1}# AND {0} <= #{2}#",
							column,
							dateFilter.beginDate.ToString(DateTimeFormatInfo.InvariantInfo),
							dateFilter.endDate.ToString(DateTimeFormatInfo.InvariantInfo));
					}
					else if (filter is RangeFilter)
					{
						RangeFilter rangeFilter = (RangeFilter)filter;
						sql = string.Format("{0} >= {1} AND {0} <= {2}",
							column,
							rangeFilter.beginGap.ToString(NumberFormatInfo.InvariantInfo),
							rangeFilter.endGap.ToString(NumberFormatInfo.InvariantInfo));
					}
					else if (filter is ExternalStatusFilter)
					{
						// The status filter builds its own expression; an empty one is skipped, so
						// it adds no entry.
						sql = ((ExternalStatusFilter)filter).GetSplitFilter(SplitType.OR);
						if (string.IsNullOrEmpty(sql))
							continue;
					}
					else
						sql = string.Format("{0}={1}", column, filter.ToString());

					entryFilters.Add(sql);
				}

				if (blanks.Contains(column))
				{
					// Matches null and empty cells: the value is converted to text, null becomes
					// '', and its length must be zero.
					entryFilters.Add(string.Format("LEN(ISNULL(CONVERT([{0}],'System.String'),''))=0", column));
				}

				// The parentheses keep each column's ORs grouped when columns are joined with "
				// and ".
				string columnFilter = string.Join(" or ", entryFilters.ToArray());
				columnFilters.Add("(" + columnFilter + ")");
			}

			// An expression the source rejects clears the filter instead of propagating the error.
			try
			{
				src.Filter = string.Join(" and ", columnFilters.ToArray());
			}
			catch
			{
				src.Filter = null;
			}
		}

		/// <summary>
		/// Returns -1 when no row is selected.
		/// </summary>
		public int GetFirstSelectedRowIndex()
		{
			if (SelectedRows.Count <= 0)
				return -1;

			return SelectedRows[0].Index;
		}

		/// <summary>
		/// An index outside the rows clears the current cell instead.
		/// </summary>
		public void SelectRow(int rowIndex)
		{
			if (rowIndex >= 0 && rowIndex < RowCount)
			{
				Rows[rowIndex].Selected = true;
				// The current cell goes to the first visible cell because a hidden cell cannot be
				// current.
				CurrentCell = GetFirstVisibleCell(Rows[rowIndex]);
			}
			else
				CurrentCell = null;
		}

		private DataGridViewCell GetFirstVisibleCell(DataGridViewRow row)
		{
			foreach (DataGridViewCell cell in row.Cells)
			{
				if (cell.Visible)
					return cell;
			}

			return null;
		}

		public void AddExternalFilter(string property, object value)
		{
			AddFilter(property, value);
		}

		public void RemoveExternalFilter(string property, object value)
		{
			RemoveFilter(property, value);
		}

		/// <summary>
		/// Sets a single value: a column without filters gets it added, and one with filters has
		/// its value list replaced by this one value.
		/// </summary>
		public void UpdateExternalFilters(string property, object value)
		{
			if (!HasFilters(property))
				AddFilter(property, value);
			else
			{
				// A blank filter already on this column stays in place.
				filters[property] = new object[] { value };
				UpdateFilters();
			}
		}

		public bool HasExternalFilters(string property)
		{
			return HasFilters(property);
		}

		/// <summary>
		/// Returns the collection of values for the property, not a single value, or null when it
		/// has none.
		/// </summary>
		public object GetFilterValue(string property)
		{
			if (!filters.ContainsKey(property))
				return null;

			return filters[property];
		}

		/// <summary>
		/// 필터 값만 Binary값을 리턴
		/// </summary>
		/// <returns></returns>
		public byte[] GetBinaryFromFilter()
		{
			byte[] bin = null;

			// Null stands for no filters. Only the value filters are serialized; blank filters are
			// not included.
			if (filters.Count == 0)
				return bin;

			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, filters);
				bin = stream.ToArray();
			}
			return bin;
		}

		/// <summary>
		/// Binary값으로 SetFilter
		/// </summary>
		/// <param name="data"></param>
		public void SetFilterFromBinary(byte[] data)
		{
			// No data is what GetBinaryFromFilter gives for no filters.
			using (MemoryStream stream = new MemoryStream(data ?? new byte[0]))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				try
				{
					// Null data resets to no value filters. A failed read leaves the previous
					// filters in place; blank filters are never touched here.
					filters = data == null ? new MultiDictionary<string, object>(false) : (MultiDictionary<string, object>)formatter.Deserialize(stream);
					UpdateFilters();
				}
				catch (Exception)
				{
					//역직렬화 실패시 오류는 처리하지 않는다.
				}
			}
		}

		/// <summary>
		/// 원래 Sort 했던 정렬 순서로 다시 정렬
		/// </summary>
		public void RestoreSortOrder()
		{
			// Reapplies the sort recorded by OnSorted; nothing happens when no sort was recorded.
			if (DefaultSortedOrder == SortOrder.None || string.IsNullOrEmpty(DefaultSortedColumn))
				return;

			Sort(Columns[DefaultSortedColumn], DefaultSortedOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// A right click selects the row under the mouse first, so a context menu acts on
				// that row; on a header the row index is -1, which clears the current cell.
				HitTestInfo hti = HitTest(e.X, e.Y);
				ClearSelection();
				SelectRow(hti.RowIndex);
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				HitTestInfo hti = HitTest(e.X, e.Y);

				// Right-clicks on headers open the column chooser and are not passed to the base
				// grid.
				if (hti.Type == DataGridViewHitTestType.ColumnHeader
					|| hti.Type == DataGridViewHitTestType.TopLeftHeader)
				{
					// Mono's Show leaves SourceControl, which the selector reads, unset.
					if (OnMono)
						typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(headerContextMenu, new object[] { this });
					headerContextMenu.Show(this, e.X, e.Y);
				}
				else
				{
					base.OnMouseUp(e);
				}
			}
			else
				base.OnMouseUp(e);
		}

		/// <summary>
		/// Mono's grid, which differs from .NET's in how it treats header cells.
		/// </summary>
		internal static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			// Lets the base raise its click event before the cell sees the click.
			base.OnColumnHeaderMouseClick(e);

			// Mono's grid hands no mouse event to a header cell, only this click: pass it on.
			if (OnMono && Columns[e.ColumnIndex].HeaderCell is DataGridViewHeaderCellEx headerCell)
				headerCell.OnHeaderClick(e);
		}
    }
    #endregion
    #region DataGridViewHeaderCellEx


    /// <summary>
    /// Column header cell with a filter drop-down button on its right; the button shows only when
    /// ShowFilter holds, and clicks elsewhere sort the column.
    /// </summary>
    public class DataGridViewHeaderCellEx : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Which part of the cell the mouse is over: the filter button (SortButton) or the rest of
        /// the header.
        /// </summary>
        private enum Area
        {
            None,
            HeaderCell,
            SortButton
        }

        // Header와의 간격 지정
        private const int filterSpacing = 4;
        // Filter Image File
        private static readonly Image filterIcon;
        /// <summary>
        /// Loads the filter image once, as an embedded resource of this assembly.
        /// </summary>
        static DataGridViewHeaderCellEx()
        {
            filterIcon = new Bitmap(typeof(DataGridViewHeaderCellEx), "img.filter1.png");
        }

        /// <summary>
        /// Borderless window that hosts the filter control; each cell owns its own.
        /// </summary>
        private readonly PopupForm popupForm;

        /// <summary>
        /// Filter control chosen by FilterChanged for the column's FilterType; null for
        /// FilterType.None.
        /// </summary>
        private IGridPopupControl popupControl;

        public DataGridViewHeaderCellEx()
        {
            popupForm = new PopupForm();
            popupForm.FormBorderStyle = FormBorderStyle.None;
            popupForm.ShowInTaskbar = false;

            popupForm.Deactivate += new EventHandler(popupForm_Deactivate);
            popupForm.Hidden += new EventHandler(popupFormHidden);
            popupForm.Applied += new EventHandler(popupFormApplied);

            // A new cell has no grid yet, so this call returns at once; OnDataGridViewChanged
            // builds the control later.
            FilterChanged();
        }

        private void popupFormHidden(object sender, EventArgs e)
        {
            popupControl_Hidden(sender, e);
        }

        private void popupFormApplied(object sender, EventArgs e)
        {
            popupControl_Applied(sender, e);
        }

        /// <summary>
        /// Losing focus closes the popup, except while the date control is still taking a
        /// selection.
        /// </summary>
        void popupForm_Deactivate(object sender, EventArgs e)
        {

			if (popupControl is DateSelectionControl dscCheck && dscCheck.IsSelectValueProcess)
				return;

            popupForm.Hide();
        }

        /// <summary>
        /// Reserves right padding while the button shows, so header text does not run under it.
        /// </summary>
        private void AdjustPadding()
        {
            Style.Padding = (ShowFilter) ? new Padding(0, 0, 20, 0) : Padding.Empty;
        }

        /// <summary>
        /// The button shows only on a DataGridViewEx bound to a BindingSource, in a column that
        /// implements IFilterColumn and has a filter type other than None.
        /// </summary>
        public bool ShowFilter
        {
            get
            {
                if (DataGridView == null || DataGridView.DataSource == null)
                    return false;
                if (!(DataGridView is DataGridViewEx))
                    return false;
                if (!(OwningColumn is IFilterColumn))
                    return false;
                if (!(DataGridView.DataSource is BindingSource))
                    return false;

                return (FilterType != FilterType.None);
            }
        }

        private FilterType FilterType
        {
            get
            {
                IFilterColumn filterColumn = OwningColumn as IFilterColumn;
                return filterColumn == null ? FilterType.None : filterColumn.FilterType;
            }
        }

        /// <summary>
        /// Handlers are removed before they are added so repeated calls never subscribe twice.
        /// </summary>
        protected override void OnDataGridViewChanged()
        {
            if (DataGridView != null && OwningColumn != null && OwningColumn is IFilterColumn)
            {
                ((IFilterColumn)OwningColumn).FilterChanged -= new EventHandler(filteredColumn_FilterChanged);
                DataGridView.DataSourceChanged -= new EventHandler(DataGridView_DataSourceChanged);
            }
            // Programmatic sorting keeps the grid from sorting on its own; clicks go through
            // SortByColumn.
            OwningColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            AdjustPadding();
            if (DataGridView != null && OwningColumn != null && OwningColumn is IFilterColumn)
            {
                ((IFilterColumn)OwningColumn).FilterChanged += new EventHandler(filteredColumn_FilterChanged);
                DataGridView.DataSourceChanged += new EventHandler(DataGridView_DataSourceChanged);
            }
            FilterChanged();
            base.OnDataGridViewChanged();
        }

        private void DataGridView_DataSourceChanged(object sender, EventArgs e)
        {
            AdjustPadding();
        }

        /// <summary>
        /// Rebuilds the popup content: the old control is unhooked, taken off the form and disposed
        /// before a new one is made for the current filter type.
        /// </summary>
        private void FilterChanged()
        {
            if (DataGridView == null)
                return;
            // Remove old control
            if (popupControl != null)
            {
                popupControl.Applied -= new EventHandler(popupControl_Applied);
                popupControl.Hidden -= new EventHandler(popupControl_Hidden);
                if (popupControl is FilterSelectionControl)
                {
                    ((FilterSelectionControl)popupControl).TextChangedEvent -= new EventHandler(popupControl_TextChanged);
                }
                popupForm.Controls.Remove(popupControl.Control);
                popupControl.Dispose();
            }

            switch (FilterType)
            {
                case FilterType.Single:
                    popupControl = new ComboPopupControl();
                    break;

                case FilterType.Multiple:
                    popupControl = new CheckedPopupControl();
                    break;

                // Free-text filters apply while typing, through the TextChangedEvent handler.
                case FilterType.RegularString:
                    FilterSelectionControl filter = new FilterSelectionControl();
                    filter.TextChangedEvent += new EventHandler(popupControl_TextChanged);
                    popupControl = filter;
                    break;

                case FilterType.DateTime:
                    popupControl = new DateSelectionControl();
                    break;

                case FilterType.Range:
                    popupControl = new FilterRangeControl();
                    break;

                case FilterType.None:
                    popupControl = null;
                    break;
            }

            // The control fills the whole popup form.
            if (popupControl != null)
            {
                popupControl.Applied += new EventHandler(popupControl_Applied);
                popupControl.Hidden += new EventHandler(popupControl_Hidden);
                popupControl.Control.Dock = DockStyle.Fill;
                popupForm.Controls.Add(popupControl.Control);
            }
            // Redraws the header so the button appears or disappears with the new type.
            DataGridView.InvalidateCell(this);
            AdjustPadding();
        }



        void filteredColumn_FilterChanged(object sender, EventArgs e)
        {
            FilterChanged();
        }

        void popupControl_Hidden(object sender, EventArgs e)
        {
            popupForm.Hide();
        }

        public bool IsFilter
        {
            get
            {
                return ((DataGridViewEx)this.DataGridView).FilterSet;
            }
        }

        /// <summary>
        /// Clears every filter of this column, then raises FilterUsed.
        /// </summary>
        public void ClearFilters()
        {
            ((DataGridViewEx)DataGridView).RemoveFilters(OwningColumn.DataPropertyName);
            if (FilterUsed != null)
            {
                FilterUsed.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fill hands the grid and this cell to the control so it can write its selection; the
        /// popup then closes and FilterUsed is raised.
        /// </summary>
        void popupControl_Applied(object sender, EventArgs e)
        {
            DataGridViewEx dataGridView = (DataGridViewEx)DataGridView;
            popupControl.Fill(dataGridView, this);
            popupForm.Hide();


            if (FilterUsed != null)
            {
                FilterUsed.Invoke(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Same as Applied but keeps the popup open, so text filters update while typing.
        /// </summary>
        void popupControl_TextChanged(object sender, EventArgs e)
        {
            DataGridViewEx dataGridView = (DataGridViewEx)this.DataGridView;
            popupControl.Fill(dataGridView, this);

            if (FilterUsed != null)
            {
                FilterUsed.Invoke(this, EventArgs.Empty);
            }
        }

        private bool IsFilterUsed
        {
            get { return ((DataGridViewEx)this.DataGridView).HasFilters(OwningColumn.DataPropertyName); }
        }

        /// <summary>
        /// Draws the header, then the drop-down button: pressed while held, hot while this column
        /// has a filter, normal otherwise; a plain combo button is drawn without visual styles.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            if (ShowFilter)
            {
                DataGridViewEx gv = (DataGridViewEx)DataGridView;
                Rectangle filterBounds = GetFilterBounds(cellBounds);

                if (Application.RenderWithVisualStyles)
                {
                    VisualStyleElement style = null;

                    if (pushed)
                        style = VisualStyleElement.ComboBox.DropDownButton.Pressed;
                    else if (gv.HasFilters(OwningColumn.DataPropertyName))
                        style = VisualStyleElement.ComboBox.DropDownButton.Hot;
                    else
                        style = VisualStyleElement.ComboBox.DropDownButton.Normal;

                    VisualStyleRenderer renderer = new VisualStyleRenderer(style);
                    renderer.DrawBackground(graphics, filterBounds);
                }
                else
                {
                    ButtonState state = pushed ? ButtonState.Pushed : ButtonState.Normal;
                    ControlPaint.DrawComboButton(graphics, filterBounds, state);
                }


				// A default font is supplied so the bold check below has one to read.
				if (null == Style.Font)
					Style.Font = new Font(FontFamily.GenericSansSerif, 8f);


                // Bold is set when the grid has filters and this column has one; it goes back to
                // regular only once the grid has no filters at all.
                if (IsFilter && IsFilterUsed && !Style.Font.Bold)
                    Style.Font = new Font(Style.Font, FontStyle.Bold);
                else if (!IsFilter && Style.Font.Bold)
                    Style.Font = new Font(Style.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// A 17×17 box, 4 pixels from the right edge and centred in height. Example: cell right 200
        /// and height 25 give x = 200 - 4 - 17 = 179 and y = (25 - 17) / 2 = 4.
        /// </summary>
        private Rectangle GetFilterBounds(Rectangle cellBounds)
        {
            Size filterArea = new Size(17, 17);

            return new Rectangle(cellBounds.Right - filterSpacing - filterArea.Width,
                (cellBounds.Height - filterArea.Height) / 2,
                filterArea.Width, filterArea.Height);
        }

        Area hover;

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if (ShowFilter)
            {
                Point p = new Point(e.X, e.Y);
                // Mouse coordinates are relative to the cell, so the bounds start at the origin.
                Rectangle cellBounds = new Rectangle(Point.Empty, Size);
                Rectangle filterBounds = GetFilterBounds(cellBounds);

                Area area = Area.None;
                if (filterBounds.Contains(p))
                {
                    area = Area.SortButton;
                }
                else
                {
                    area = Area.HeaderCell;
                }
                // The cell is repainted only when the hover area changes, not on every move.
                if (hover != area)
                {
                    DataGridView.InvalidateCell(this);
                    hover = area;
                }
            }
            base.OnMouseMove(e);
        }
        protected override void OnMouseLeave(int rowIndex)
        {
            hover = Area.None;
            DataGridView.InvalidateCell(this);
            base.OnMouseLeave(rowIndex);
        }

        /// <summary>
        /// Sorts ascending, or descending when this column is already sorted ascending, so repeated
        /// clicks toggle; a source that cannot sort, or a column with no data property, is left as
        /// it is.
        /// </summary>
        private void SortByColumn()
        {
            IBindingList list = DataGridView.DataSource as IBindingList;
            if (list == null || !list.SupportsSorting)
                return;

            ListSortDirection direction = ListSortDirection.Ascending;
            if (DataGridView.SortedColumn == OwningColumn &&
                DataGridView.SortOrder == SortOrder.Ascending)
            {
                direction = ListSortDirection.Descending;
            }

            if (!string.IsNullOrEmpty(OwningColumn.DataPropertyName))
                DataGridView.Sort(OwningColumn, direction);
        }
        bool pushed;
        Point pushPoint;
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // ignore clicks that are on the edge of the header cell
            Rectangle r = DataGridView.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            // Presses within 6 pixels of an edge of a resizable column are ignored so resizing
            // does not sort or open the filter.
            if (OwningColumn.Resizable == DataGridViewTriState.True)
            {
                if ((DataGridView.RightToLeft == RightToLeft.No && r.Width - e.X < 6)
                    || e.X < 6)
                {
                    return;
                }
            }

            // A left press on the header area sorts; a press on the button only marks it pushed
            // and saves the point, and the popup opens on release.
            if (e.Button == MouseButtons.Left)
            {
                if (hover == Area.HeaderCell || !ShowFilter)
                {
                    base.OnMouseDown(e);
                    SortByColumn();
                    return;
                }
                else if (hover == Area.SortButton)
                {
                    pushed = true;
                    pushPoint = e.Location;
                    this.DataGridView.InvalidateCell(this);
                    return;
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (hover == Area.HeaderCell || !ShowFilter)
                {
                    base.OnMouseUp(e);
                    return;
                }
                else if (hover == Area.SortButton)
                {
                    pushed = false;
                    // The popup opens only if the release is at the same point as the press, so a
                    // drag off the button does not open it.
                    if (e.Location == pushPoint)
                    {
                        OnFilterClick();
                    }
                    DataGridView.InvalidateCell(this);
                    return;
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Clicks on the button are swallowed so the grid does not treat them as header clicks; the
        /// next two overrides do the same.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (hover == Area.HeaderCell || !ShowFilter)
            {
                base.OnMouseClick(e);
            }
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            if (hover == Area.HeaderCell || !ShowFilter)
            {
                base.OnClick(e);
            }
        }

        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            if (hover == Area.HeaderCell || !ShowFilter)
            {
                base.OnContentClick(e);
            }
        }

        /// <summary>
        /// A header click that the grid did not hand to the cell: it moves, presses and releases
        /// the mouse on the cell, so that it sorts or opens the filter.
        /// </summary>
        internal void OnHeaderClick(DataGridViewCellMouseEventArgs e)
        {
            // The move comes first because it sets the hover area that decides whether the press
            // sorts or pushes the button.
            OnMouseMove(e);
            OnMouseDown(e);
            OnMouseUp(e);
        }

        /// <summary>
        /// The column's width: Mono's header cell gives every column header a width of 100.
        /// </summary>
        protected override Size GetSize(int rowIndex)
        {
            // Keeps the base height and uses the owning column's width.
            Size size = base.GetSize(rowIndex);
            return OwningColumn == null ? size : new Size(OwningColumn.Width, size.Height);
        }

        /// <summary>
        /// The header's own row is -1, which Mono's cell refuses to format: there the value's
        /// text is taken as it is.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Only the header row on Mono bypasses base formatting; all other cases use the base.
            if (rowIndex == -1 && DataGridViewEx.OnMono)
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// Opens the popup at the mouse, moved left or up when it would pass the primary screen's
        /// edge. Example: width 1920, mouse x 1800, popup 200 wide: 2000 &gt; 1920, so x = 1600.
        /// </summary>
        private void OnFilterClick()
        {
            Size size = popupControl.GetPreferredSize(Size.Empty);
            int mouseX = Control.MousePosition.X;
            int mouseY = Control.MousePosition.Y;

            // Only the primary screen's bounds are checked.
            if ((mouseX + size.Width) > Screen.PrimaryScreen.Bounds.Width)
            {
                mouseX = Control.MousePosition.X - size.Width;
            }
            if ((mouseY + size.Height) > Screen.PrimaryScreen.Bounds.Height)
            {
                mouseY = Control.MousePosition.Y - size.Height;
            }

            popupForm.Location = new Point(mouseX, mouseY);
            popupForm.Size = size;
            popupForm.StartPosition = FormStartPosition.Manual;
            popupForm.Show();
            popupForm.TopMost = true;
            popupControl.Control.Select();

            // The list of values is rebuilt every time the popup opens, so it reflects current
            // data.
            UpdateContextMenu();
			popupForm.Activate();
        }

        public event EventHandler FilterUsed;

        /// <summary>
        /// Collects the column's distinct values from all rows, sorts them by displayed text and
        /// passes them to the popup control along with whether any cell is blank.
        /// </summary>
        private void UpdateContextMenu()
        {
            BindingSource source = (BindingSource)DataGridView.DataSource;
            DataGridViewEx owner = (DataGridViewEx)DataGridView;

            popupControl.Clear();
            List<object> putInto = new List<object>();
            Set<object> uniquenessMaintainer = new Set<object>();

            // The filter is removed while values are collected so the list includes rows it hides;
            // list events are off meanwhile, and the filter is put back after, or cleared if it
            // fails.
            source.RaiseListChangedEvents = false;
            string filter = source.Filter;
            IList rows = source.List;
            source.RemoveFilter();
            bool containsNull = false;
            for (int i = 0; i < rows.Count; i++)
            {
                object row = rows[i];
                if (row is ICustomTypeDescriptor)
                {
                    // A row without this property, or one that is not a type descriptor, counts as
                    // a blank cell.
                    PropertyDescriptor descriptor = ((ICustomTypeDescriptor)row).GetProperties()[OwningColumn.DataPropertyName];
                    if (descriptor == null)
                        containsNull = true;
                    else
                    {
                        object val = descriptor.GetValue(row);

                        if (val == null || val.ToString() == string.Empty)
                            containsNull = true;
                        else
                        {
                            // Duplicates are dropped and the first-seen order is kept until the
                            // sort below.
                            foreach (object curVal in TryParseMultiplyValues(val, OwningColumn.DataPropertyName, ';'))
                            {
                                if (uniquenessMaintainer.Contains(curVal))
                                    continue;

                                uniquenessMaintainer.Add(curVal);
                                putInto.Add(curVal);
                            }
                        }
                    }
                }
                else
                    containsNull = true;
            }
            try
            {
                source.Filter = filter;
            }
            catch { source.Filter = null; }
            source.RaiseListChangedEvents = true;

            // Each value is formatted with the header style and row -1; the resulting text is used
            // for display and sorting.
            Dictionary<object, string> textMap = new Dictionary<object, string>();
            foreach (object key in putInto)
            {
                DataGridViewCellStyle style = this.Style;
                textMap.Add(key, this.GetFormattedValue(key, -1, ref style, null, null, DataGridViewDataErrorContexts.Formatting).ToString());
            }
            // Sorted by formatted text, so numbers sort as text: 10 comes before 9.
            putInto.Sort((a, b) => textMap[a].CompareTo(textMap[b]));

            // The last argument is true when the column has no filter yet.
            popupControl.Update(
                owner, OwningColumn.DataPropertyName,
                putInto, textMap, containsNull, !owner.HasFilters(OwningColumn.DataPropertyName));
        }

        /// <summary>
        /// For userName a cell can hold several names: "a; b;;c" yields a, b and c, trimmed, with
        /// empty parts dropped. Other columns yield the value unchanged.
        /// </summary>
        private IEnumerable<object> TryParseMultiplyValues(object val, string columnName, char separator)
        {
            if (columnName == "userName")//모듈 작업할 때 사용자 이름 검색(ProcessedUserFilter)을 위한 처리. ForeignKey가 아니라서 다중 선택을 리스트로 할 수 없다.
            {
                if (!(val is string) || ((string)val).Length == 0)
                    yield break;

                string[] nameList = ((string)val).Split(separator);

                foreach (var curUserName in nameList)
                {
                    var userName = curUserName.Trim();
                    if (!string.IsNullOrEmpty(userName)) yield return userName;
                }
            }
            else
                yield return val;
        }
    }

    #endregion


    /// <summary>
    /// Pairs an image id with its image and serializes both under the names "imageId" and "image".
    /// </summary>
    [Serializable]
    public class ImageViewPair : ISerializable
    {
        private int imageId;
        private Image image;


        public ImageViewPair()
        { }



        public ImageViewPair(int imageId, Image image)
        {
            this.imageId = imageId;
            this.image = image;
        }

        public int ImageId
        {
            get { return imageId; }
            set { imageId = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }



        #region ISerializable Members

        /// <summary>
        /// Deserialization constructor; reads the same two names that GetObjectData writes.
        /// </summary>
        protected ImageViewPair(SerializationInfo info, StreamingContext context)
        {
            imageId = info.GetInt32("imageId");
            image = (Image)info.GetValue("image", typeof(Image));           
        }

        /// <summary>
        /// Virtual so derived classes can add their own fields, calling this to keep the two base
        /// values.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("imageId", imageId);
            info.AddValue("image", image);          
        }

        #endregion
    }
}
