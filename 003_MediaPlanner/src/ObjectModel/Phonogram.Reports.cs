using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	public partial class Phonogram
	{
		private readonly List<ReplacementSpot> substSpots = new List<ReplacementSpot>();

		/// <summary>The local spots that replace this one, a schedule each.</summary>
		public List<ReplacementSpot> SubstSpots
		{
			get { return substSpots; }
		}

		/// <summary>The seconds that the plan counts for the spot: its own duration.</summary>
		public int PlannedDuration
		{
			get { return Duration; }
		}
	}
}
