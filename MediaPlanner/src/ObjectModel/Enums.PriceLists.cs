namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// What a base cost is for: a second of the spot, a showing of it whatever its length, or a
	/// showing at the ratio of the duration step that the spot's length falls in.
	/// </summary>
	public enum TarificationType
	{
		PerSecond,
		PerShow,
		PerStep
	}

	/// <summary>
	/// How a discount joins those before it: its percentage is added to theirs, or the prices
	/// are multiplied.
	/// </summary>
	public enum DiscountCombinationType
	{
		Addition,
		Multiplication
	}

	/// <summary>
	/// A discount on each spot, or on the plan's volume.
	/// </summary>
	public enum DiscountBaseType
	{
		SpotDiscount,
		VolumeDiscount
	}

	/// <summary>
	/// What a double click on a spot in the schedule does.
	/// </summary>
	public enum DoubleClickActions
	{
		NoneAction,
		SpotPlayAction,
		SpotPropertyAction,
		OpenMediaplanAction,
		AddSpotAction
	}

	/// <summary>
	/// The operations that may ask for confirmation; the settings list them in this order.
	/// </summary>
	public enum CommitedOperations
	{
		First,
		Second,
		Third,
		Fourth
	}
}
