namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A discount applied to a media plan, with the percentage used.
	/// </summary>
	public class UsedDiscount
	{
		public DiscountValue Discount { get; set; }
		public double Value { get; set; }
	}
}
