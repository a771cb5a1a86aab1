namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// How a column of the schedule's grids is shown.
	/// </summary>
	public class GridColumnSettings
	{
		public bool Visible { get; set; }
	}
}
