using System;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A price list's price of a kind of spot in a time of day, from BeginTime up to EndTime
	/// (an end of 00:00 is the end of the day); TarificationType says what the price is for.
	/// </summary>
	public class BaseCost : Entity
	{
		public int TariffScaleId { get; set; }
		public SpotShowType ShowType { get; set; }
		public TarificationType TarificationType { get; set; }
		public TimeSpan BeginTime { get; set; }
		public TimeSpan EndTime { get; set; }
		public decimal Cost { get; set; }

		/// <summary>Whether a block that starts at the time of day falls in the range.</summary>
		public bool Contains(TimeSpan dayOffset)
		{
			return BeginTime <= dayOffset && (dayOffset < EndTime || EndTime == TimeSpan.Zero);
		}
	}
}
