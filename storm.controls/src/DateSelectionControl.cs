/*
 * Popup filter that lets the user pick a date range for a grid column through a
 * DateSelectionField. Update loads the first DateFilter among the column's current filter values
 * into the field. Fill writes the field's range back, or removes the column's filters when the two
 * bounds are equal. The field's OK and Cancel clicks are relayed as Applied and Hidden with this
 * object as sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace storm.controls
{
	public class DateSelectionControl : IGridPopupControl
	{
		DateSelectionField m_DateSelectionField;

		public DateSelectionControl()
		{
			m_DateSelectionField = new DateSelectionField();
			m_DateSelectionField.OkClick += new EventHandler(DateSelectionField_OkClick);
			m_DateSelectionField.CancelClick += new EventHandler(DateSelectionField_CancelClick);
		}

		public bool IsSelectValueProcess
		{
			get
			{
				return m_DateSelectionField.IsSelectValueProcess;
			}
		}
		
		void DateSelectionField_OkClick(object sender, EventArgs e)
		{
			if (Applied!=null)
			{
				Applied(this, EventArgs.Empty);
			}
		}

		void DateSelectionField_CancelClick(object sender, EventArgs e)
		{
			if (Hidden !=null)
			{
				Hidden(this, EventArgs.Empty);
			}
		}

		#region IFilterControl Members

		public event EventHandler Hidden;

		public event EventHandler Applied;

		public Size GetPreferredSize(Size proposedSize)
		{
			// Fixed popup size, whatever size is proposed.
			return new Size(185, 165);
		}

		public void Clear()
		{
		}

		public void Update(DataGridViewEx grid, string prop, IList<object> values, Dictionary<object, string> valueMap, bool hasBlanks, bool all)
		{
			// The stored filter value must be null or an ICollection<object>; any other type
			// throws here.
			ICollection<object> filters = (ICollection<object>)grid.GetFilterValue(prop);
			if (filters == null)
				return;
			foreach (object filter in filters)
			{
				if (filter is DateFilter)
				{
					DateFilter dateFilter = (DateFilter)filter;
					m_DateSelectionField.BeginSelectionDate = dateFilter.beginDate;
					m_DateSelectionField.EndSelectionDate = dateFilter.endDate;
					// Only the first DateFilter is used; later ones are ignored.
					return;
				}
			}
		}

		public void Fill(DataGridViewEx grid, DataGridViewHeaderCellEx cell)
		{
			// EndSelectionDate is pushed to 23:59:59 of the end day, so picking the same day twice
			// gives a one-day filter, not equality; equality arises only when the end day falls
			// before the begin day.
			if (m_DateSelectionField.BeginSelectionDate == m_DateSelectionField.EndSelectionDate)
			{
				grid.RemoveFilters(cell.OwningColumn.DataPropertyName);
			}
			else
			{
				DateFilter dateFilter = new DateFilter(m_DateSelectionField.BeginSelectionDate, m_DateSelectionField.EndSelectionDate); 
				grid.SetFilter(cell.OwningColumn.DataPropertyName, dateFilter);
			}
		}

		public System.Windows.Forms.Control Control
		{
			get { return m_DateSelectionField; }
		}

		protected virtual void OnHidden(EventArgs e)
		{
			if (Hidden != null)
				Hidden(this, e);
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			m_DateSelectionField.Dispose();
		}
		#endregion
	}
}
