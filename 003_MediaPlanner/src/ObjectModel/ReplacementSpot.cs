namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A local spot that takes a federal spot's place in one schedule.
	/// </summary>
	public class ReplacementSpot
	{
		public ReplacementSpot(Phonogram spot)
		{
			Spot = spot;
		}

		public int ScheduleId { get; set; }
		public Phonogram Spot { get; set; }
	}
}
