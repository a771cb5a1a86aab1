namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A schedule's price list: the schedule's spots are priced by it while it is in force.
	/// </summary>
	public class ScheduleTariffScale
	{
		public int Id { get; set; }
		public int ScheduleId { get; set; }
		public int TariffScaleId { get; set; }
	}
}
