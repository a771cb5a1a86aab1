using System;
using System.Collections.Generic;
using System.Linq;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A block's hour and the conflicts of its positions.
	/// </summary>
	public partial class GridBlock
	{
		public int Hour { get { return DayOffset.Hours; } }

		/// <summary>
		/// The positions of the version in the block, in their order.
		/// </summary>
		public List<ReferenceSet<Phonogram>.ReferenceItem> GetPositions(int version)
		{
			return Phonograms.References.Where(phRef => phRef.Version == version).ToList();
		}

		/// <summary>
		/// Milliseconds that the version's spots take in the block.
		/// </summary>
		public int GetOccupation(int version)
		{
			return GetPositions(version).Sum(phRef => phRef.Value.Duration * 1000);
		}

		/// <summary>
		/// The conflicts of the version's positions by position: those past the block's length,
		/// several positions that claim the same place (first, second, third, last), and several
		/// spots of one contractor.
		/// </summary>
		public Dictionary<ReferenceSet<Phonogram>.ReferenceItem, List<Conflicts>> GetConflicts(int version)
		{
			List<ReferenceSet<Phonogram>.ReferenceItem> positions = GetPositions(version);
			Dictionary<ReferenceSet<Phonogram>.ReferenceItem, List<Conflicts>> conflicts = positions.ToDictionary(phRef => phRef, phRef => new List<Conflicts>());
			int end = 0;
			foreach (ReferenceSet<Phonogram>.ReferenceItem phRef in positions)
			{
				end += phRef.Value.Duration * 1000;
				if (end > Duration)
					conflicts[phRef].Add(Conflicts.MaxBlockLengthOverflow);
			}
			AddShared(conflicts, positions, phRef => phRef.PublicParams.Placement == TrailerPlacementMethod.FirstInBlock, Conflicts.MoreThenOneFirstTrailer);
			AddShared(conflicts, positions, phRef => phRef.PublicParams.Placement == TrailerPlacementMethod.SecondInBlock, Conflicts.MoreThenOneSecondTrailer);
			AddShared(conflicts, positions, phRef => phRef.PublicParams.Placement == TrailerPlacementMethod.ThirdInBlock, Conflicts.MoreThenOneThirdTrailer);
			AddShared(conflicts, positions, phRef => phRef.PublicParams.Placement == TrailerPlacementMethod.LastInBlock, Conflicts.MoreThenOneLastTrailer);
			foreach (IGrouping<int, ReferenceSet<Phonogram>.ReferenceItem> client in positions.GroupBy(phRef => phRef.Value.CovenanteeID))
				AddShared(conflicts, client.ToList(), phRef => true, Conflicts.MoreThenOneSpotInBlockForClient);
			return conflicts;
		}

		private static void AddShared(Dictionary<ReferenceSet<Phonogram>.ReferenceItem, List<Conflicts>> conflicts, List<ReferenceSet<Phonogram>.ReferenceItem> positions,
			Func<ReferenceSet<Phonogram>.ReferenceItem, bool> claims, Conflicts conflict)
		{
			List<ReferenceSet<Phonogram>.ReferenceItem> claiming = positions.Where(claims).ToList();
			if (claiming.Count > 1)
				claiming.ForEach(phRef => conflicts[phRef].Add(conflict));
		}
	}
}
