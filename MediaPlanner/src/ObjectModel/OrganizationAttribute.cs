namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// One of an organization's details (requisites): a name and its value.
	/// </summary>
	public class OrganizationAttribute : Entity
	{
		public string Name { get; set; }
		public string Value { get; set; }
		public Organization Organization { get; set; }
	}
}
