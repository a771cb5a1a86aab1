namespace MediaPlanner.ObjectModel
{
	public partial class PositionAttribute
	{
		/// <summary>
		/// The placements as the schedule weighs them, in TrailerPlacementMethod's order: from
		/// change on, a spot is bound (to its time, or to a place in its block) and keeps its block.
		/// </summary>
		public static class PlacementType
		{
			public const TrailerPlacementMethod change = TrailerPlacementMethod.ClockBound;
		}
	}
}
