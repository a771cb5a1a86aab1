using System;
using System.Collections.Generic;
using System.Linq;
using MediaPlanner.ObjectModel;
using MediaPlanner.ReportTemplates;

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
		/// How the plan is paid for.
		/// </summary>
		public PaymentType GetPaymentType(MediaPlan mediaPlan)
		{
			return connector.Query("SELECT pt.id, pt.name FROM mp_payment_types pt JOIN mp_mediaplans mp ON mp.payment_type_id = pt.id WHERE mp.id = @id",
				r => new PaymentType { Id = (int)r["id"], Name = (string)r["name"] }, P("@id", mediaPlan.Id)).Find(t => true);
		}

		/// <summary>
		/// When the play history first has each of the positions played, by position.
		/// </summary>
		public Dictionary<int, DateTime> GetPlayTimes(int[] positionIds)
		{
			return connector.Query("SELECT mp_pos_id, MIN(PlayTime) AS play_time FROM PH_PLAY_HISTORY WHERE mp_pos_id = ANY(@positions) GROUP BY mp_pos_id",
				r => new KeyValuePair<int, DateTime>((int)r["mp_pos_id"], (DateTime)r["play_time"]), P("@positions", positionIds)).ToDictionary(p => p.Key, p => p.Value);
		}

		/// <summary>
		/// The bills that the plan is on.
		/// </summary>
		public List<Account> GetAccounts(MediaPlan mediaPlan)
		{
			return ReadAccounts("WHERE id IN (SELECT account_id FROM mp_account_mediaplans WHERE mediaplan_id = @mediaplan)", P("@mediaplan", mediaPlan.Id));
		}

		/// <summary>
		/// Fills the spots' attributes: each attribute the spot has (with all its values), and the
		/// spot's values of it.
		/// </summary>
		public void ReadPhonogramAttributes(IList<Phonogram> phonograms)
		{
			Dictionary<int, PhonogramAttribute> attributes = new Dictionary<int, PhonogramAttribute>();
			connector.Query("SELECT v.id, v.attribute_id, v.text, a.name FROM mp_phonogram_attribute_values v JOIN mp_phonogram_attributes a ON a.id = v.attribute_id ORDER BY v.id",
				r =>
				{
					PhonogramAttribute attribute;
					if (!attributes.TryGetValue((int)r["attribute_id"], out attribute))
						attributes.Add((int)r["attribute_id"], attribute = new PhonogramAttribute { Id = (int)r["attribute_id"], Name = (string)r["name"] });
					attribute.Values.Add(new PhonogramAttributeValue { Id = (int)r["id"], Text = (string)r["text"] });
					return attribute;
				}, null);
			ILookup<int, Phonogram> byId = phonograms.ToLookup(ph => ph.Id);
			foreach (Tuple<int, int, int> link in connector.Query("SELECT l.phonogram_id, v.attribute_id, v.id FROM mp_phonogram_attribute_links l " +
				"JOIN mp_phonogram_attribute_values v ON v.id = l.value_id WHERE l.phonogram_id = ANY(@phonograms) ORDER BY v.id",
				r => Tuple.Create((int)r["phonogram_id"], (int)r["attribute_id"], (int)r["id"]), P("@phonograms", byId.Select(g => g.Key).ToArray())))
				foreach (Phonogram phonogram in byId[link.Item1])
				{
					PhonogramAttribute attribute = attributes[link.Item2];
					if (!phonogram.Attributes.ContainsKey(attribute))
						phonogram.Attributes.Add(attribute, new List<PhonogramAttributeValue>());
					phonogram.Attributes[attribute].Add(attribute.Values.Find(v => v.Id == link.Item3));
				}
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
	}
}
