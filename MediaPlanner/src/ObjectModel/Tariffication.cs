using System;
using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// Prices a media plan's spots by the price lists. A block is priced by the list of its
	/// network in force on its day: the one mapped to the schedule, else the network's default,
	/// else the newest; hidden lists are left out. A spot costs the base cost of its kind at the
	/// block's time: per second of its duration, per show, or per show at the ratio of its
	/// duration's step; times the list's exchange rate. Bonus positions are free.
	/// </summary>
	public partial class Tariffication
	{
		private readonly MediaPlannerControl component;
		private List<TariffScale> tariffScales;
		private List<ScheduleTariffScale> scheduleTariffScales;
		private readonly Dictionary<int, List<BaseCost>> baseCosts = new Dictionary<int, List<BaseCost>>();
		private readonly Dictionary<Tuple<int, int>, List<StepTariffingItem>> steps = new Dictionary<Tuple<int, int>, List<StepTariffingItem>>();

		public Tariffication(MediaPlannerControl component)
		{
			this.component = component;
		}

		public MediaPlan MediaPlan { get; set; }
		/// <summary>The schedule priced; by default the grid's, else the plan's.</summary>
		public Schedule Schedule { get; set; }
		/// <summary>The view whose version is priced; without one every version is.</summary>
		public MediaGridView MediaGridView { get; set; }

		/// <summary>The discounts that the plan uses.</summary>
		public IEnumerable<UsedDiscount> Discounts
		{
			get { return component.DataAccessor.GetUsedDiscounts(MediaPlan); }
		}

		/// <summary>
		/// What the spot's position in the block costs (nothing for a bonus).
		/// </summary>
		public decimal GetSpotCost(GridBlock block, ReferenceSet<Phonogram>.ReferenceItem phRef)
		{
			return IsBonus(phRef) ? 0m : GetPrice(block, phRef.Value);
		}

		private static bool IsBonus(ReferenceSet<Phonogram>.ReferenceItem phRef)
		{
			return phRef.PublicParams != null && phRef.PublicParams.Bonus == true;
		}

		private decimal GetPrice(GridBlock block, Phonogram phonogram)
		{
			Network network = MediaGridView != null ? MediaGridView.MediaGrid.Network : MediaPlan.Network;
			Schedule schedule = Schedule ?? (MediaGridView != null ? MediaGridView.MediaGrid.Schedule : null) ?? MediaPlan.Schedule;
			TariffScale scale = FindTariffScale(network, schedule, block.Date);
			if (scale == null)
				return 0m;
			// A spot of no kind is of the planner's first.
			int showTypeId = (phonogram.Type ?? component.SpotShowTypes[0]).Id;
			BaseCost baseCost = GetBaseCosts(scale).FirstOrDefault(c => c.ShowType.Id == showTypeId && c.Contains(block.DayOffset));
			if (baseCost == null)
				return 0m;
			decimal cost = baseCost.Cost;
			if (baseCost.TarificationType == TarificationType.PerSecond)
				cost *= phonogram.Duration;
			else if (baseCost.TarificationType == TarificationType.PerStep)
				cost *= GetRatio(scale, showTypeId, phonogram.Duration);
			return cost * scale.ExchangeRate;
		}

		/// <summary>
		/// The ratio of the step that the duration falls in; 1 where no step holds it.
		/// </summary>
		private decimal GetRatio(TariffScale scale, int showTypeId, int duration)
		{
			Tuple<int, int> key = Tuple.Create(scale.Id, showTypeId);
			List<StepTariffingItem> items;
			if (!steps.TryGetValue(key, out items))
				steps[key] = items = component.DataAccessor.GetStepTariffingItems(scale, showTypeId);
			StepTariffingItem step = items.FirstOrDefault(s => s.MinDuration <= duration && duration < s.MaxDuration);
			return step == null ? 1m : step.Ratio;
		}

		private List<BaseCost> GetBaseCosts(TariffScale scale)
		{
			List<BaseCost> costs;
			if (!baseCosts.TryGetValue(scale.Id, out costs))
				baseCosts[scale.Id] = costs = component.DataAccessor.GetBaseCosts(scale);
			return costs;
		}

		private TariffScale FindTariffScale(Network network, Schedule schedule, DateTime date)
		{
			if (tariffScales == null)
			{
				tariffScales = component.DataAccessor.GetTariffScales(false);
				scheduleTariffScales = component.DataAccessor.GetScheduleTariffScale();
			}
			List<TariffScale> inForce = tariffScales.FindAll(s => !s.Hidden && s.Network.Id == network.Id && s.Covers(date));
			TariffScale mapped = schedule == null ? null :
				inForce.Find(s => scheduleTariffScales.Exists(m => m.ScheduleId == schedule.Id && m.TariffScaleId == s.Id));
			return mapped ?? inForce.Find(s => s.DefaultScale) ?? inForce.FirstOrDefault();
		}
	}
}
