namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A kind of spot: an ordinary spot, a custom one made of several items (sponsorship), or
	/// the announcement of a show, which is one of the audio database's recordings.
	/// </summary>
	public class SpotShowType : Entity
	{
		public const int SpotShow = 0;
		public const int Custom = 1;
		public const int ShowAnnouncement = 2;

		public string Name { get; set; }
		/// <summary>SpotShow, Custom or ShowAnnouncement.</summary>
		public int ShowType { get; set; }
		/// <summary>The name a new spot of this kind starts with.</summary>
		public string Template { get; set; }

		public bool IsShowSpot()
		{
			return ShowType == ShowAnnouncement;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
