using System;
using System.Collections.Generic;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// The report templates, and what the reports read besides the plans and bills.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		public List<ReportTemplate> GetReportTemplates()
		{
			return connector.Query("SELECT id, name, file_name, application FROM mp_report_templates ORDER BY name",
				r => new ReportTemplate
				{
					Id = (int)r["id"],
					Name = (string)r["name"],
					FileName = (string)r["file_name"],
					ActiveApplication = Applications.GetApplication((string)r["application"])
				}, null);
		}

		/// <summary>
		/// The network's media plans on the schedule; on any schedule for an Id of -1.
		/// </summary>
		public List<MediaPlan> GetMediaPlans(Network network, Schedule schedule)
		{
			return connector.Query(MediaPlanSelect + " WHERE mp.network_id = @network AND (@schedule = -1 OR mp.schedule_id = @schedule) ORDER BY mp.name",
				ReadMediaPlan, P("@network", network.Id, "@schedule", schedule.Id));
		}

		/// <summary>
		/// The positions of the version in the schedule's blocks, in time order, with their plans
		/// (each read once) and the released marks kept on the positions themselves.
		/// </summary>
		public List<Position> GetBasePositions(int scheduleId, int version)
		{
			Dictionary<int, MediaPlan> mediaPlans = new Dictionary<int, MediaPlan>();
			List<Position> positions = connector.Query("SELECT pos.id, b.date + b.day_offset AS block_time, ph.mediaplan_id, ph.plan_number, pos.released, pos.release_date " +
				"FROM mp_positions pos JOIN mp_phonograms ph ON ph.id = pos.phonogram_id JOIN mp_grid_blocks b ON b.id = pos.block_id " +
				"WHERE b.schedule_id = @schedule AND pos.version = @version ORDER BY block_time, pos.id",
				r => new Position
				{
					Id = (int)r["id"],
					Date = (DateTime)r["block_time"],
					MediaPlan = new MediaPlan(this) { Id = (int)r["mediaplan_id"] },
					PlanNumber = (int)r["plan_number"],
					Released = N<bool>(r["released"]),
					ReleaseDate = N<DateTime>(r["release_date"])
				}, P("@schedule", scheduleId, "@version", version));
			foreach (Position position in positions)
			{
				MediaPlan mediaPlan;
				if (!mediaPlans.TryGetValue(position.MediaPlan.Id, out mediaPlan))
					mediaPlans.Add(position.MediaPlan.Id, mediaPlan = GetMediaPlan(position.MediaPlan.Id));
				position.MediaPlan = mediaPlan;
			}
			return positions;
		}

		/// <summary>
		/// The released marks that the schedule keeps of its own for positions of the version
		/// (mp_position_replacement): Id is the mark's, PositionId the position's.
		/// </summary>
		public List<PositionAttribute> GetPositions(int scheduleId, int version)
		{
			return connector.Query("SELECT pr.id, pr.position_id, pr.released, pr.release_date FROM mp_position_replacement pr " +
				"JOIN mp_positions pos ON pos.id = pr.position_id WHERE pr.schedule_id = @schedule AND pos.version = @version ORDER BY pr.id",
				r => new PositionAttribute
				{
					Id = (int)r["id"],
					PositionId = (int)r["position_id"],
					Released = N<bool>(r["released"]),
					ReleaseDate = N<DateTime>(r["release_date"])
				}, P("@schedule", scheduleId, "@version", version));
		}
	}
}
