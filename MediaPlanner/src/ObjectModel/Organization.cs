namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A legal entity of a contractor, the payer of its bills.
	/// </summary>
	public class Organization : Entity
	{
		public string Name { get; set; }
		public Covenantee Covenantee { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
