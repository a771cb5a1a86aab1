using System;
using System.Collections.Generic;
using MediaPlanner.Common;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A schedule's grid over a period with the positions of every plan in one version: a column
	/// per day, a row per block start time. Days that the broadcast has closed take no changes.
	/// </summary>
	public partial class AdvertisingGridView : MediaGridView
	{
		private readonly HashSet<DateTime> closedDays;

		/// <param name="editor">The schedule editor that shows the view, or null.</param>
		/// <param name="version">The version of the positions: 1 is what goes on air.</param>
		public AdvertisingGridView(IAdvertisingScheduleEditor editor, MediaGrid grid, DateTime begin, DateTime end, int version)
		{
			ScheduleEditor = editor;
			CurrentVersion = version;
			MediaGridViewType = MediaGridType.ScheduleGrid;
			Load(grid, begin, end);
			closedDays = new HashSet<DateTime>(grid.DataAccessor.GetClosedDays(grid.Schedule, begin.Date, end.Date));
		}

		public IAdvertisingScheduleEditor ScheduleEditor { get; private set; }

		public bool IsDayClosed(GridBlock block)
		{
			return closedDays.Contains(block.Date.Date);
		}

		/// <summary>
		/// Moves a position to another block, of this or another day; neither day may be closed.
		/// The position keeps its attributes and goes last in the new block.
		/// </summary>
		public bool MoveSpot(ReferenceSet<Phonogram>.ReferenceItem phRef, GridBlock from, GridBlock to)
		{
			if (from == to || IsDayClosed(from) || IsDayClosed(to) || !from.Phonograms.References.Contains(phRef))
				return false;
			MediaGrid.DataAccessor.MovePosition(phRef.Id, to.Id);
			from.Phonograms.References.Remove(phRef);
			to.Phonograms.Add(phRef);
			ModifiedBlocks.Add(from);
			ModifiedBlocks.Add(to);
			return true;
		}
	}
}
