using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A spot as the schedule sees it: what it is made of, its kind, its contractor, and the local
	/// spots that replace a federal spot in some schedules.
	/// </summary>
	public partial class Phonogram
	{
		public Phonogram()
		{
			InnerPhonograms = new ReferenceSet<IPhonogramItem>();
			SubstSpots = new List<ReplacementSpot>();
		}

		/// <summary>
		/// A new spot of the planner's first kind.
		/// </summary>
		public Phonogram(MediaPlannerControl component) : this()
		{
			Type = component.SpotShowTypes.FirstOrDefault();
		}

		public SpotShowType Type { get; set; }
		/// <summary>The recordings and texts the spot is made of, in their order.</summary>
		public ReferenceSet<IPhonogramItem> InnerPhonograms { get; private set; }
		/// <summary>Whether the spot goes out on the whole network, so that a schedule may replace it.</summary>
		public bool IsFederalSpot { get; set; }
		/// <summary>The local spots that replace this one, one for each schedule that has one.</summary>
		public List<ReplacementSpot> SubstSpots { get; private set; }
		public int CovenanteeID { get; set; }
		public Covenantee Covenantee { get; set; }
		/// <summary>The schedule in whose grid the spot is seen.</summary>
		public Schedule CurrentSchedule { get; set; }

		/// <summary>
		/// What tells the spot's plan among others: its name.
		/// </summary>
		public string PlanIdentifier
		{
			get { return MediaPlan == null ? string.Empty : MediaPlan.Name; }
		}

		/// <summary>
		/// The names of the spot's items joined, such as "Jingle + Sale 30 s".
		/// </summary>
		public string GetPhonogramItemText()
		{
			return string.Join(" + ", InnerPhonograms.Items.Select(item => item == null ? string.Empty : item.ToString()));
		}

		/// <summary>
		/// A copy with its own item and replacement lists; the items themselves are shared.
		/// </summary>
		public Phonogram DeepClone()
		{
			Phonogram clone = (Phonogram)MemberwiseClone();
			clone.InnerPhonograms = new ReferenceSet<IPhonogramItem>();
			foreach (ReferenceSet<IPhonogramItem>.ReferenceItem item in InnerPhonograms.References)
				clone.InnerPhonograms.Add(new ReferenceSet<IPhonogramItem>.ReferenceItem(item.Value, item.Version, item.PublicParams, item.Number) { Id = item.Id });
			clone.SubstSpots = SubstSpots.Select(spot => spot.Clone()).ToList();
			return clone;
		}
	}
}
