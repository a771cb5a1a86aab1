namespace MediaPlanner.ObjectModel
{
	public partial class MediaPlan
	{
		/// <summary>
		/// The version of the plan's positions that stands: the traffic manager's (1) once the
		/// plan is past its working variant, the manager's (0) before.
		/// </summary>
		public int Version
		{
			get { return Status > MediaPlanStatus.WorkingVariant ? 1 : 0; }
		}

		/// <summary>The plan's name with its contractor and period.</summary>
		public string NameDetailed
		{
			get { return string.Format("{0} ({1}, {2:d} - {3:d})", Name, Covenantee == null ? "" : Covenantee.Name, BeginDate, EndDate); }
		}

		/// <summary>How the plan is paid for.</summary>
		public PaymentType Payment
		{
			get { return dataAccessor.GetPaymentType(this); }
		}

		/// <summary>Whether the plan runs on the schedule: its own, or one of a multi-local plan's.</summary>
		public bool ScheduleExists(int scheduleId)
		{
			return (Schedule != null && Schedule.Id == scheduleId) || ScheduleItems.Exists(s => s.Id == scheduleId);
		}
	}
}
