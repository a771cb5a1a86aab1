namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A recording of the audio database, with the file that holds it.
	/// </summary>
	public class ExternalPhonogram : IPhonogramItem
	{
		public int Id { get; set; }
		public string Name { get; set; }
		/// <summary>The recording's number in the audio database's catalogue.</summary>
		public string IdNumber { get; set; }
		/// <summary>Seconds, as the catalogue gives it.</summary>
		public int Duration { get; set; }
		public string FileName { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
