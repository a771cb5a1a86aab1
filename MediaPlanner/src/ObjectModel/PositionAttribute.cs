using System;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The attributes of a spot's position in a block.
	/// </summary>
	public partial class PositionAttribute
	{
		public int? PositionId { get; set; }
		public bool? Bonus { get; set; }
		public bool? Released { get; set; }
		public DateTime? ReleaseDate { get; set; }
	}
}
