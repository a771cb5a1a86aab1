using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	public partial class Phonogram
	{
		private readonly Dictionary<PhonogramAttribute, List<PhonogramAttributeValue>> attributes = new Dictionary<PhonogramAttribute, List<PhonogramAttributeValue>>();

		/// <summary>The spot's attributes, each with the spot's values of it.</summary>
		public Dictionary<PhonogramAttribute, List<PhonogramAttributeValue>> Attributes
		{
			get { return attributes; }
		}

		public string MediaPlanName
		{
			get { return MediaPlan == null ? string.Empty : MediaPlan.Name; }
		}

		/// <summary>The seconds that the plan counts for the spot: its own duration.</summary>
		public int PlannedDuration
		{
			get { return Duration; }
		}
	}
}
