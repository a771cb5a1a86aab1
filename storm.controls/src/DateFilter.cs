/*
 * Serializable pair of date bounds stored as a grid filter value; the parameterless constructor
 * sets both bounds to the current time.
 */
using System;

namespace storm.controls
{
	[Serializable]
	public class DateFilter
	{
		public DateTime beginDate;
		public DateTime endDate;

		public DateFilter()
		{
			beginDate = DateTime.Now;
			endDate = DateTime.Now;
		}

		public DateFilter(DateTime begin, DateTime end)
		{
			beginDate = begin;
			endDate = end;
		}
	}

}
