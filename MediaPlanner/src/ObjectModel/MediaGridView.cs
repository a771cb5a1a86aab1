using System;
using System.Collections.Generic;
using System.Linq;
using MediaPlanner.DataAccess;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A media grid seen over a period: a column per day, a row per block start time.
	/// </summary>
	public partial class MediaGridView
	{
		public enum MediaGridType
		{
			MediaplanGrid,
			ScheduleGrid
		}

		private readonly List<DateTime> days = new List<DateTime>();
		private readonly List<TimeSpan> rows = new List<TimeSpan>();
		private int minVersion;
		private int maxVersion = int.MaxValue;

		public MediaGrid MediaGrid { get; private set; }
		public MediaPlan MediaPlan { get; private set; }
		public IMediaPlanEditor Editor { get; private set; }
		public MediaGridType MediaGridViewType { get; set; }
		public int CurrentVersion { get; set; }

		public int ColumnsCount { get { return days.Count; } }
		public int RowsCount { get { return rows.Count; } }

		/// <summary>
		/// The view of the grid's blocks from begin to end (whole days) for a plan; the grid
		/// takes the plan's schedule when it has none.
		/// </summary>
		public static MediaGridView Build(MediaGrid grid, MediaPlan mediaPlan, IMediaPlanEditor editor, DateTime begin, DateTime end)
		{
			if (grid.Schedule == null)
				grid.Schedule = mediaPlan.Schedule;
			grid.LoadBlocks(begin, end);
			MediaGridView view = new MediaGridView { MediaGrid = grid, MediaPlan = mediaPlan, Editor = editor };
			for (DateTime day = begin.Date; day <= end.Date; day = day.AddDays(1))
				view.days.Add(day);
			view.rows.AddRange(view.days.SelectMany(day => grid.Blocks[day]).Select(block => block.DayOffset).Distinct().OrderBy(offset => offset));
			return view;
		}

		/// <summary>
		/// Limits the positions that the view counts to the versions from min to max.
		/// </summary>
		public void SetVersionRange(int min, int max)
		{
			minVersion = min;
			maxVersion = max;
		}

		public GridBlock GetBlock(int column, int row)
		{
			return MediaGrid.Blocks[days[column]].Find(block => block.DayOffset == rows[row]);
		}

		public bool HasBlock(int column, int row)
		{
			return GetBlock(column, row) != null;
		}

		/// <summary>
		/// The bonus positions of the current version in the view, counted per spot.
		/// </summary>
		public Dictionary<Phonogram, int> GetAllBonusCountForPhonograms()
		{
			Dictionary<Phonogram, int> counts = new Dictionary<Phonogram, int>();
			foreach (DateTime day in days)
				foreach (GridBlock block in MediaGrid.Blocks[day])
					foreach (ReferenceSet<Phonogram>.ReferenceItem phRef in block.Phonograms.References)
						if (phRef.Version == CurrentVersion && phRef.Version >= minVersion && phRef.Version <= maxVersion
							&& phRef.PublicParams.Bonus == true)
						{
							int count;
							counts.TryGetValue(phRef.Value, out count);
							counts[phRef.Value] = count + 1;
						}
			return counts;
		}

		/// <summary>
		/// How many positions the plan's spots have in the given version in blocks from begin
		/// (inclusive) to end (exclusive).
		/// </summary>
		public static int GetPhonogramsCount(MediaPlan mediaPlan, MediaPlannerControl component, DateTime begin, DateTime end, int version)
		{
			return component.DataAccessor.GetPositionsCount(mediaPlan, begin, end, version);
		}
	}
}
