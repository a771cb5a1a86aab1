/*
 * Popup text-mask filter for a grid column built on MaskSelectionField. Update restores the first
 * string among the column's filter values as the mask. Fill removes the column's filters when the
 * field reports IsSelectAll, and otherwise stores the mask string as the filter value. OK, Cancel
 * and text changes on the field are relayed as Applied, Hidden and TextChangedEvent with this
 * object as sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace storm.controls
{
	public class FilterSelectionControl : IGridPopupControl
	{
		MaskSelectionField m_MaskFilter;

		public FilterSelectionControl()
		{
			m_MaskFilter = new MaskSelectionField();
			m_MaskFilter.OkClick += new EventHandler(MaskSelectionField_OkClick);
			m_MaskFilter.CancelClick += new EventHandler(MaskSelectionField_CancelClick);
			m_MaskFilter.TextChangedEvent += new EventHandler(MaskSelectionField_TextChanged);
		}

		/// <summary>
		/// Lets listeners react to the field's TextChangedEvent before OK is pressed, with this
		/// control as sender.
		/// </summary>
		void MaskSelectionField_TextChanged(object sender, EventArgs e)
		{
			if (TextChangedEvent != null)
			{
				TextChangedEvent(this, EventArgs.Empty);
			}
		}

		void MaskSelectionField_OkClick(object sender, EventArgs e)
		{
			if (Applied != null)
			{
				Applied(this, EventArgs.Empty);
			}
		}

		void MaskSelectionField_CancelClick(object sender, EventArgs e)
		{
			if (Hidden != null)
			{
				Hidden(this, EventArgs.Empty);
			}
		}

		#region IFilterControl Members

		public event EventHandler Hidden;
		public event EventHandler Applied;
		public event EventHandler TextChangedEvent;


		public Size GetPreferredSize(Size proposedSize)
		{
			// Smaller than the range and date popups.
			return new Size(183, 70);
		}

		public void Clear()
		{
		}

		public void Update(DataGridViewEx grid, string prop, IList<object> values, Dictionary<object, string> valueMap, bool hasBlanks, bool all)
		{
			ICollection<object> filters = (ICollection<object>)grid.GetFilterValue(prop);
			if (filters == null)
				return;
			foreach (object filter in filters)
			{
				// The first string value is taken as the mask; non-string values are skipped.
				if (filter is string)
				{
					m_MaskFilter.MaskString = (string)filter;
					return;
				}
			}
		}

		public void Fill(DataGridViewEx grid, DataGridViewHeaderCellEx cell)
		{
			// When the field reports IsSelectAll, no mask applies, so the column's filters are
			// removed instead of stored.
			if (m_MaskFilter.IsSelectAll)
			{
				grid.RemoveFilters(cell.OwningColumn.DataPropertyName);
			}
			else
			{
				// Stored as a plain string, the type Update looks for when the popup reopens.
				object maskFilter = m_MaskFilter.MaskString;
				grid.SetFilter(cell.OwningColumn.DataPropertyName, maskFilter);
			}
		}

		public System.Windows.Forms.Control Control
		{
			get { return m_MaskFilter; }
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
			m_MaskFilter.Dispose();
		}
		#endregion
	}
}
