namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A spot of a media plan.
	/// </summary>
	public class Phonogram : Entity
	{
		public MediaPlan MediaPlan { get; set; }
		public string Text { get; set; }
		/// <summary>Seconds.</summary>
		public int Duration { get; set; }
		/// <summary>The spot's number in its plan.</summary>
		public int PlanNumber { get; set; }
		/// <summary>The Id of the spot's recording in the audio database, if it has one.</summary>
		public int? DDB_ID { get; set; }
		/// <summary>How many times the spot is placed in its plan's version.</summary>
		public int SpotsCount { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
