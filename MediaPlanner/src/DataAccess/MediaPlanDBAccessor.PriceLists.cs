/*
 * Reads and writes the planner's price lists, and what hangs off them, through the shared
 * connector. The SQL is built from column constants and parameter lists made by P. Rows become
 * objects through static fill and read methods (FillTariffScale, ReadDiscountType,
 * ReadDiscountValue) that several queries share, so column lists and aliases must stay in step
 * with those readers. Most writes are one statement per call. The writes that span several rows
 * (copying a list, replacing a spot type's costs and steps, settings, owners) send arrays that the
 * server unnests into rows. A discount type's Id is taken from the sequence first and only then
 * inserted by AddDiscountType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.DataAccess
{
	/// <summary>
	/// Price lists and what they hold (discounts, base costs, duration steps, the schedules they
	/// are mapped to), payment and spot types, the discounts plans use; the planner's settings and
	/// a plan's managers.
	/// </summary>
	public partial class MediaPlanDBAccessor
	{
		#region Price lists

		/// <summary>
		/// The twelve columns FillTariffScale always reads; the network's name comes from the join
		/// with mp_networks and is aliased so it doesn't clash with ts.name.
		/// </summary>
		private const string TariffScaleColumns = "ts.id, ts.name, ts.network_id, n.name AS network_name, ts.begin_date, ts.end_date, ts.exchange_rate, " +
			"ts.max_discount_percent, ts.max_bonus_spots, ts.default_payment_type_id, ts.default_scale, ts.hidden";

		/// <summary>
		/// Appended after TariffScaleColumns when usage is wanted, bringing the row to fourteen
		/// columns, and starts with a comma so it concatenates straight into the select list.
		/// in_use is true when any plan's used discount refers to a discount value of the list.
		/// has_steps is true when the list has a base cost whose tarification_type is 2.
		/// </summary>
		private const string TariffScaleUsage = ", EXISTS(SELECT 1 FROM mp_used_discounts u JOIN mp_discount_values d ON d.id = u.discount_value_id WHERE d.tariff_scale_id = ts.id) AS in_use" +
			", EXISTS(SELECT 1 FROM mp_base_costs b WHERE b.tariff_scale_id = ts.id AND b.tarification_type = 2) AS has_steps";

		/// <summary>
		/// Fills the given object rather than making one, so GetTariffScales can pass new objects
		/// and ReadTariffScale the caller's own. Each cast is an exact unboxing, so every column
		/// must come back in the matching CLR type or the cast throws.
		/// </summary>
		private static TariffScale FillTariffScale(IDataRecord r, TariffScale scale)
		{
			scale.Id = (int)r["id"];
			scale.Name = (string)r["name"];
			scale.Network = new Network { Id = (int)r["network_id"], Name = (string)r["network_name"] };
			scale.BeginDate = (DateTime)r["begin_date"];
			// end_date is the one date read through N rather than cast, since a list may have no
			// end (TariffScaleExists treats a NULL end as open).
			scale.EndDate = N<DateTime>(r["end_date"]);
			scale.ExchangeRate = (decimal)r["exchange_rate"];
			scale.MaxDiscountPercent = (decimal)r["max_discount_percent"];
			// TariffScaleParameters writes an empty string in place of a null MaxBonusSpots, so
			// rows stored through it hold text here.
			scale.MaxBonusSpots = (string)r["max_bonus_spots"];
			scale.DefaultPaymentTypeId = (int)r["default_payment_type_id"];
			scale.DefaultScale = (bool)r["default_scale"];
			scale.Hidden = (bool)r["hidden"];
			// Only the usage columns push the count past 12: without them the row has exactly 12
			// fields, and IsUsed and HasSteps keep whatever the object already held.
			if (r.FieldCount > 12)
			{
				scale.IsUsed = (bool)r["in_use"];
				scale.HasSteps = (bool)r["has_steps"];
			}
			return scale;
		}

		/// <summary>
		/// Every price list, the newest first; withUsage also reads whether each is used and
		/// priced by steps.
		/// </summary>
		public List<TariffScale> GetTariffScales(bool withUsage)
		{
			// Sorted by start date, newest first, then by higher Id, so lists with the same begin
			// date still come out in a fixed order.
			return connector.Query("SELECT " + TariffScaleColumns + (withUsage ? TariffScaleUsage : string.Empty) +
				" FROM mp_tariff_scales ts JOIN mp_networks n ON n.id = ts.network_id ORDER BY ts.begin_date DESC, ts.id DESC",
				r => FillTariffScale(r, new TariffScale(this)), null);
		}

		/// <summary>
		/// Reads the stored price list of the scale's Id into it.
		/// </summary>
		public void ReadTariffScale(TariffScale scale)
		{
			// When no row matches, the scale is left untouched; the list Query returns is
			// discarded, and only FillTariffScale's writes into the object count.
			connector.Query("SELECT " + TariffScaleColumns + " FROM mp_tariff_scales ts JOIN mp_networks n ON n.id = ts.network_id WHERE ts.id = @id",
				r => FillTariffScale(r, scale), P("@id", scale.Id));
		}

		private static List<KeyValuePair<string, object>> TariffScaleParameters(TariffScale scale)
		{
			return P("@id", scale.Id, "@name", scale.Name, "@network", scale.Network.Id, "@begin", scale.BeginDate, "@end", scale.EndDate,
				"@rate", scale.ExchangeRate, "@max_discount", scale.MaxDiscountPercent, "@max_bonus", scale.MaxBonusSpots ?? string.Empty,
				"@payment_type", scale.DefaultPaymentTypeId, "@default", scale.DefaultScale, "@hidden", scale.Hidden);
		}

		public int AddTariffScale(TariffScale scale)
		{
			// RETURNING id makes the insert yield the new key as its scalar, which is unboxed to
			// int; the scale's own Id is not set here, so the caller has to take the returned
			// value.
			return (int)connector.Scalar("INSERT INTO mp_tariff_scales (name, network_id, begin_date, end_date, exchange_rate, max_discount_percent, " +
				"max_bonus_spots, default_payment_type_id, default_scale, hidden) VALUES (@name, @network, @begin, @end, @rate, @max_discount, @max_bonus, " +
				"@payment_type, @default, @hidden) RETURNING id", TariffScaleParameters(scale));
		}

		public void UpdateTariffScale(TariffScale scale)
		{
			connector.Execute("UPDATE mp_tariff_scales SET name = @name, network_id = @network, begin_date = @begin, end_date = @end, exchange_rate = @rate, " +
				"max_discount_percent = @max_discount, max_bonus_spots = @max_bonus, default_payment_type_id = @payment_type, default_scale = @default, " +
				"hidden = @hidden WHERE id = @id", TariffScaleParameters(scale));
		}

		/// <summary>
		/// Deletes the list with its discounts, base costs, steps and mappings; a used list stays.
		/// </summary>
		public void DeleteTariffScale(TariffScale scale)
		{
			connector.Execute("DELETE FROM mp_tariff_scales WHERE id = @id", P("@id", scale.Id));
		}

		/// <summary>
		/// Whether a plan uses a discount of the list.
		/// </summary>
		public bool IsTariffScaleUsed(TariffScale scale)
		{
			// The same test as the in_use column of TariffScaleUsage, for one list: true as soon
			// as one used discount row refers to any discount value of the list.
			return (bool)connector.Scalar("SELECT EXISTS(SELECT 1 FROM mp_used_discounts u JOIN mp_discount_values d ON d.id = u.discount_value_id " +
				"WHERE d.tariff_scale_id = @id)", P("@id", scale.Id));
		}

		/// <summary>
		/// How many lists have the name, in any case.
		/// </summary>
		public int CheckTariffScaleCountByName(string name)
		{
			// lower() on both sides makes 'Spring' and 'SPRING' count as one name. COUNT(*) comes
			// back as a boxed long, which must be unboxed as long before it is narrowed to int.
			return (int)(long)connector.Scalar("SELECT COUNT(*) FROM mp_tariff_scales WHERE lower(name) = lower(@name)", P("@name", name));
		}

		/// <summary>
		/// A new list with the given name, network and period and all else of the scale: its
		/// values, discounts, base costs and steps; it is neither default nor hidden.
		/// </summary>
		public void CopyTariffScaleFast(TariffScale scale, string name, Network network, DateTime begin, DateTime? end)
		{
			// One statement of chained data-modifying CTEs. s inserts the new list and returns its
			// id; each later insert joins s to put that id on copies of the source list's discount
			// values, base costs and duration steps. If @id names no list, s is empty, every join
			// yields no rows and nothing is written. default_scale and hidden are left out of the
			// column list, so the new row takes their column defaults. Schedule mappings are not
			// copied. The casts fix the types of the parameters that stand in the select list.
			connector.Execute("WITH s AS (INSERT INTO mp_tariff_scales (name, network_id, begin_date, end_date, exchange_rate, max_discount_percent, " +
				"max_bonus_spots, default_payment_type_id) SELECT @name::text, @network::int, @begin::timestamp, @end::timestamp, exchange_rate, " +
				"max_discount_percent, max_bonus_spots, default_payment_type_id FROM mp_tariff_scales WHERE id = @id RETURNING id), " +
				"d AS (INSERT INTO mp_discount_values (tariff_scale_id, discount_type_id, name, apply_method, min_value, default_value, max_value, " +
				"use_in_max_discount, combination_type) SELECT s.id, discount_type_id, name, apply_method, min_value, default_value, max_value, " +
				"use_in_max_discount, combination_type FROM mp_discount_values, s WHERE tariff_scale_id = @id), " +
				"b AS (INSERT INTO mp_base_costs (tariff_scale_id, show_type_id, tarification_type, begin_time, end_time, cost) " +
				"SELECT s.id, show_type_id, tarification_type, begin_time, end_time, cost FROM mp_base_costs, s WHERE tariff_scale_id = @id) " +
				"INSERT INTO mp_step_tariffing (tariff_scale_id, show_type_id, min_duration, max_duration, ratio) " +
				"SELECT s.id, show_type_id, min_duration, max_duration, ratio FROM mp_step_tariffing, s WHERE tariff_scale_id = @id",
				P("@id", scale.Id, "@name", name, "@network", network.Id, "@begin", begin, "@end", end));
		}

		public void SetDefaultPaymentType(int tariffScaleId, int paymentTypeId)
		{
			// Changes only the payment type column and leaves the rest of the list as stored; an
			// Id with no row updates nothing.
			connector.Execute("UPDATE mp_tariff_scales SET default_payment_type_id = @payment_type WHERE id = @id",
				P("@id", tariffScaleId, "@payment_type", paymentTypeId));
		}

		#endregion

		#region Mapping to schedules

		public List<ScheduleTariffScale> GetScheduleTariffScale()
		{
			// Every mapping of every list, in Id order.
			return connector.Query("SELECT id, schedule_id, tariff_scale_id FROM mp_schedule_tariff_scales ORDER BY id",
				r => new ScheduleTariffScale { Id = (int)r["id"], ScheduleId = (int)r["schedule_id"], TariffScaleId = (int)r["tariff_scale_id"] }, null);
		}

		public int AddScheduleTariffScale(ScheduleTariffScale map)
		{
			// Returns the new mapping's key; map.Id is not set here.
			return (int)connector.Scalar("INSERT INTO mp_schedule_tariff_scales (schedule_id, tariff_scale_id) VALUES (@schedule, @scale) RETURNING id",
				P("@schedule", map.ScheduleId, "@scale", map.TariffScaleId));
		}

		public void UpdateScheduleTariffScale(ScheduleTariffScale map)
		{
			connector.Execute("UPDATE mp_schedule_tariff_scales SET schedule_id = @schedule, tariff_scale_id = @scale WHERE id = @id",
				P("@id", map.Id, "@schedule", map.ScheduleId, "@scale", map.TariffScaleId));
		}

		public void DeleteScheduleTariffScale(ScheduleTariffScale map)
		{
			// Removes one mapping row by its own Id, not by schedule or list.
			connector.Execute("DELETE FROM mp_schedule_tariff_scales WHERE id = @id", P("@id", map.Id));
		}

		/// <summary>
		/// The names of the schedules mapped to each list, by the list's Id.
		/// </summary>
		public Dictionary<int, string> GetScheduleNamesByTariffScale()
		{
			// string_agg joins each list's schedule names sorted by name, so schedules B and A
			// give 'A, B'. A list with no mapping has no row, so it is absent from the dictionary
			// rather than mapped to an empty string.
			return connector.Query("SELECT m.tariff_scale_id, string_agg(s.name, ', ' ORDER BY s.name) AS names FROM mp_schedule_tariff_scales m " +
				"JOIN mp_schedules s ON s.id = m.schedule_id GROUP BY m.tariff_scale_id",
				r => new KeyValuePair<int, string>((int)r["tariff_scale_id"], (string)r["names"]), null).ToDictionary(p => p.Key, p => p.Value);
		}

		#endregion

		#region Discounts

		/// <summary>
		/// Reads the type columns under their aliases, so the same reader works on rows that also
		/// hold a discount value's own id, name and apply_method. base_discount_id may be empty and
		/// is read through N. The enum columns are unboxed as int and then cast.
		/// </summary>
		private static DiscountType ReadDiscountType(IDataRecord r)
		{
			return new DiscountType
			{
				Id = (int)r["type_id"],
				Name = (string)r["type_name"],
				ApplyMethod = DiscountApplyMethod.FromId((int)r["type_apply_method"]),
				BaseDiscountID = N<int>(r["base_discount_id"]),
				ApplyType = (DiscountApplyType)(int)r["apply_type"],
				BaseDiscountType = (DiscountBaseType)(int)r["base_type"],
				ShowInReport = (bool)r["show_in_report"]
			};
		}

		/// <summary>
		/// These aliases keep the type's id, name and apply_method apart from the discount value's
		/// columns of the same names when both tables are joined.
		/// </summary>
		private const string DiscountTypeColumns = "t.id AS type_id, t.name AS type_name, t.apply_method AS type_apply_method, t.base_discount_id, t.apply_type, t.base_type, t.show_in_report";

		public List<DiscountType> GetDiscountTypes()
		{
			return connector.Query("SELECT " + DiscountTypeColumns + " FROM mp_discount_types t ORDER BY t.id", ReadDiscountType, null);
		}

		/// <summary>
		/// An Id for a new kind of discount.
		/// </summary>
		public int GetNewDiscountTypeIdentity()
		{
			// Takes the next value of the types' sequence without writing a row; nextval returns a
			// bigint, hence the double cast. Each call uses up one value, even if no type is then
			// added.
			return (int)(long)connector.Scalar("SELECT nextval('mp_discount_types_id_seq')", null);
		}

		/// <summary>
		/// Stores the kind under its Id (from GetNewDiscountTypeIdentity).
		/// </summary>
		public void AddDiscountType(DiscountType type)
		{
			// The statement names the id column, so type.Id must already hold a value. Enums go in
			// as their int values, matching the int unboxing in ReadDiscountType.
			connector.Execute("INSERT INTO mp_discount_types (id, name, apply_method, base_discount_id, apply_type, base_type, show_in_report) " +
				"VALUES (@id, @name, @apply_method, @base_discount, @apply_type, @base_type, @show_in_report)",
				P("@id", type.Id, "@name", type.Name, "@apply_method", type.ApplyMethod.Id, "@base_discount", type.BaseDiscountID,
					"@apply_type", (int)type.ApplyType, "@base_type", (int)type.BaseDiscountType, "@show_in_report", type.ShowInReport));
		}

		/// <summary>
		/// A joined select shared by GetDiscountValues and, as a subquery, by GetUsedDiscounts.
		/// Each row carries the value's columns and the type's aliased ones, which
		/// ReadDiscountValue needs together.
		/// </summary>
		private const string DiscountValueSelect = "SELECT v.id, v.tariff_scale_id, v.name, v.apply_method, v.min_value, v.default_value, v.max_value, " +
			"v.use_in_max_discount, v.combination_type, " + DiscountTypeColumns + " FROM mp_discount_values v JOIN mp_discount_types t ON t.id = v.discount_type_id";

		/// <summary>
		/// Builds the discount value and its type from one joined row. The scale is the caller's
		/// object, not read from tariff_scale_id, and is null when called from GetUsedDiscounts.
		/// </summary>
		private static DiscountValue ReadDiscountValue(IDataRecord r, TariffScale scale)
		{
			return new DiscountValue
			{
				Id = (int)r["id"],
				TariffScale = scale,
				Name = (string)r["name"],
				Type = ReadDiscountType(r),
				ApplyMethod = DiscountApplyMethod.FromId((int)r["apply_method"]),
				MinValue = (double)r["min_value"],
				DefaultValue = (double)r["default_value"],
				MaxValue = (double)r["max_value"],
				UseInMaxDiscountCalculation = (bool)r["use_in_max_discount"],
				DiscountCombinationType = (DiscountCombinationType)(int)r["combination_type"]
			};
		}

		public List<DiscountValue> GetDiscountValues(TariffScale scale)
		{
			// Each value gets the caller's scale object; rows come in Id order.
			return connector.Query(DiscountValueSelect + " WHERE v.tariff_scale_id = @scale ORDER BY v.id", r => ReadDiscountValue(r, scale), P("@scale", scale.Id));
		}

		private static List<KeyValuePair<string, object>> DiscountValueParameters(DiscountValue value)
		{
			// @scale and @type are read from the value's TariffScale and Type objects, so both
			// must be set for an insert or an update.
			return P("@id", value.Id, "@scale", value.TariffScale.Id, "@type", value.Type.Id, "@name", value.Name, "@apply_method", value.ApplyMethod.Id,
				"@min", value.MinValue, "@default", value.DefaultValue, "@max", value.MaxValue, "@use_in_max", value.UseInMaxDiscountCalculation,
				"@combination", (int)value.DiscountCombinationType);
		}

		public int AddDiscountValue(DiscountValue value)
		{
			return (int)connector.Scalar("INSERT INTO mp_discount_values (tariff_scale_id, discount_type_id, name, apply_method, min_value, default_value, " +
				"max_value, use_in_max_discount, combination_type) VALUES (@scale, @type, @name, @apply_method, @min, @default, @max, @use_in_max, @combination) " +
				"RETURNING id", DiscountValueParameters(value));
		}

		public void UpdateDiscountValue(DiscountValue value)
		{
			// tariff_scale_id is not in the SET list, so an update never moves a value to another
			// list, even though @scale is passed.
			connector.Execute("UPDATE mp_discount_values SET discount_type_id = @type, name = @name, apply_method = @apply_method, min_value = @min, " +
				"default_value = @default, max_value = @max, use_in_max_discount = @use_in_max, combination_type = @combination WHERE id = @id",
				DiscountValueParameters(value));
		}

		public void DeleteDiscountValue(DiscountValue value)
		{
			connector.Execute("DELETE FROM mp_discount_values WHERE id = @id", P("@id", value.Id));
		}

		private List<UsedDiscount> GetUsedDiscounts(string where, List<KeyValuePair<string, object>> parameters)
		{
			// The where text is pasted between the join and the ORDER BY, so it must begin with
			// WHERE and can refer to u; its values go through the parameters. Wrapping
			// DiscountValueSelect as a subquery lets its columns read as sub.*, beside the used
			// percentage in u.value.
			return connector.Query("SELECT u.value, sub.* FROM mp_used_discounts u JOIN (" + DiscountValueSelect + ") sub ON sub.id = u.discount_value_id " +
				where + " ORDER BY u.id", r => new UsedDiscount { Discount = ReadDiscountValue(r, null), Value = (double)r["value"] }, parameters);
		}

		/// <summary>
		/// Where plans use the discount.
		/// </summary>
		public List<UsedDiscount> GetUsedDiscounts(DiscountValue value)
		{
			// Every use of the value across all plans, in order of the use's Id.
			return GetUsedDiscounts("WHERE u.discount_value_id = @id", P("@id", value.Id));
		}

		/// <summary>
		/// The discounts that the plan uses, with the percentage of each.
		/// </summary>
		public List<UsedDiscount> GetUsedDiscounts(MediaPlan mediaPlan)
		{
			return GetUsedDiscounts("WHERE u.mediaplan_id = @id", P("@id", mediaPlan.Id));
		}

		#endregion

		#region Payment types, base costs and steps

		public List<PaymentType> GetPaymentTypes()
		{
			return connector.Query("SELECT id, name FROM mp_payment_types ORDER BY id", r => new PaymentType { Id = (int)r["id"], Name = (string)r["name"] }, null);
		}

		/// <summary>
		/// The list's base costs of every spot type, by type and time of day; one SpotShowType
		/// object stands for each type.
		/// </summary>
		public List<BaseCost> GetBaseCosts(TariffScale scale)
		{
			// All spot types are read first, so each cost row shares one SpotShowType object per
			// type. A row whose show_type_id has no type throws KeyNotFoundException in the
			// lookup.
			Dictionary<int, SpotShowType> types = GetSpotShowTypes().ToDictionary(t => t.Id);
			// Rows come grouped by spot type and, within each type, by begin time of day.
			return connector.Query("SELECT id, tariff_scale_id, show_type_id, tarification_type, begin_time, end_time, cost FROM mp_base_costs " +
				"WHERE tariff_scale_id = @scale ORDER BY show_type_id, begin_time",
				r => new BaseCost
				{
					Id = (int)r["id"],
					TariffScaleId = (int)r["tariff_scale_id"],
					ShowType = types[(int)r["show_type_id"]],
					TarificationType = (TarificationType)(int)r["tarification_type"],
					BeginTime = (TimeSpan)r["begin_time"],
					EndTime = (TimeSpan)r["end_time"],
					Cost = (decimal)r["cost"]
				}, P("@scale", scale.Id));
		}

		/// <summary>
		/// The duration steps of a spot type in the list, shortest first.
		/// </summary>
		public List<StepTariffingItem> GetStepTariffingItems(TariffScale scale, int showTypeId)
		{
			// Both Ids are taken from the arguments rather than from the row, which is why the
			// select lists only the duration bounds and the ratio.
			return connector.Query("SELECT min_duration, max_duration, ratio FROM mp_step_tariffing WHERE tariff_scale_id = @scale AND show_type_id = @type " +
				"ORDER BY min_duration",
				r => new StepTariffingItem
				{
					TariffScaleId = scale.Id,
					ShowTypeId = showTypeId,
					MinDuration = (decimal)r["min_duration"],
					MaxDuration = (decimal)r["max_duration"],
					Ratio = (decimal)r["ratio"]
				}, P("@scale", scale.Id, "@type", showTypeId));
		}

		/// <summary>
		/// Replaces the spot type's base costs and steps in the list with those given (none:
		/// removes them), in one go.
		/// </summary>
		public void SetTariffication(TariffScale scale, SpotShowType showType, IList<BaseCost> costs, IList<StepTariffingItem> steps)
		{
			// Four statements in one command: the two deletes clear this type's rows in the list,
			// then each insert unnests its arrays side by side, one row per element. All arrays of
			// one insert are projected from the same list, so their lengths match; two costs give
			// two base cost rows, each with its own begin, end and cost. Empty lists unnest to no
			// rows, leaving only the deletes' effect. The list's other spot types are not touched.
			connector.Execute("DELETE FROM mp_base_costs WHERE tariff_scale_id = @scale AND show_type_id = @type; " +
				"DELETE FROM mp_step_tariffing WHERE tariff_scale_id = @scale AND show_type_id = @type; " +
				"INSERT INTO mp_base_costs (tariff_scale_id, show_type_id, tarification_type, begin_time, end_time, cost) " +
				"SELECT @scale, @type, unnest(@tarification), unnest(@begins), unnest(@ends), unnest(@costs); " +
				"INSERT INTO mp_step_tariffing (tariff_scale_id, show_type_id, min_duration, max_duration, ratio) " +
				"SELECT @scale, @type, unnest(@mins), unnest(@maxs), unnest(@ratios)",
				P("@scale", scale.Id, "@type", showType.Id, "@tarification", costs.Select(c => (int)c.TarificationType).ToArray(),
					"@begins", costs.Select(c => c.BeginTime).ToArray(), "@ends", costs.Select(c => c.EndTime).ToArray(),
					"@costs", costs.Select(c => c.Cost).ToArray(), "@mins", steps.Select(s => s.MinDuration).ToArray(),
					"@maxs", steps.Select(s => s.MaxDuration).ToArray(), "@ratios", steps.Select(s => s.Ratio).ToArray()));
		}

		/// <summary>
		/// Deletes all the list's duration steps.
		/// </summary>
		public void DeleteStepTariffingScale(TariffScale scale)
		{
			// Unlike SetTariffication, this clears the steps of every spot type in the list and
			// leaves base costs as they are.
			connector.Execute("DELETE FROM mp_step_tariffing WHERE tariff_scale_id = @scale", P("@scale", scale.Id));
		}

		#endregion

		#region Report templates' names

		/// <summary>
		/// A new template under the name, made from the template given (its file and application).
		/// </summary>
		public void CopyReportTemplate(ReportTemplate template, string name)
		{
			// File and application are copied from the stored row, so a template Id with no row
			// inserts nothing.
			connector.Execute("INSERT INTO mp_report_templates (name, file_name, application) SELECT @name, file_name, application FROM mp_report_templates WHERE id = @id",
				P("@id", template.Id, "@name", name));
		}

		public void RenameReportTemplate(ReportTemplate template, string name)
		{
			connector.Execute("UPDATE mp_report_templates SET name = @name WHERE id = @id", P("@id", template.Id, "@name", name));
		}

		#endregion

		#region Settings and managers

		/// <summary>
		/// Stores the planner's common settings by name, over those stored.
		/// </summary>
		public void SaveSettings(Dictionary<string, string> settings)
		{
			// Upsert: names already stored get the new value, new names are inserted, and names
			// missing from the dictionary keep their stored value. A Dictionary enumerates Keys
			// and Values in matching order, so the two arrays pair up by index.
			connector.Execute("INSERT INTO mp_settings (name, value) SELECT unnest(@names), unnest(@values) ON CONFLICT (name) DO UPDATE SET value = excluded.value",
				P("@names", settings.Keys.ToArray(), "@values", settings.Values.ToArray()));
		}

		/// <summary>
		/// Makes the users the plan's managers (its owners), and only them.
		/// </summary>
		public void SetMediaPlanOwners(MediaPlan mediaPlan, IList<int> userIds)
		{
			// Deleting first makes the insert the whole set of owners; an empty list leaves the
			// plan with no managers.
			connector.Execute("DELETE FROM mp_mediaplan_owners WHERE mediaplan_id = @mediaplan; " +
				"INSERT INTO mp_mediaplan_owners (mediaplan_id, user_id) SELECT @mediaplan, unnest(@users)",
				P("@mediaplan", mediaPlan.Id, "@users", userIds.ToArray()));
		}

		#endregion
	}
}
