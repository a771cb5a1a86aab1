using System;
using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// What the reports read of a grid view: its rows, and the spots and their time in the
	/// versions from the view's range.
	/// </summary>
	public partial class MediaGridView
	{
		/// <summary>
		/// A row: the start of its blocks and the end of the longest of them (past 24 hours for
		/// a block that runs over midnight).
		/// </summary>
		public class Row
		{
			public TimeSpan From { get; set; }
			public TimeSpan To { get; set; }
		}

		/// <summary>
		/// A row's positions of the view's plan over the days, and what they cost.
		/// </summary>
		public class RowSummary
		{
			public string Count { get; set; }
			public string Price { get; set; }
		}

		public IList<Row> Rows
		{
			get
			{
				List<Row> result = new List<Row>();
				for (int row = 0; row < RowsCount; row++)
				{
					int duration = Enumerable.Range(0, ColumnsCount).Select(column => GetBlock(column, row)).Where(block => block != null).Max(block => block.Duration);
					result.Add(new Row { From = rows[row], To = rows[row] + TimeSpan.FromMilliseconds(duration) });
				}
				return result;
			}
		}

		public bool InVersionRange(ReferenceSet<Phonogram>.ReferenceItem phRef)
		{
			return phRef.Version >= minVersion && phRef.Version <= maxVersion;
		}

		private bool OfMediaPlan(Phonogram phonogram)
		{
			return MediaPlan != null && phonogram.MediaPlan.Id == MediaPlan.Id;
		}

		/// <summary>
		/// The spots placed in the block, a spot for each position: of every plan, or of the
		/// view's plan only.
		/// </summary>
		public IEnumerable<Phonogram> GetPhonograms(GridBlock block, bool allMediaPlans)
		{
			return block.Phonograms.References.Where(InVersionRange).Select(phRef => phRef.Value).Where(ph => allMediaPlans || OfMediaPlan(ph));
		}

		/// <summary>
		/// How long the spots take, in milliseconds: by their planned durations or by their own.
		/// </summary>
		public int GetPhonogramsDuration(IList<Phonogram> phonograms, bool planned)
		{
			return phonograms.Sum(ph => (planned ? ph.PlannedDuration : ph.Duration) * 1000);
		}

		/// <summary>
		/// How many positions the view holds: of every plan, or of the view's plan only.
		/// </summary>
		public int GetPhonogramsTotal(bool allMediaPlans)
		{
			int total = 0;
			for (int column = 0; column < ColumnsCount; column++)
				for (int row = 0; row < RowsCount; row++)
					if (HasBlock(column, row))
						total += GetPhonograms(GetBlock(column, row), allMediaPlans).Count();
			return total;
		}

		/// <summary>
		/// The positions of the view's plan in the row over the days, and the cost of their
		/// blocks by the editor.
		/// </summary>
		public RowSummary GetRowSummary(int row)
		{
			int count = 0;
			decimal price = 0;
			for (int column = 0; column < ColumnsCount; column++)
			{
				GridBlock block = GetBlock(column, row);
				int inBlock = block == null ? 0 : GetPhonograms(block, false).Count();
				count += inBlock;
				if (inBlock > 0 && Editor != null)
					price += Editor.GetBlockPureCost(block);
			}
			return new RowSummary { Count = count.ToString(), Price = price.ToString() };
		}
	}
}
