using System.Drawing;
using System.Linq;
using MediaPlanner.Common;
using SourceGrid.Cells;

namespace MediaPlanner.ObjectModel.GridCells
{
	/// <summary>
	/// A block of a day in the schedule's horizontal grid: the number of its spots, coloured by
	/// how full it is (partly, full, overflowing), grey on a closed day.
	/// </summary>
	public class HorizontalGridCell : Cell
	{
		public HorizontalGridCell(IAdvertisingScheduleEditor editor, GridBlock block)
		{
			AdvertisingGridView view = editor.ScheduleGridView;
			MediaPlannerComponentSettings settings = editor.Settings;
			Tag = block;
			int occupation = block.GetOccupation(view.CurrentVersion);
			int count = block.GetPositions(view.CurrentVersion).Count;
			Value = count == 0 ? string.Empty : count.ToString();
			View.TextAlignment = DevAge.Drawing.ContentAlignment.MiddleCenter;
			if (view.IsDayClosed(block))
				View.BackColor = Color.Gainsboro;
			else if (occupation > block.Duration)
				View.BackColor = settings.HGOverflowCellColor;
			else if (occupation == block.Duration)
				View.BackColor = settings.HGFullCellColor;
			else if (occupation > 0)
				View.BackColor = settings.HGPartialCellColor;
			ToolTipText = string.Format("{0:dd.MM.yyyy HH:mm} {1}: {2} / {3} s", block.DateTime, block.Name, occupation / 1000, block.Duration / 1000);
		}

		public GridBlock Block { get { return (GridBlock)Tag; } }
	}
}
