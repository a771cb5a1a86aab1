namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A discount that a price list offers, of a kind.
	/// </summary>
	public partial class DiscountValue : Entity
	{
		public string Name { get; set; }
		public DiscountType Type { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
