namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The columns of the schedule's horizontal grid (the blocks by day) that may be hidden.
	/// </summary>
	public enum HorizontalGridColumn
	{
		TimeColumn,
		TypeColumn,
		DurationColumn,
		BroadcastColumn,
		FreeTimeColumn
	}

	/// <summary>
	/// The columns of the schedule's vertical grid (the spots of a day's blocks) that may be hidden.
	/// </summary>
	public enum VerticalGridColumn
	{
		FreeTimeColumn,
		OccupationTimeColumn
	}
}
