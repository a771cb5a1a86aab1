using System;
using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// The commands that change the positions of a view: release marks, bonus, placement and
	/// removal. Each change is written to the database at once, or at the end of a batch.
	/// </summary>
	public partial class MediaGridView
	{
		private List<PositionAttribute> pendingChanges;
		private readonly HashSet<GridBlock> modifiedBlocks = new HashSet<GridBlock>();

		/// <summary>Raised when the view's blocks have changed and are to be shown again.</summary>
		public event EventHandler Refreshed;

		/// <summary>The blocks changed since the view was last shown again.</summary>
		public ICollection<GridBlock> ModifiedBlocks { get { return modifiedBlocks; } }

		/// <summary>
		/// Lays the view over the grid's blocks from begin to end (whole days).
		/// </summary>
		protected void Load(MediaGrid grid, DateTime begin, DateTime end)
		{
			grid.LoadBlocks(begin, end);
			MediaGrid = grid;
			days.Clear();
			rows.Clear();
			for (DateTime day = begin.Date; day <= end.Date; day = day.AddDays(1))
				days.Add(day);
			rows.AddRange(days.SelectMany(day => grid.Blocks[day]).Select(block => block.DayOffset).Distinct().OrderBy(offset => offset));
		}

		public DateTime GetDay(int column)
		{
			return days[column];
		}

		public void BeginBatchModifications()
		{
			pendingChanges = new List<PositionAttribute>();
		}

		/// <summary>
		/// Writes the changes made since BeginBatchModifications.
		/// </summary>
		public void EndBatchModifications()
		{
			List<PositionAttribute> changes = pendingChanges;
			pendingChanges = null;
			if (changes != null && changes.Count > 0)
				MediaGrid.DataAccessor.UpdatePositions(changes);
		}

		public void RefreshAll()
		{
			if (Refreshed != null)
				Refreshed(this, EventArgs.Empty);
			modifiedBlocks.Clear();
		}

		public void SetBlockModify(int column, int row)
		{
			GridBlock block = GetBlock(column, row);
			if (block != null)
				modifiedBlocks.Add(block);
		}

		/// <summary>
		/// What names a position among its block's: its number there.
		/// </summary>
		public int ConvertPhRefToPhRelease(ReferenceSet<Phonogram>.ReferenceItem phRef)
		{
			return phRef.Number;
		}

		private ReferenceSet<Phonogram>.ReferenceItem FindPosition(int column, int row, int number)
		{
			GridBlock block = GetBlock(column, row);
			return block == null ? null : block.Phonograms.FindReference(phRef => phRef.Number == number && phRef.Version == CurrentVersion);
		}

		private void Change(int column, int row, int number, Action<PositionAttribute, GridBlock> change, bool refresh)
		{
			ReferenceSet<Phonogram>.ReferenceItem phRef = FindPosition(column, row, number);
			if (phRef == null)
				return;
			change(phRef.PublicParams, GetBlock(column, row));
			SetBlockModify(column, row);
			if (pendingChanges != null)
				pendingChanges.Add(phRef.PublicParams);
			else
				MediaGrid.DataAccessor.UpdatePositions(new List<PositionAttribute> { phRef.PublicParams });
			if (refresh)
				RefreshAll();
		}

		/// <summary>
		/// Marks the position of the spot with the plan number as released on air at the block's
		/// time (true), as not released (false), or leaves it to the release check (null).
		/// </summary>
		public void SetPhonogramReleased(int column, int row, int? planNumber, bool? released, int number)
		{
			ReferenceSet<Phonogram>.ReferenceItem phRef = FindPosition(column, row, number);
			if (phRef == null || (planNumber != null && phRef.Value.PlanNumber != planNumber))
				return;
			Change(column, row, number, (position, block) =>
			{
				position.Released = released;
				position.ReleaseDate = released == true ? block.DateTime : (DateTime?)null;
			}, false);
		}

		public void SetSpotBonusState(int column, int row, int number, bool bonus, bool refresh)
		{
			Change(column, row, number, (position, block) => position.Bonus = bonus, refresh);
		}

		public void SetSpotPlacement(int column, int row, int number, TrailerPlacementMethod placement, bool refresh)
		{
			Change(column, row, number, (position, block) => position.Placement = placement, refresh);
		}

		/// <summary>
		/// Removes the spot's positions of the version from the block: its first one when single
		/// is set, else all of them.
		/// </summary>
		public void RemoveTrailer(int column, int row, Phonogram phonogram, int version, bool single)
		{
			GridBlock block = GetBlock(column, row);
			if (block == null)
				return;
			foreach (ReferenceSet<Phonogram>.ReferenceItem phRef in block.GetPositions(version).Where(phRef => phRef.Value.Id == phonogram.Id).Take(single ? 1 : int.MaxValue).ToList())
			{
				MediaGrid.DataAccessor.DeletePosition(phRef.Id);
				block.Phonograms.References.Remove(phRef);
			}
			SetBlockModify(column, row);
		}
	}
}
