namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A local spot that replaces a federal one in a schedule; LocalSpotUsed tells whether the
	/// schedule plays it or the federal spot.
	/// </summary>
	public class ReplacementSpot
	{
		public ReplacementSpot(Phonogram spot)
		{
			Spot = spot;
			Id = -1;
		}

		public int Id { get; set; }
		/// <summary>The Id of the federal spot.</summary>
		public int SpotId { get; set; }
		public int ScheduleId { get; set; }
		/// <summary>The Id of the local spot.</summary>
		public int NewSpotId { get; set; }
		public bool LocalSpotUsed { get; set; }
		public Phonogram Spot { get; set; }

		public ReplacementSpot Clone()
		{
			return (ReplacementSpot)MemberwiseClone();
		}
	}
}
