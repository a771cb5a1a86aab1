using System.Collections.Generic;
using System.Drawing;
using MediaPlanner.ObjectModel;

namespace MediaPlanner
{
	/// <summary>
	/// The settings of the advertising schedule's grids and of the spot editor.
	/// </summary>
	public partial class MediaPlannerComponentSettings
	{
		private readonly Dictionary<HorizontalGridColumn, GridColumnSettings> horizontalGridColumns = new Dictionary<HorizontalGridColumn, GridColumnSettings>();
		private readonly Dictionary<VerticalGridColumn, GridColumnSettings> verticalGridColumns = new Dictionary<VerticalGridColumn, GridColumnSettings>();
		private Dictionary<MediaPlanStatus, Color> userAttributeSettings;

		/// <summary>The colour of the spots and blocks that have a conflict.</summary>
		public Color DefaultConflictColor { get { return Color.FromArgb(255, 128, 128); } }
		public Color HGPartialCellColor { get { return Color.FromArgb(255, 255, 192); } }
		public Color HGFullCellColor { get { return Color.FromArgb(192, 255, 192); } }
		public Color HGOverflowCellColor { get { return Color.FromArgb(255, 160, 160); } }
		/// <summary>The width of a spot's column in the vertical grid.</summary>
		public int AdvertisingVerticalGridCellWidth { get { return 120; } }
		/// <summary>The length that a new text item of a composite spot is offered with, in milliseconds.</summary>
		public int DefaultInnerPhonogramDuration { get { return 10000; } }

		/// <summary>
		/// The background of a spot's cell in the vertical grid, by the status of its plan.
		/// </summary>
		public Dictionary<MediaPlanStatus, Color> UserAttributeSettings
		{
			get
			{
				return userAttributeSettings ?? (userAttributeSettings = new Dictionary<MediaPlanStatus, Color>
				{
					{ MediaPlanStatus.Agreed, Color.FromArgb(255, 250, 205) },
					{ MediaPlanStatus.Approved, Color.FromArgb(220, 240, 255) },
					{ MediaPlanStatus.ToAir, Color.FromArgb(220, 255, 220) }
				});
			}
		}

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
