using System;

namespace storm.controls
{
	/// <summary>
	/// A grid column whose header cell (DataGridViewHeaderCellEx) offers a filter.
	/// </summary>
	public interface IFilterColumn
	{
		/// <summary>
		/// The filter pop-up of the column; a change raises FilterChanged.
		/// </summary>
		FilterType FilterType { get; set; }

		event EventHandler FilterChanged;

		bool IsFilter { get; }

		void ClearFilter();
	}
}
