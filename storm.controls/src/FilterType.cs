namespace storm.controls
{
	/// <summary>
	/// The pop-up a filter column opens from its header: None shows no filter button.
	/// </summary>
	public enum FilterType
	{
		None,
		/// <summary>One value from a list (ComboPopupControl).</summary>
		Single,
		/// <summary>Several values from a checked list (CheckedPopupControl).</summary>
		Multiple,
		/// <summary>A text mask (FilterSelectionControl).</summary>
		RegularString,
		/// <summary>A date range (DateSelectionControl).</summary>
		DateTime,
		/// <summary>A numeric range (FilterRangeControl).</summary>
		Range
	}

	/// <summary>
	/// How ExternalStatusFilter joins the values of one property.
	/// </summary>
	public enum SplitType
	{
		OR,
		AND
	}
}
