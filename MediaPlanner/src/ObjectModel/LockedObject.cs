namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// An object held open for editing, and the workplace that holds it.
	/// </summary>
	public class LockedObject
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Owner { get; set; }
	}
}
