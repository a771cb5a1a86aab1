using System;
using System.Collections.Generic;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// An advertising block of a schedule on one day, and the spots placed in it.
	/// </summary>
	public partial class GridBlock
	{
		public GridBlock()
		{
			Phonograms = new ReferenceSet<Phonogram>();
		}

		public int Id { get; set; }
		public DateTime Date { get; set; }
		/// <summary>The block's start from the beginning of its day.</summary>
		public TimeSpan DayOffset { get; set; }
		public DateTime DateTime { get { return Date.Date + DayOffset; } }
		/// <summary>Milliseconds.</summary>
		public int Duration { get; set; }
		/// <summary>Milliseconds that the block's own fixed content (jingles) takes.</summary>
		public int RunTime { get; set; }
		public GridBlockType Type { get; set; }
		public string Name { get; set; }
		/// <summary>The positions in the block, of every version.</summary>
		public ReferenceSet<Phonogram> Phonograms { get; private set; }
	}

	/// <summary>
	/// A day's blocks in time order.
	/// </summary>
	public class GridBlockList : List<GridBlock>
	{
	}
}
