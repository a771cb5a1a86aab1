namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A position as the schedule handles it: where the spot is placed in its block and how far
	/// the broadcast has taken it.
	/// </summary>
	public partial class PositionAttribute
	{
		/// <summary>
		/// How far the broadcast has taken a position; the order matters: from change on, the
		/// traffic department has the position and it no longer moves with the plan.
		/// </summary>
		public enum PlacementType
		{
			planned,
			change,
			placed
		}

		/// <summary>The Id of the position's own attributes in a schedule, -1 for the common ones.</summary>
		public int Id { get; set; } = -1;
		public PlacementType Placement { get; set; }
		public TrailerPlacementMethod PlacementMethod { get; set; }
	}
}
