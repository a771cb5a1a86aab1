namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// An additional service billed with the spots, such as production of a spot.
	/// </summary>
	public class AccountService : Entity
	{
		public Account Account { get; set; }
		public string ServiceName { get; set; }
		public decimal? ServiceCost { get; set; }
	}
}
