namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A network's broadcast schedule (a frequency or a region); an Id of -1 means any schedule.
	/// </summary>
	public class Schedule : Entity
	{
		public Schedule()
		{
		}

		public Schedule(int id)
		{
			Id = id;
		}

		public string Name { get; set; }
		public string UserName { get; set; }
		public Network Network { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
