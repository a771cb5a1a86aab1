using System;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The discount as its price list offers it: the range (percent) a manager may give, the
	/// value given by default, how it comes in and joins the others, and whether it counts
	/// towards the list's maximum discount.
	/// </summary>
	public partial class DiscountValue : ICloneable
	{
		public DiscountValue()
		{
			ApplyMethod = DiscountApplyMethod.Manual;
		}

		public TariffScale TariffScale { get; set; }
		public DiscountApplyMethod ApplyMethod { get; set; }
		public double MinValue { get; set; }
		public double DefaultValue { get; set; }
		public double MaxValue { get; set; }
		public bool UseInMaxDiscountCalculation { get; set; }
		public DiscountCombinationType DiscountCombinationType { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
