/*
 * Popup filter that bounds a numeric grid column between two decimals through a
 * RangeSelectionField. Update copies the first RangeFilter among the column's current filter
 * values into the field. Fill, called on OK, stores a new RangeFilter for the column, or removes
 * the column's filters when begin is not below end. OK and Cancel on the field are relayed as
 * Applied and Hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace storm.controls
{
	/// <summary>
	/// Фильтр по диапазону значений
	/// </summary>
  public class FilterRangeControl : IGridPopupControl
	{
		RangeSelectionField RangeSelection;

    public FilterRangeControl()
		{
      this.RangeSelection = new RangeSelectionField();
      this.RangeSelection.OkClick += new EventHandler(RangeSelection_OkClick);
      this.RangeSelection.CancelClick += new EventHandler(RangeSelection_CancelClick);
		}

    void RangeSelection_OkClick(object sender, EventArgs e)
		{
			if (Applied != null)
			{
				Applied(this, EventArgs.Empty);
			}
		}

    void RangeSelection_CancelClick(object sender, EventArgs e)
		{
			if (Hidden != null)
			{
				Hidden(this, EventArgs.Empty);
			}
		}

		#region IFilterControl Members
		public event EventHandler Hidden;

		public event EventHandler Applied;

		public Size GetPreferredSize(Size proposedSize)
		{
			// Same fixed size as the date popup, whatever proposedSize is.
			return new Size(185, 165);
		}

		/// <summary>
		/// Does nothing, so the field keeps its last values between showings unless Update
		/// overwrites them.
		/// </summary>
		public void Clear()
		{
		}

    /// <summary>
    /// Обновление контролов при показе.
    /// Ищем в grid.GetFilterValue(prop) значение типа RangeFilter
    /// записываем значение в RangeSelection
    /// </summary>
    /// <param name="grid">Наш грид</param>
    /// <param name="prop">имя колонки</param>
    /// <param name="values"></param>
    /// <param name="valueMap"></param>
    /// <param name="hasBlanks"></param>
    /// <param name="all"></param>
		public void Update(DataGridViewEx grid, string prop, IList<object> values, Dictionary<object, string> valueMap, bool hasBlanks, bool all)
		{
			// Filter value must be null or an ICollection<object>; any other type throws an
			// InvalidCastException here.
			ICollection<object> filters = (ICollection<object>)grid.GetFilterValue(prop);
			if (filters == null)
				return;
			foreach (object filter in filters)
			{
				if (filter is RangeFilter)
				{
					RangeFilter _filter = (RangeFilter)filter;
					this.RangeSelection.BeginGap = _filter.beginGap;
          this.RangeSelection.EndGap = _filter.endGap;
					// The first RangeFilter wins; later ones are ignored.
					return;
				}
			}
		}

    /// <summary>
    /// Вызывается при нажатии OK
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="cell"></param>
		public void Fill(DataGridViewEx grid, DataGridViewHeaderCellEx cell)
		{
      // Empty or inverted ranges clear the column: begin 5 and end 5 removes, begin 5 and end 10
      // stores a filter.
      if (this.RangeSelection.BeginGap >= this.RangeSelection.EndGap)
			{
				grid.RemoveFilters(cell.OwningColumn.DataPropertyName);
			}
			else
			{
        RangeFilter rfilter = new RangeFilter(this.RangeSelection.BeginGap, this.RangeSelection.EndGap);
        grid.SetFilter(cell.OwningColumn.DataPropertyName, rfilter);
			}
		}

		public System.Windows.Forms.Control Control
		{
			get { return this.RangeSelection; }
		}

		/// <summary>
		/// Raises Hidden with the caller's args; the Cancel path raises it directly with
		/// EventArgs.Empty.
		/// </summary>
		protected virtual void OnHidden(EventArgs e)
		{
			if (this.Hidden != null)
				this.Hidden(this, e);
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
      this.RangeSelection.Dispose();
		}
		#endregion
	}
}
