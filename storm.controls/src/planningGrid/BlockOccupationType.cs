namespace storm.controls.planningGrid {
	/// <summary>
	/// How a block's occupation is shown. MediaPlanner's schedule report only holds a field of this type;
	/// no caller names a value yet.
	/// </summary>
	public enum BlockOccupationType {
	}
}
