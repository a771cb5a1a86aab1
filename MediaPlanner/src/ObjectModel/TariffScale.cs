using System;
using System.Collections.Generic;
using System.ComponentModel;
using MediaPlanner.DataAccess;
using MediaPlanner.Properties;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A network's price list for a period (no end date: unlimited): its rate, discount and bonus
	/// limits and default payment type, and whether it is the network's default or hidden. Its
	/// discounts, base costs and steps are read apart. The grid-only properties show it in the
	/// price-list manager.
	/// </summary>
	public class TariffScale : Entity
	{
		/// <summary>
		/// The names of the schedules mapped to each price list, read once for all lists on show;
		/// UpdateScheduleNames drops them when the mapping has changed.
		/// </summary>
		private static Dictionary<int, string> scheduleNames;
		private readonly MediaPlanDBAccessor dataAccessor;

		public TariffScale(MediaPlanDBAccessor dataAccessor)
		{
			this.dataAccessor = dataAccessor;
			BeginDate = DateTime.Today;
			ExchangeRate = 1;
			MaxBonusSpots = string.Empty;
			DefaultPaymentTypeId = 1;
		}

		/// <summary>
		/// The stored price list.
		/// </summary>
		public TariffScale(int id, MediaPlanDBAccessor dataAccessor) : this(dataAccessor)
		{
			Id = id;
			dataAccessor.ReadTariffScale(this);
		}

		public string Name { get; set; }
		public Network Network { get; set; }
		public DateTime BeginDate { get; set; }
		public DateTime? EndDate { get; set; }
		/// <summary>The currency units that one unit of the list's prices stands for.</summary>
		public decimal ExchangeRate { get; set; }
		public decimal MaxDiscountPercent { get; set; }
		/// <summary>How many spots of a plan may be bonus: a count ("15") or a share ("15%").</summary>
		[Browsable(false)]
		public string MaxBonusSpots { get; set; }
		[Browsable(false)]
		public int DefaultPaymentTypeId { get; set; }
		/// <summary>The network's default list, used where no list is mapped to the schedule.</summary>
		[Browsable(false)]
		public bool DefaultScale { get; set; }
		/// <summary>Hidden lists are not offered for mapping nor used for pricing.</summary>
		[Browsable(false)]
		public bool Hidden { get; set; }
		/// <summary>Whether a plan uses the list's discounts (read with the usage only).</summary>
		[Browsable(false)]
		public bool IsUsed { get; set; }
		/// <summary>Whether a spot type of the list is priced by duration steps (read with the usage only).</summary>
		[Browsable(false)]
		public bool HasSteps { get; set; }

		/// <summary>In force today or later: not ended yet.</summary>
		[Browsable(false)]
		public bool IsActive
		{
			get { return EndDate == null || EndDate.Value.Date >= DateTime.Today; }
		}

		/// <summary>Whether the list is in force on the day.</summary>
		public bool Covers(DateTime date)
		{
			return BeginDate.Date <= date.Date && (EndDate == null || EndDate.Value.Date >= date.Date);
		}

		public string Type
		{
			get { return HasSteps ? Resources.Str_TafirrTypeBySteps : Resources.Str_TafirrTypeBySpot; }
		}

		public string DefaultScaleUsed
		{
			get { return DefaultScale ? Resources.Str_DefaultTariffScale : string.Empty; }
		}

		public string InUseString
		{
			get { return IsUsed ? Resources.Str_Yes : Resources.Str_No; }
		}

		public string HiddenScale
		{
			get { return Hidden ? Resources.Str_Yes : string.Empty; }
		}

		/// <summary>The schedules that the list is mapped to.</summary>
		public string DefaultSchedule
		{
			get
			{
				if (scheduleNames == null)
					scheduleNames = dataAccessor.GetScheduleNamesByTariffScale();
				string names;
				return scheduleNames.TryGetValue(Id, out names) ? names : string.Empty;
			}
		}

		public static void UpdateScheduleNames()
		{
			scheduleNames = null;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
