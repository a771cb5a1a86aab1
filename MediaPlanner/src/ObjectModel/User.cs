namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A user of the planner: a manager who answers for contractors and plans.
	/// </summary>
	public class User : Entity
	{
		public string Login { get; set; }
		public string FullName { get; set; }
		public string Description { get; set; }
		public bool IsSalesManager { get; set; }
		public bool IsTrafficManager { get; set; }
		public bool IsChiefManager { get; set; }

		public override string ToString()
		{
			return FullName;
		}
	}
}
