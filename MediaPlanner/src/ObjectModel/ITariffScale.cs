namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The price list that a spot type's tariffication edits, and the planner it is edited in.
	/// </summary>
	public interface ITariffScale
	{
		TariffScale TariffScale { get; }
		MediaPlannerControl Component { get; }
	}
}
