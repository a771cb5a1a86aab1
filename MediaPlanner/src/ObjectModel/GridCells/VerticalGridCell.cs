using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MediaPlanner.Common;
using SourceGrid.Cells;

namespace MediaPlanner.ObjectModel.GridCells
{
	/// <summary>
	/// A spot's position in the schedule's vertical grid: its name and length, in the conflict
	/// colour when the position has a conflict, else in the colour of its plan's status.
	/// </summary>
	public class VerticalGridCell : Cell
	{
		public VerticalGridCell(IAdvertisingScheduleEditor editor, ReferenceSet<Phonogram>.ReferenceItem phRef, int row, int column,
			Dictionary<MediaPlanStatus, Color> attrSettings, Dictionary<ReferenceSet<Phonogram>.ReferenceItem, List<Conflicts>> currentColorConflicts, Color colorConflicts)
		{
			Tag = phRef;
			GridRow = row;
			GridColumn = column;
			Phonogram spot = phRef.Value;
			Value = string.Format("{0} ({1})", spot.Text, spot.Duration);
			List<Conflicts> conflicts;
			Conflicts = currentColorConflicts.TryGetValue(phRef, out conflicts) ? conflicts : new List<Conflicts>();
			Color statusColor;
			if (Conflicts.Count > 0)
				View.BackColor = colorConflicts;
			else if (spot.MediaPlan != null && attrSettings.TryGetValue(spot.MediaPlan.Status, out statusColor))
				View.BackColor = statusColor;
			if (phRef.PublicParams.Bonus == true)
				View.ForeColor = Color.Blue;
			ToolTipText = string.Format("{0}\n{1} ({2})\n{3} s, {4}", spot.Text, spot.PlanIdentifier, spot.Covenantee, spot.Duration, phRef.PublicParams.Placement)
				+ string.Concat(Conflicts.Select(conflict => "\n" + MediaPlannerUtils.ConflictToString(conflict)));
		}

		public ReferenceSet<Phonogram>.ReferenceItem Spot { get { return (ReferenceSet<Phonogram>.ReferenceItem)Tag; } }
		/// <summary>The conflicts of the position.</summary>
		public List<Conflicts> Conflicts { get; private set; }
		/// <summary>The block row and the spot's place in the block.</summary>
		public int GridRow { get; private set; }
		public int GridColumn { get; private set; }
	}
}
