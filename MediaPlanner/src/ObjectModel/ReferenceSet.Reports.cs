using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	public partial class ReferenceSet<T>
	{
		public partial class ReferenceItem
		{
			private readonly Dictionary<int, PositionAttribute> privateParams = new Dictionary<int, PositionAttribute>();

			/// <summary>The position's attributes of its own in a schedule, where they differ from
			/// the public ones.</summary>
			public Dictionary<int, PositionAttribute> PrivateParams
			{
				get { return privateParams; }
			}

			public bool ContainsPrivateParam(int scheduleId)
			{
				return privateParams.ContainsKey(scheduleId);
			}

			/// <summary>The attributes in the schedule: its own there, else the public ones.</summary>
			public PositionAttribute this[int scheduleId]
			{
				get { return ContainsPrivateParam(scheduleId) ? privateParams[scheduleId] : PublicParams; }
			}
		}
	}
}
