using System;
using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// Prices a media plan's spots by its price list. Only the members that the compiled files
	/// name stand here; the pricing comes with the price lists (issue 10), which replace this file.
	/// </summary>
	public partial class Tariffication
	{
		private readonly MediaPlannerControl component;

		public Tariffication(MediaPlannerControl component)
		{
			this.component = component;
		}

		public MediaPlan MediaPlan { get; set; }
		public Schedule Schedule { get; set; }
		public MediaGridView MediaGridView { get; set; }

		public IEnumerable<UsedDiscount> Discounts
		{
			get { throw new NotImplementedException("Price lists are not in the build yet."); }
		}

		public decimal GetSpotCost(GridBlock block, ReferenceSet<Phonogram>.ReferenceItem phRef)
		{
			throw new NotImplementedException("Price lists are not in the build yet.");
		}
	}
}
