using System;
using System.Collections.Generic;
using MediaPlanner.DataAccess;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A contractor's media plan: its spots placed in a schedule's blocks over a period.
	/// </summary>
	public partial class MediaPlan : Entity
	{
		private readonly MediaPlanDBAccessor dataAccessor;
		private List<Phonogram> phonograms;

		public MediaPlan(MediaPlanDBAccessor dataAccessor)
		{
			this.dataAccessor = dataAccessor;
			ScheduleItems = new List<Schedule>();
			Owners = new List<int>();
		}

		public string Name { get; set; }
		public string Description { get; set; }
		public Covenantee Covenantee { get; set; }
		public Organization Organization { get; set; }
		public Network Network { get; set; }
		public Schedule Schedule { get; set; }
		/// <summary>The schedules of a multi-local plan.</summary>
		public List<Schedule> ScheduleItems { get; set; }
		public DateTime BeginDate { get; set; }
		public DateTime EndDate { get; set; }
		public MediaPlanStatus Status { get; set; }
		public MediaPlanType PlanType { get; set; }
		public decimal? Cost { get; set; }
		public decimal? ReleasedCost { get; set; }
		/// <summary>The Ids of the users who own the plan.</summary>
		public List<int> Owners { get; set; }

		/// <summary>
		/// The plan's spots, read once from the database.
		/// </summary>
		public IEnumerable<Phonogram> Phonograms
		{
			get
			{
				if (phonograms == null)
					phonograms = dataAccessor.GetPhonograms(this);
				return phonograms;
			}
		}

		public bool ContainsOwner(int userId)
		{
			return Owners.Contains(userId);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
