namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A part of a spot: a recording or a text read on air.
	/// </summary>
	public interface IPhonogramItem
	{
		/// <summary>Seconds.</summary>
		int Duration { get; }
	}
}
