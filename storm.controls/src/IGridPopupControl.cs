using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace storm.controls
{
	/// <summary>
	/// The filter control that a header cell shows in its PopupForm.
	/// Applied makes the cell call Fill and hide the pop-up; Hidden only hides it.
	/// </summary>
	public interface IGridPopupControl : IDisposable
	{
		event EventHandler Hidden;

		event EventHandler Applied;

		Size GetPreferredSize(Size proposedSize);

		void Clear();

		/// <summary>
		/// Called each time the pop-up opens, with the column's distinct values (sorted by text),
		/// their display texts, whether blanks occur and whether the column has no filter.
		/// </summary>
		void Update(DataGridViewEx grid, string prop, IList<object> values, Dictionary<object, string> valueMap, bool hasBlanks, bool all);

		/// <summary>
		/// Writes the control's choice into the grid's filters of the cell's column.
		/// </summary>
		void Fill(DataGridViewEx grid, DataGridViewHeaderCellEx cell);

		Control Control { get; }
	}
}
