namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A value that a spot attribute offers.
	/// </summary>
	public class PhonogramAttributeValue : Entity
	{
		public string Text { get; set; }
	}
}
