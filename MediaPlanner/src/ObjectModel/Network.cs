using System.Collections.Generic;
using MediaPlanner.DataAccess;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A broadcast network (channel); an Id of -1 marks the "all networks" placeholder.
	/// </summary>
	public class Network : Entity
	{
		public string Name { get; set; }

		public List<Schedule> GetSchedulesList(MediaPlanDBAccessor dataAccessor)
		{
			return dataAccessor.GetSchedulesByNetwork(this);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
