namespace MediaPlanner.Common
{
	/// <summary>
	/// The tag of a grid cell that holds no data (a header, a footer, a place without a block).
	/// </summary>
	public enum CellState
	{
		Disabled
	}
}
