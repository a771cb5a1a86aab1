using System;
using System.Collections.Generic;
using System.Linq;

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

		/// <summary>When the play history has the spot's position played.</summary>
		public DateTime? ReleaseDate { get; set; }

		/// <summary>
		/// The recording that the spot is bound to in the audio database (its DDB_ID), among its
		/// items; null for a spot without one.
		/// </summary>
		public ExternalPhonogram GetExternalPhonogram()
		{
			return InnerPhonograms.Items.OfType<ExternalPhonogram>().FirstOrDefault(item => item.Id == DDB_ID);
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
