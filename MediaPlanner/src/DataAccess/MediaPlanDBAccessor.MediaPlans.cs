/*
 * Reads media plans, their spots, and a schedule's grid blocks with the spots placed in them. A
 * plan comes from one joined query that also brings the names of its contractor, organization,
 * network and schedule. GetGridBlocks runs two queries over the same schedule and day range: the
 * first collects blocks by Id, the second attaches each position to its block, reading each spot's
 * plan once per call through a small cache. Position counts are limited to a single version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// Media plans, their spots, and the spots' positions in the schedules' blocks.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		/// <summary>
		/// The LEFT JOINs keep plans that lack any related row, and ARRAY(...) gives the owners'
		/// user ids as an int array, empty when a plan has none.
		/// </summary>
		private const string MediaPlanSelect =
			"SELECT mp.id, mp.name, mp.description, mp.begin_date, mp.end_date, mp.status, mp.plan_type, mp.cost, mp.released_cost, " +
			"mp.covenantee_id, c.name AS covenantee_name, mp.organization_id, o.name AS organization_name, " +
			"mp.network_id, n.name AS network_name, mp.schedule_id, s.name AS schedule_name, " +
			"ARRAY(SELECT user_id FROM mp_mediaplan_owners WHERE mediaplan_id = mp.id) AS owners FROM mp_mediaplans mp " +
			"LEFT JOIN mp_covenantees c ON c.id = mp.covenantee_id LEFT JOIN mp_organizations o ON o.id = mp.organization_id " +
			"LEFT JOIN mp_networks n ON n.id = mp.network_id LEFT JOIN mp_schedules s ON s.id = mp.schedule_id";

		/// <summary>
		/// Related objects carry only id and name; the organization shares the plan's contractor
		/// object and the schedule its network object, either of which may be null.
		/// </summary>
		private MediaPlan ReadMediaPlan(IDataRecord r)
		{
			MediaPlan mediaPlan = new MediaPlan(this)
			{
				Id = (int)r["id"],
				Name = (string)r["name"],
				Description = S(r["description"]),
				BeginDate = (DateTime)r["begin_date"],
				EndDate = (DateTime)r["end_date"],
				Status = (MediaPlanStatus)(int)r["status"],
				PlanType = (MediaPlanType)(int)r["plan_type"],
				Cost = N<decimal>(r["cost"]),
				ReleasedCost = N<decimal>(r["released_cost"]),
				Owners = ((int[])r["owners"]).ToList()
			};
			if (!(r["covenantee_id"] is DBNull))
				mediaPlan.Covenantee = new Covenantee { Id = (int)r["covenantee_id"], Name = (string)r["covenantee_name"] };
			if (!(r["organization_id"] is DBNull))
				mediaPlan.Organization = new Organization { Id = (int)r["organization_id"], Name = (string)r["organization_name"], Covenantee = mediaPlan.Covenantee };
			if (!(r["network_id"] is DBNull))
				mediaPlan.Network = new Network { Id = (int)r["network_id"], Name = (string)r["network_name"] };
			if (!(r["schedule_id"] is DBNull))
				mediaPlan.Schedule = new Schedule((int)r["schedule_id"]) { Name = (string)r["schedule_name"], Network = mediaPlan.Network };
			return mediaPlan;
		}

		public List<MediaPlan> GetMediaPlans()
		{
			// Newest begin date first, then by name.
			return connector.Query(MediaPlanSelect + " ORDER BY mp.begin_date DESC, mp.name", ReadMediaPlan, null);
		}

		public List<MediaPlan> GetMediaPlans(Covenantee covenantee)
		{
			return connector.Query(MediaPlanSelect + " WHERE mp.covenantee_id = @covenantee ORDER BY mp.name", ReadMediaPlan, P("@covenantee", covenantee.Id));
		}

		public MediaPlan GetMediaPlan(int id)
		{
			return connector.Query(MediaPlanSelect + " WHERE mp.id = @id", ReadMediaPlan, P("@id", id)).Find(mp => true);
		}

		/// <summary>
		/// The plan's spots; SpotsCount counts their positions in the plan's version.
		/// </summary>
		public List<Phonogram> GetPhonograms(MediaPlan mediaPlan)
		{
			// COUNT returns bigint, so it is cast to int for the int unboxing below; only
			// positions in the plan's current Version are counted.
			return LoadSpotDetails(connector.Query("SELECT ph.id, ph.text, ph.duration, ph.plan_number, ph.ddb_id, " +
				"(SELECT COUNT(*)::int FROM mp_positions pos WHERE pos.phonogram_id = ph.id AND pos.version = @version) AS spots_count " +
				"FROM mp_phonograms ph WHERE ph.mediaplan_id = @mediaplan ORDER BY ph.plan_number, ph.id",
				r => new Phonogram
				{
					Id = (int)r["id"],
					MediaPlan = mediaPlan,
					Text = S(r["text"]),
					Duration = (int)r["duration"],
					PlanNumber = (int)r["plan_number"],
					DDB_ID = N<int>(r["ddb_id"]),
					SpotsCount = (int)r["spots_count"]
				},
				P("@mediaplan", mediaPlan.Id, "@version", mediaPlan.Version)));
		}

		/// <summary>
		/// How many positions the plan's spots have in the version in blocks from begin
		/// (inclusive) to end (exclusive).
		/// </summary>
		public int GetPositionsCount(MediaPlan mediaPlan, DateTime begin, DateTime end, int version)
		{
			// A block's moment is its date plus day_offset, and the range is half-open so
			// back-to-back ranges never count a block twice. Example: a block dated day D with
			// offset 25:00 lies at 01:00 on D+1, outside the range D to D+1. COUNT comes back as
			// bigint, hence the long unboxing before narrowing to int.
			return (int)(long)connector.Scalar("SELECT COUNT(*) FROM mp_positions pos JOIN mp_phonograms ph ON ph.id = pos.phonogram_id " +
				"JOIN mp_grid_blocks b ON b.id = pos.block_id WHERE ph.mediaplan_id = @mediaplan AND pos.version = @version " +
				"AND b.date + b.day_offset >= @begin AND b.date + b.day_offset < @end",
				P("@mediaplan", mediaPlan.Id, "@version", version, "@begin", begin, "@end", end));
		}

		/// <summary>
		/// The schedule's blocks from begin to end (whole days), each with its positions; a
		/// spot's plan is read once.
		/// </summary>
		public List<GridBlock> GetGridBlocks(Schedule schedule, DateTime begin, DateTime end)
		{
			// Plan id to plan, filled on first sight so each plan is read once per call.
			Dictionary<int, MediaPlan> mediaPlans = new Dictionary<int, MediaPlan>();
			// Blocks match on their date alone, both ends inclusive, with the times of begin and
			// end dropped. Example: begin at 15:00 on day D and end at 09:00 on D+2 take blocks
			// dated D, D+1 and D+2.
			Dictionary<int, GridBlock> blocks = connector.Query(
				"SELECT id, date, day_offset, duration, run_time, type, name FROM mp_grid_blocks WHERE schedule_id = @schedule AND date BETWEEN @begin AND @end ORDER BY date, day_offset",
				r => new GridBlock
				{
					Id = (int)r["id"],
					Date = (DateTime)r["date"],
					DayOffset = (TimeSpan)r["day_offset"],
					Duration = (int)r["duration"],
					RunTime = (int)r["run_time"],
					Type = (GridBlockType)(int)r["type"],
					Name = S(r["name"])
				},
				P("@schedule", schedule.Id, "@begin", begin.Date, "@end", end.Date)).ToDictionary(b => b.Id);
			// The positions query uses the same schedule and day conditions as the blocks query,
			// so every block_id it returns is a key in blocks. Its result list is not kept; the
			// mapper's real work is adding each position to its block. The LEFT JOIN brings the
			// replacement row for this schedule only, with r_ columns NULL when there is none, and
			// ordering by pos.id fixes the order within each block.
			connector.Query("SELECT pos.id, pos.block_id, pos.version, pos.bonus, pos.released, pos.release_date, pos.placement, " +
				"ph.id AS ph_id, ph.text, ph.duration, ph.plan_number, ph.mediaplan_id, ph.ddb_id, ph.is_federal, ph.type_id, " +
				"mp.covenantee_id, " +
				"r.id AS r_id, r.released AS r_released, r.release_date AS r_release_date " +
				"FROM mp_positions pos JOIN mp_phonograms ph ON ph.id = pos.phonogram_id JOIN mp_grid_blocks b ON b.id = pos.block_id " +
				"JOIN mp_mediaplans mp ON mp.id = ph.mediaplan_id " +
				"LEFT JOIN mp_position_replacement r ON r.position_id = pos.id AND r.schedule_id = b.schedule_id " +
				"WHERE b.schedule_id = @schedule AND b.date BETWEEN @begin AND @end ORDER BY pos.id",
				r =>
				{
					// A new spot object is built for every position row, so a spot placed twice
					// gives two objects; CovenanteeID falls back to -1 when the read value is
					// null.
					Phonogram phonogram = new Phonogram
					{
						Id = (int)r["ph_id"],
						Text = S(r["text"]),
						Duration = (int)r["duration"],
						PlanNumber = (int)r["plan_number"],
						DDB_ID = N<int>(r["ddb_id"]),
						IsFederalSpot = (bool)r["is_federal"],
						Type = GetSpotShowType(N<int>(r["type_id"])),
						CovenanteeID = N<int>(r["covenantee_id"]) ?? -1,
						CurrentSchedule = schedule
					};
					MediaPlan mediaPlan;
					if (!mediaPlans.TryGetValue((int)r["mediaplan_id"], out mediaPlan))
						mediaPlans.Add((int)r["mediaplan_id"], mediaPlan = GetMediaPlan((int)r["mediaplan_id"]));
					phonogram.MediaPlan = mediaPlan;
					phonogram.Covenantee = mediaPlan.Covenantee;
					PositionAttribute attributes = new PositionAttribute
					{
						PositionId = (int)r["id"],
						Bonus = (bool)r["bonus"],
						Released = N<bool>(r["released"]),
						ReleaseDate = N<DateTime>(r["release_date"]),
						Placement = (TrailerPlacementMethod)(int)r["placement"]
					};
					ReferenceSet<Phonogram>.ReferenceItem phRef = new ReferenceSet<Phonogram>.ReferenceItem(phonogram, (int)r["version"], attributes, (int)r["id"]) { Id = (int)r["id"] };
					// A replacement row overrides the release state for this schedule, keeping
					// bonus and placement from the position.
					if (!(r["r_id"] is DBNull))
						phRef.PrivateParams[schedule.Id] = new PositionAttribute
						{
							Id = (int)r["r_id"],
							PositionId = attributes.PositionId,
							Bonus = attributes.Bonus,
							Released = N<bool>(r["r_released"]),
							ReleaseDate = N<DateTime>(r["r_release_date"]),
							Placement = attributes.Placement
						};
					blocks[(int)r["block_id"]].Phonograms.Add(phRef);
					return phonogram;
				},
				P("@schedule", schedule.Id, "@begin", begin.Date, "@end", end.Date));
			// Dictionary order is not guaranteed, so the blocks are sorted before being returned.
			return blocks.Values.OrderBy(b => b.DateTime).ToList();
		}
	}
}
