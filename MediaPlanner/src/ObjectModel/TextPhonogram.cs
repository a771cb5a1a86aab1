namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A text that the presenter reads on air, and how long it takes.
	/// </summary>
	public class TextPhonogram : IPhonogramItem
	{
		public string Text { get; set; }
		/// <summary>Seconds.</summary>
		public int Duration { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
