namespace MediaPlanner.ObjectModel
{
	public partial class Tariffication
	{
		/// <summary>
		/// The cost of the plan's positions in the block, in the versions of the grid view,
		/// before the plan's discounts; bonus positions count only when asked.
		/// </summary>
		public decimal GetBlockPureCost(GridBlock block, bool withBonus)
		{
			decimal cost = 0;
			foreach (ReferenceSet<Phonogram>.ReferenceItem phRef in block.Phonograms.References)
				if (phRef.Value.MediaPlan.Id == MediaPlan.Id && MediaGridView.InVersionRange(phRef)
					&& (withBonus || phRef.PublicParams.Bonus != true))
					cost += GetSpotCost(block, phRef);
			return cost;
		}
	}
}
