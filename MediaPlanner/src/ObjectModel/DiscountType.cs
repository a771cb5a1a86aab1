namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A kind of discount of the price lists.
	/// </summary>
	public partial class DiscountType : Entity
	{
		public string Name { get; set; }
		/// <summary>Whether discounts of this kind are listed in the reports.</summary>
		public bool ShowInReport { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
