using MediaPlanner.DataAccess;

namespace MediaPlanner.ObjectModel
{
	public partial class MediaPlan
	{
		/// <summary>
		/// The plan with the Id; its fields are read from the database when load is set.
		/// </summary>
		public MediaPlan(MediaPlanDBAccessor dataAccessor, int id, bool load) : this(dataAccessor)
		{
			Id = id;
			MediaPlan stored = load ? dataAccessor.GetMediaPlan(id) : null;
			if (stored == null)
				return;
			Name = stored.Name;
			Description = stored.Description;
			Covenantee = stored.Covenantee;
			Organization = stored.Organization;
			Network = stored.Network;
			Schedule = stored.Schedule;
			BeginDate = stored.BeginDate;
			EndDate = stored.EndDate;
			Status = stored.Status;
			PlanType = stored.PlanType;
			Cost = stored.Cost;
			ReleasedCost = stored.ReleasedCost;
			Owners = stored.Owners;
		}
	}
}
