namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A report's template, found by its name. Only what the report-template namer needs stands
	/// here; the reports (issue 12) hold the template's file and application, and replace this file.
	/// </summary>
	public class ReportTemplate : Entity
	{
		public string Name { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
