namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A spot that stands in every block of a network (a jingle, an announcement).
	/// </summary>
	public class StaticBlock
	{
		public int NetworkId { get; set; }
		/// <summary>Milliseconds.</summary>
		public int Duration { get; set; }
	}
}
