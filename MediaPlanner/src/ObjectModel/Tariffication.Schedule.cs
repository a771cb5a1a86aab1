namespace MediaPlanner.ObjectModel
{
	public partial class Tariffication
	{
		/// <summary>
		/// Whether the network has a price list for the whole of the plan's period.
		/// </summary>
		public bool TariffScaleExists(Network network)
		{
			return component.DataAccessor.TariffScaleExists(network, MediaPlan.BeginDate, MediaPlan.EndDate);
		}
	}
}
