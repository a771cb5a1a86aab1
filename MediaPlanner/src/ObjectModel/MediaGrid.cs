using System;
using System.Collections.Generic;
using MediaPlanner.DataAccess;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A network's advertising grid: the blocks of one of its schedules by day, read from the
	/// database as the days are asked for.
	/// </summary>
	public partial class MediaGrid
	{
		private readonly MediaPlanDBAccessor dataAccessor;
		private readonly SortedDictionary<DateTime, GridBlockList> blocks = new SortedDictionary<DateTime, GridBlockList>();

		public MediaGrid(MediaPlanDBAccessor dataAccessor, Network network)
		{
			this.dataAccessor = dataAccessor;
			Network = network;
		}

		public Network Network { get; private set; }
		public Schedule Schedule { get; set; }

		/// <summary>The days read so far, each with its blocks.</summary>
		public IDictionary<DateTime, GridBlockList> Blocks { get { return blocks; } }

		public void ClearBlocks()
		{
			blocks.Clear();
		}

		/// <summary>
		/// Reads the schedule's blocks of the days from begin to end (inclusive).
		/// </summary>
		public void LoadBlocks(DateTime begin, DateTime end)
		{
			for (DateTime day = begin.Date; day <= end.Date; day = day.AddDays(1))
				blocks[day] = new GridBlockList();
			foreach (GridBlock block in dataAccessor.GetGridBlocks(Schedule, begin.Date, end.Date))
				blocks[block.Date].Add(block);
		}
	}
}
