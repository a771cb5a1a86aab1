/*
 * Serializable pair of decimal bounds, stored as a grid filter value by FilterRangeControl and
 * read back by its Update.
 */
using System;

namespace storm.controls
{
  [Serializable]
  public class RangeFilter
	{
		public decimal beginGap;
		public decimal endGap;

    public RangeFilter(decimal begin, decimal end)
		{
      this.beginGap = begin;
      this.endGap = end;
		}
	}
}
