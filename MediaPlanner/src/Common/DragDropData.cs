using System.Collections.Generic;
using MediaPlanner.ObjectModel;
using SourceGrid;

namespace MediaPlanner.Common.Misc
{
	/// <summary>
	/// What a drag of spots in the schedule carries: the spots and the grid position they leave.
	/// </summary>
	public class DragDropData
	{
		public DragDropData(List<ReferenceSet<Phonogram>.ReferenceItem> spots, Position position)
		{
			Spots = new List<ReferenceSet<Phonogram>.ReferenceItem>(spots);
			Position = position;
		}

		public List<ReferenceSet<Phonogram>.ReferenceItem> Spots { get; private set; }
		public Position Position { get; private set; }
	}
}
