using System;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.ReportTemplates
{
	/// <summary>
	/// A spot's position in a block as the technical report reads it: when the block starts,
	/// which spot of which plan, and whether it went on air.
	/// </summary>
	public class Position
	{
		public int Id { get; set; }
		/// <summary>The block's start.</summary>
		public DateTime Date { get; set; }
		public MediaPlan MediaPlan { get; set; }
		/// <summary>The number of the spot in its plan.</summary>
		public int PlanNumber { get; set; }
		public bool? Released { get; set; }
		public DateTime? ReleaseDate { get; set; }
	}
}
