/*
 * Compares duration steps by MinDuration, so sorting with it puts the smaller minimum durations
 * first, whichever SortType is given.
 */
using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// Orders duration steps.
	/// </summary>
	public class StepTariffingItemComparer : IComparer<StepTariffingItem>
	{
		public enum SortType
		{
			byMinDuration
		}

		private readonly SortType sortType;

		public StepTariffingItemComparer(SortType sortType)
		{
			this.sortType = sortType;
		}

		public int Compare(StepTariffingItem x, StepTariffingItem y)
		{
			return x.MinDuration.CompareTo(y.MinDuration);
		}
	}
}
