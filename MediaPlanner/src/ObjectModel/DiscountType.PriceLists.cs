using MediaPlanner.Properties;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The kind as the price lists use it: how its discounts come in and apply, and the base
	/// kind that fixes its discounts' values (9 bonus, 10 advertising funds).
	/// </summary>
	public partial class DiscountType
	{
		public DiscountType()
		{
			ApplyMethod = DiscountApplyMethod.Manual;
		}

		/// <summary>The name in the user's language where the name is a resource's.</summary>
		public string LocalizeName
		{
			get { return Resources.ResourceManager.GetString(Name ?? string.Empty) ?? Name; }
		}

		public DiscountApplyMethod ApplyMethod { get; set; }
		public int? BaseDiscountID { get; set; }
		public DiscountApplyType ApplyType { get; set; }
		public DiscountBaseType BaseDiscountType { get; set; }
	}
}
