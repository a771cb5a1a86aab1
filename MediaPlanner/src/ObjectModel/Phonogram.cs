namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A spot of a media plan.
	/// </summary>
	public partial class Phonogram : Entity
	{
		private string text;

		public MediaPlan MediaPlan { get; set; }
		/// <summary>
		/// The spot's name; a spot without one is named after its items.
		/// </summary>
		public string Text
		{
			get { return string.IsNullOrEmpty(text) ? GetPhonogramItemText() : text; }
			set { text = value; }
		}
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
