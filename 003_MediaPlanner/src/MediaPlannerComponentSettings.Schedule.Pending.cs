using System.Collections.Generic;
using System.Drawing;
using MediaPlanner.ObjectModel;

namespace MediaPlanner
{
	/// <summary>
	/// The settings of the schedule's grids that the schedule reads, at their defaults. Only the
	/// members that the schedule names stand here; the planner's settings (the price lists' issue,
	/// MediaPlannerComponentSettings.Display.cs) hold them for real and replace this file.
	/// </summary>
	public partial class MediaPlannerComponentSettings
	{
		private readonly Dictionary<HorizontalGridColumn, GridColumnSettings> horizontalGridColumns = new Dictionary<HorizontalGridColumn, GridColumnSettings>();
		private readonly Dictionary<VerticalGridColumn, GridColumnSettings> verticalGridColumns = new Dictionary<VerticalGridColumn, GridColumnSettings>();

		public Color HGPartialCellColor { get { return Color.FromArgb(255, 255, 192); } }
		public Color HGFullCellColor { get { return Color.FromArgb(192, 255, 192); } }
		public Color HGOverflowCellColor { get { return Color.FromArgb(255, 160, 160); } }
		/// <summary>The width of a spot's column in the vertical grid.</summary>
		public int AdvertisingVerticalGridCellWidth { get { return 120; } }

		public GridColumnSettings GetHorizontalGridColumnByType(HorizontalGridColumn column)
		{
			return GetColumn(horizontalGridColumns, column);
		}

		public GridColumnSettings GetVerticalGridColumnByType(VerticalGridColumn column)
		{
			return GetColumn(verticalGridColumns, column);
		}

		private static GridColumnSettings GetColumn<T>(Dictionary<T, GridColumnSettings> columns, T column)
		{
			GridColumnSettings settings;
			if (!columns.TryGetValue(column, out settings))
				columns[column] = settings = new GridColumnSettings { Visible = true };
			return settings;
		}
	}
}
