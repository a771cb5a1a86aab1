/*
 * Reads and writes the schedule side of the planner: spot types (cached once per accessor),
 * recordings from the external catalogue, spots with their items and replacements, positions in
 * grid blocks, closed days, and moving a whole plan to another schedule and start date. Spots are
 * loaded in bulk: LoadSpotDetails takes a list of spots and fills in kind, contractor, items and
 * replacements, with one query per kind of detail, keyed by spot Id. SaveReplacementSpots saves
 * each local spot through UpdatePhonogram first, so it has an Id before its replacement row is
 * written. GetExternalPhonograms is the one method that shows a dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// The schedule and its spots: kinds of spot, recordings, what spots are made of and what
	/// replaces them, positions, closed days and moving a plan.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		/// <summary>
		/// Filled by the first GetSpotShowType call and kept for the accessor's life;
		/// GetSpotShowTypes itself always queries afresh.
		/// </summary>
		private List<SpotShowType> spotShowTypes;

		#region Kinds of spot and recordings

		public List<SpotShowType> GetSpotShowTypes()
		{
			return connector.Query("SELECT id, name, show_type, template FROM mp_spot_show_types ORDER BY id",
				r => new SpotShowType { Id = (int)r["id"], Name = (string)r["name"], ShowType = (int)r["show_type"], Template = S(r["template"]) }, null);
		}

		/// <summary>
		/// A null id gives null without touching the cache; an id not among the cached types also
		/// gives null, as Find returns the default.
		/// </summary>
		private SpotShowType GetSpotShowType(int? id)
		{
			if (spotShowTypes == null)
				spotShowTypes = GetSpotShowTypes();
			return id == null ? null : spotShowTypes.Find(type => type.Id == id);
		}

		private const string ExternalPhonogramSelect = "SELECT id, name, id_number, duration, file_name FROM mp_external_phonograms";

		private static ExternalPhonogram ReadExternalPhonogram(IDataRecord r)
		{
			return new ExternalPhonogram
			{
				Id = (int)r["id"],
				Name = (string)r["name"],
				IdNumber = S(r["id_number"]),
				Duration = (int)r["duration"],
				FileName = S(r["file_name"])
			};
		}

		/// <summary>
		/// The recordings that the user picks from the audio database's catalogue; empty when he
		/// cancels.
		/// </summary>
		public List<ExternalPhonogram> GetExternalPhonograms(Control owner)
		{
			// The whole catalogue is read, sorted by name, before the dialog opens; the list box
			// shows each recording through its string form.
			List<ExternalPhonogram> catalogue = connector.Query(ExternalPhonogramSelect + " ORDER BY name", ReadExternalPhonogram, null);
			using (Form picker = new Form { Text = "Recordings", Size = new System.Drawing.Size(360, 300), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
			{
				// MultiExtended lets the user pick several recordings with Shift and Ctrl.
				ListBox list = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
				list.Items.AddRange(catalogue.ToArray());
				Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				picker.Controls.Add(list);
				// The button is added after the list, and WinForms docks the later control first,
				// so the button takes the bottom edge and the list fills the rest.
				picker.Controls.Add(ok);
				picker.AcceptButton = ok;
				// Setting DialogResult on a modal form closes it, so a double click acts like OK
				// with the current selection.
				list.DoubleClick += (s, e) => picker.DialogResult = DialogResult.OK;
				// Closing the window any other way gives an empty list, never null.
				if (picker.ShowDialog(owner) != DialogResult.OK)
					return new List<ExternalPhonogram>();
				return list.SelectedItems.Cast<ExternalPhonogram>().ToList();
			}
		}

		/// <summary>
		/// The file of the recording, or null.
		/// </summary>
		public string GetExternalPhonogramFile(int id)
		{
			// FirstOrDefault gives null when the Id has no row.
			return connector.Query("SELECT file_name FROM mp_external_phonograms WHERE id = @id", r => S(r["file_name"]), P("@id", id)).FirstOrDefault();
		}

		#endregion

		#region Spots

		/// <summary>
		/// Gives the spots their kind, contractor, items and replacements.
		/// </summary>
		private List<Phonogram> LoadSpotDetails(List<Phonogram> spots)
		{
			// Returning at once on an empty list also keeps the ANY(@ids) queries below from
			// running with an empty array.
			if (spots.Count == 0)
				return spots;
			// ToDictionary throws on duplicate Ids, so each spot must appear only once in the
			// list.
			Dictionary<int, Phonogram> byId = spots.ToDictionary(ph => ph.Id);
			int[] ids = byId.Keys.ToArray();
			// The three queries run for their effects on the spots in byId; what Query returns is
			// discarded. A plan with no contractor gives a NULL covenantee_id through the LEFT
			// JOIN.
			connector.Query("SELECT ph.id, ph.type_id, ph.is_federal, mp.covenantee_id, c.name AS covenantee_name FROM mp_phonograms ph " +
				"JOIN mp_mediaplans mp ON mp.id = ph.mediaplan_id LEFT JOIN mp_covenantees c ON c.id = mp.covenantee_id WHERE ph.id = ANY(@ids)",
				r =>
				{
					Phonogram ph = byId[(int)r["id"]];
					ph.Type = GetSpotShowType(N<int>(r["type_id"]));
					ph.IsFederalSpot = (bool)r["is_federal"];
					// -1 marks a spot whose plan has no contractor; Covenantee is then left as it
					// was.
					ph.CovenanteeID = N<int>(r["covenantee_id"]) ?? -1;
					if (ph.CovenanteeID >= 0)
						ph.Covenantee = new Covenantee { Id = ph.CovenanteeID, Name = (string)r["covenantee_name"] };
					return ph;
				}, P("@ids", ids));
			connector.Query("SELECT i.id, i.phonogram_id, i.number, i.text, i.duration, e.id AS e_id, e.name, e.id_number, e.duration AS e_duration, e.file_name " +
				"FROM mp_phonogram_items i LEFT JOIN mp_external_phonograms e ON e.id = i.external_id WHERE i.phonogram_id = ANY(@ids) ORDER BY i.phonogram_id, i.number",
				r =>
				{
					// Rows with no external recording (NULL e_id from the LEFT JOIN) become text
					// items; the others become recording items that take the external row's
					// duration, not the item's. Rows come sorted by spot and number, so each
					// spot's items are added in their stored order.
					IPhonogramItem item = r["e_id"] is DBNull ? (IPhonogramItem)new TextPhonogram { Text = S(r["text"]), Duration = (int)r["duration"] }
						: new ExternalPhonogram { Id = (int)r["e_id"], Name = (string)r["name"], IdNumber = S(r["id_number"]), Duration = (int)r["e_duration"], FileName = S(r["file_name"]) };
					byId[(int)r["phonogram_id"]].InnerPhonograms.Add(new ReferenceSet<IPhonogramItem>.ReferenceItem(item, null, null, (int)r["number"]) { Id = (int)r["id"] });
					return item;
				}, P("@ids", ids));
			connector.Query("SELECT id, spot_id, schedule_id, new_spot_id, local_spot_used FROM mp_spot_replacements WHERE spot_id = ANY(@ids) ORDER BY id",
				r =>
				{
					ReplacementSpot spot = new ReplacementSpot(null)
					{
						Id = (int)r["id"],
						SpotId = (int)r["spot_id"],
						ScheduleId = (int)r["schedule_id"],
						NewSpotId = (int)r["new_spot_id"],
						LocalSpotUsed = (bool)r["local_spot_used"]
					};
					byId[spot.SpotId].SubstSpots.Add(spot);
					return spot;
				}, P("@ids", ids));
			// A replacement spot already among those loaded reuses the same object; any other is
			// read with GetSimpleSpot, which loads that spot's whole plan.
			foreach (ReplacementSpot spot in spots.SelectMany(ph => ph.SubstSpots))
				spot.Spot = byId.ContainsKey(spot.NewSpotId) ? byId[spot.NewSpotId] : GetSimpleSpot(spot.NewSpotId);
			return spots;
		}

		/// <summary>
		/// The spot with its plan, kind, items and replacements, or null.
		/// </summary>
		public Phonogram GetSimpleSpot(int id)
		{
			// Casting to int? makes FirstOrDefault give null when no row matches, where a plain
			// int would give 0.
			int? mediaPlanId = connector.Query("SELECT mediaplan_id FROM mp_phonograms WHERE id = @id", r => (int?)(int)r["mediaplan_id"], P("@id", id)).FirstOrDefault();
			return mediaPlanId == null ? null : GetPhonograms(GetMediaPlan(mediaPlanId.Value)).Find(ph => ph.Id == id);
		}

		/// <summary>
		/// The plan, with its spots read at once when withPhonograms is set.
		/// </summary>
		public MediaPlan GetMediaPlan(int id, bool withPhonograms)
		{
			MediaPlan mediaPlan = GetMediaPlan(id);
			// Count() is called only to enumerate Phonograms; its result is dropped.
			if (mediaPlan != null && withPhonograms)
				mediaPlan.Phonograms.Count();
			return mediaPlan;
		}

		/// <summary>
		/// Writes the spot's name, kind and duration, and its items in their order; a new spot
		/// is added to its plan.
		/// </summary>
		public void UpdatePhonogram(Phonogram ph)
		{
			// A spot with items takes the sum of their durations, so items of 15 and 20 give 35; a
			// spot with no items keeps its own Duration.
			int duration = ph.InnerPhonograms.Count == 0 ? ph.Duration : ph.InnerPhonograms.Items.Sum(item => item.Duration);
			// The first recording among the items, if there is one, is stored as ddb_id.
			ExternalPhonogram first = ph.InnerPhonograms.Items.OfType<ExternalPhonogram>().FirstOrDefault();
			object type = ph.Type == null ? null : (object)ph.Type.Id;
			// A new spot gets a plan_number one above the highest in its plan, so numbers 1, 2 and
			// 5 give 6, and COALESCE gives 1 to a plan's first spot. is_federal is written only on
			// insert; the update leaves it as stored.
			if (ph.IsNew())
				ph.Id = (int)connector.Scalar("INSERT INTO mp_phonograms (mediaplan_id, text, duration, plan_number, ddb_id, type_id, is_federal) " +
					"VALUES (@mediaplan, @text, @duration, (SELECT COALESCE(MAX(plan_number), 0) + 1 FROM mp_phonograms WHERE mediaplan_id = @mediaplan), @ddb, @type, @federal) RETURNING id",
					P("@mediaplan", ph.MediaPlan.Id, "@text", ph.Text, "@duration", duration, "@ddb", first == null ? null : (object)first.Id, "@type", type, "@federal", ph.IsFederalSpot));
			else
				connector.Execute("UPDATE mp_phonograms SET text = @text, duration = @duration, ddb_id = @ddb, type_id = @type WHERE id = @id",
					P("@id", ph.Id, "@text", ph.Text, "@duration", duration, "@ddb", first == null ? null : (object)first.Id, "@type", type));
			ph.Duration = duration;
			// Items are replaced wholesale: all stored items are deleted and the current ones
			// inserted again, numbered from 1 by ++number. Each item gets a new Id, which is
			// written back to its reference.
			connector.Execute("DELETE FROM mp_phonogram_items WHERE phonogram_id = @id", P("@id", ph.Id));
			int number = 0;
			foreach (ReferenceSet<IPhonogramItem>.ReferenceItem item in ph.InnerPhonograms.References)
			{
				ExternalPhonogram recording = item.Value as ExternalPhonogram;
				// An item that is neither a recording nor a text stores NULL in both external_id
				// and text.
				TextPhonogram text = item.Value as TextPhonogram;
				item.Id = (int)connector.Scalar("INSERT INTO mp_phonogram_items (phonogram_id, number, external_id, text, duration) VALUES (@ph, @number, @external, @text, @duration) RETURNING id",
					P("@ph", ph.Id, "@number", ++number, "@external", recording == null ? null : (object)recording.Id, "@text", text == null ? null : text.Text, "@duration", item.Value.Duration));
			}
		}

		/// <summary>
		/// Writes the local spots that replace the federal spot, each in its schedule; the
		/// federal spot's positions in those schedules get their own release marks.
		/// </summary>
		public void SaveReplacementSpots(Phonogram federalSpot)
		{
			foreach (ReplacementSpot spot in federalSpot.SubstSpots)
			{
				// With a local spot object, the spot is saved first (inserted when new) so its Id
				// exists before the replacement row names it; without one, the replacement keeps
				// the NewSpotId it already has.
				if (spot.Spot != null)
				{
					spot.Spot.IsFederalSpot = false;
					UpdatePhonogram(spot.Spot);
					spot.NewSpotId = spot.Spot.Id;
				}
				// The conflict clause keeps one replacement per federal spot and schedule: saving
				// again for the same schedule updates that row and returns its existing id.
				spot.Id = (int)connector.Scalar("INSERT INTO mp_spot_replacements (spot_id, schedule_id, new_spot_id, local_spot_used) VALUES (@spot, @schedule, @new, @used) " +
					"ON CONFLICT (spot_id, schedule_id) DO UPDATE SET new_spot_id = @new, local_spot_used = @used RETURNING id",
					P("@spot", federalSpot.Id, "@schedule", spot.ScheduleId, "@new", spot.NewSpotId, "@used", spot.LocalSpotUsed));
				// Adds a mark row for each position of the federal spot in blocks of that
				// schedule; DO NOTHING leaves positions that already have a mark as they are.
				connector.Execute("INSERT INTO mp_position_replacement (position_id, schedule_id) SELECT pos.id, b.schedule_id FROM mp_positions pos " +
					"JOIN mp_grid_blocks b ON b.id = pos.block_id WHERE pos.phonogram_id = @spot AND b.schedule_id = @schedule ON CONFLICT DO NOTHING",
					P("@spot", federalSpot.Id, "@schedule", spot.ScheduleId));
			}
		}

		#endregion

		#region Positions

		/// <summary>
		/// The schedule's own release marks of federal positions of the version.
		/// </summary>
		public List<PositionAttribute> GetPositions(int scheduleId, int version)
		{
			// Only marks of positions in the given version are returned; Released and ReleaseDate
			// may be empty.
			return connector.Query("SELECT r.id, r.position_id, r.released, r.release_date FROM mp_position_replacement r JOIN mp_positions pos ON pos.id = r.position_id " +
				"WHERE r.schedule_id = @schedule AND pos.version = @version ORDER BY r.id",
				r => new PositionAttribute { Id = (int)r["id"], PositionId = (int)r["position_id"], Released = N<bool>(r["released"]), ReleaseDate = N<DateTime>(r["release_date"]) },
				P("@schedule", scheduleId, "@version", version));
		}

		/// <summary>
		/// Writes the positions' bonus, release marks and placement.
		/// </summary>
		public void UpdatePositions(List<PositionAttribute> positions)
		{
			// One UPDATE per position, addressed by PositionId rather than the attribute's own Id,
			// so these writes go to mp_positions and not to a schedule's marks. A null Bonus is
			// written as false, and Placement goes in as its int value.
			foreach (PositionAttribute position in positions)
				connector.Execute("UPDATE mp_positions SET bonus = @bonus, released = @released, release_date = @date, placement = @placement WHERE id = @id",
					P("@id", position.PositionId, "@bonus", position.Bonus ?? false, "@released", position.Released, "@date", position.ReleaseDate, "@placement", (int)position.Placement));
		}

		public void MovePosition(int positionId, int blockId)
		{
			connector.Execute("UPDATE mp_positions SET block_id = @block WHERE id = @id", P("@id", positionId, "@block", blockId));
		}

		public void DeletePosition(int positionId)
		{
			connector.Execute("DELETE FROM mp_positions WHERE id = @id", P("@id", positionId));
		}

		public List<DateTime> GetClosedDays(Schedule schedule, DateTime begin, DateTime end)
		{
			// BETWEEN includes both ends, so closed days falling on begin and on end are both
			// returned.
			return connector.Query("SELECT date FROM mp_closed_days WHERE schedule_id = @schedule AND date BETWEEN @begin AND @end",
				r => (DateTime)r["date"], P("@schedule", schedule.Id, "@begin", begin, "@end", end));
		}

		/// <summary>
		/// The spots that have positions from begin (inclusive) to end (exclusive), with their
		/// plans, each with the names of the schedules where they are placed.
		/// </summary>
		public List<KeyValuePair<Phonogram, string>> GetPlacedSpots(DateTime begin, DateTime end)
		{
			// A block's day is its date plus day_offset. The range is half-open, so a block
			// falling exactly on end is left out. DISTINCT in string_agg names a schedule once,
			// even when the spot has several positions in it.
			Dictionary<int, string> placed = connector.Query("SELECT pos.phonogram_id, string_agg(DISTINCT s.name, ', ') AS schedules FROM mp_positions pos " +
				"JOIN mp_grid_blocks b ON b.id = pos.block_id JOIN mp_schedules s ON s.id = b.schedule_id " +
				"WHERE b.date + b.day_offset >= @begin AND b.date + b.day_offset < @end GROUP BY pos.phonogram_id",
				r => new KeyValuePair<int, string>((int)r["phonogram_id"], (string)r["schedules"]), P("@begin", begin, "@end", end)).ToDictionary(p => p.Key, p => p.Value);
			List<KeyValuePair<Phonogram, string>> spots = new List<KeyValuePair<Phonogram, string>>();
			// Each plan is read once, with its spots, and only the spots found in placed are kept;
			// with no placed spots the ANY array is empty and so is the result.
			foreach (int mediaPlanId in connector.Query("SELECT DISTINCT mediaplan_id FROM mp_phonograms WHERE id = ANY(@ids)", r => (int)r["mediaplan_id"], P("@ids", placed.Keys.ToArray())))
				foreach (Phonogram ph in GetMediaPlan(mediaPlanId, true).Phonograms)
					if (placed.ContainsKey(ph.Id))
						spots.Add(new KeyValuePair<Phonogram, string>(ph, placed[ph.Id]));
			return spots;
		}

		#endregion

		/// <summary>
		/// Whether a price list of the network, not hidden, covers begin to end.
		/// </summary>
		public bool TariffScaleExists(Network network, DateTime begin, DateTime end)
		{
			// The list's period must contain the whole range: it starts on or before begin and
			// ends on or after end, or has no end. A list running from day 1 to day 31 of a month
			// covers days 5 to 20 of it, but not days 5 to 40. COUNT(*) is a bigint, hence the
			// unboxing as long.
			return (long)connector.Scalar("SELECT COUNT(*) FROM mp_tariff_scales WHERE network_id = @network AND NOT hidden AND begin_date <= @begin AND (end_date IS NULL OR end_date >= @end)",
				P("@network", network.Id, "@begin", begin, "@end", end)) > 0;
		}

		/// <summary>
		/// Gives the plan the contractor, network and schedule, and moves it to start on the date:
		/// each position goes to the block of the schedule at the same time on its shifted day.
		/// Positions with no such block are removed; their number is returned.
		/// </summary>
		public int MoveMediaPlan(MediaPlan mediaPlan, Covenantee covenantee, Network network, Schedule schedule, DateTime begin)
		{
			// Whole days between the old start and the new one: a plan starting on day 3 that
			// moves to day 10 gives 7, and a move to an earlier day gives a negative shift.
			int shift = (begin.Date - mediaPlan.BeginDate.Date).Days;
			List<KeyValuePair<string, object>> parameters = P("@mediaplan", mediaPlan.Id, "@schedule", schedule.Id, "@shift", shift);
			// One statement. The CTE points each of the plan's positions at the block of the
			// target schedule whose date is the old block's date plus shift and whose day_offset
			// is the same. The outer DELETE then removes the plan's positions the CTE did not
			// return. With a shift of 7, a position in a day-3 block with offset 0 moves to that
			// schedule's day-10 block with offset 0, or is deleted if there is none.
			int dropped = connector.Execute("WITH moved AS (UPDATE mp_positions pos SET block_id = nb.id FROM mp_phonograms ph, mp_grid_blocks ob, mp_grid_blocks nb " +
				"WHERE ph.id = pos.phonogram_id AND ph.mediaplan_id = @mediaplan AND ob.id = pos.block_id " +
				"AND nb.schedule_id = @schedule AND nb.date = ob.date + @shift AND nb.day_offset = ob.day_offset RETURNING pos.id) " +
				"DELETE FROM mp_positions pos USING mp_phonograms ph WHERE ph.id = pos.phonogram_id AND ph.mediaplan_id = @mediaplan " +
				"AND pos.id NOT IN (SELECT id FROM moved)", parameters);
			// The CASE has no ELSE, so organization_id is kept only when the contractor stays the
			// same and becomes NULL otherwise. Both dates move by the same number of days, and a
			// NULL end date stays NULL.
			connector.Execute("UPDATE mp_mediaplans SET organization_id = CASE WHEN covenantee_id = @covenantee THEN organization_id END, covenantee_id = @covenantee, network_id = @network, schedule_id = @schedule, " +
				"begin_date = begin_date + make_interval(days => @shift), end_date = end_date + make_interval(days => @shift) WHERE id = @mediaplan",
				P("@mediaplan", mediaPlan.Id, "@covenantee", covenantee.Id, "@network", network.Id, "@schedule", schedule.Id, "@shift", shift));
			return dropped;
		}
	}
}
