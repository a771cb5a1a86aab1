namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A duration step of a price list's kind of spot: spots from MinDuration up to MaxDuration
	/// seconds cost Ratio times the base cost. 32767 (Int16.MaxValue) stands for no upper end.
	/// </summary>
	public class StepTariffingItem
	{
		public int TariffScaleId { get; set; }
		public int ShowTypeId { get; set; }
		public decimal MinDuration { get; set; }
		public decimal MaxDuration { get; set; }
		public decimal Ratio { get; set; }

		public StepTariffingItem CreateCopy()
		{
			return (StepTariffingItem)MemberwiseClone();
		}
	}
}
