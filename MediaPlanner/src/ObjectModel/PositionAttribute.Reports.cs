/*
 * Gives a position attribute an Id and a trailer placement method.
 */
namespace MediaPlanner.ObjectModel
{
	public partial class PositionAttribute
	{
		public int Id { get; set; }
		public TrailerPlacementMethod Placement { get; set; }
	}
}
