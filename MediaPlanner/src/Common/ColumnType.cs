namespace MediaPlanner.Common
{
	/// <summary>
	/// How a header of the schedule's grids looks: an ordinary one, or one that marks an error.
	/// </summary>
	public enum ColumnType
	{
		None,
		Normal,
		Error
	}
}
