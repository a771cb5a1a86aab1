/*
 * Text box column that installs DataGridViewHeaderCellEx as its header and exposes that header's
 * filter state through IFilterColumn. The header's FilterUsed is re-raised with the column as
 * sender. FilterType is kept on the column and raises FilterChanged only when the value changes.
 */
using System;
using System.Windows.Forms;

namespace storm.controls
{
	public class DataGridViewTextBoxColumnEx : DataGridViewTextBoxColumn, IFilterColumn
	{
		public DataGridViewTextBoxColumnEx()
			:base()
		{
			// hack: set the header cell to be our advanced header cell.
			HeaderCell = new DataGridViewHeaderCellEx();
			((DataGridViewHeaderCellEx)HeaderCell).FilterUsed += new EventHandler(DataGridViewTextBoxColumnEx_FilterUsed);

		}

		void DataGridViewTextBoxColumnEx_FilterUsed(object sender, EventArgs e)
		{
			if (FilterUsed != null)
				FilterUsed(this, EventArgs.Empty);
		}

		public event EventHandler FilterUsed;

		#region IFilterColumn Members

		public bool IsFilter
		{
			get
			{
				// Cast assumes HeaderCell is still a DataGridViewHeaderCellEx; another header cell
				// type makes this throw.
				return ((DataGridViewHeaderCellEx)HeaderCell).IsFilter;
			}
		}

		public void ClearFilter()
		{
			((DataGridViewHeaderCellEx)HeaderCell).ClearFilters();
		}

		private FilterType filterType;
		[System.ComponentModel.DefaultValue(FilterType.None)]
		public FilterType FilterType
		{
			get
			{
				return filterType;
			}
			set
			{
				if (filterType == value)
					return;
				filterType = value;
				if (FilterChanged != null)
					FilterChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler FilterChanged;
		#endregion

		public override object Clone()
		{
			DataGridViewTextBoxColumnEx cloned = (DataGridViewTextBoxColumnEx)base.Clone();
			// base.Clone copies the standard column settings; the private field is copied by hand
			// so the clone keeps its filter type without raising FilterChanged.
			cloned.filterType = this.filterType;
			return cloned;
		}
	}

}
