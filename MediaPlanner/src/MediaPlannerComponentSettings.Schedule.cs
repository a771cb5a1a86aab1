using System.Collections.Generic;
using System.Drawing;
using MediaPlanner.ObjectModel;

namespace MediaPlanner
{
	/// <summary>
	/// The settings of the advertising schedule's spots and of the spot editor.
	/// </summary>
	public partial class MediaPlannerComponentSettings
	{
		private Dictionary<MediaPlanStatus, Color> userAttributeSettings;

		/// <summary>The colour of the spots and blocks that have a conflict.</summary>
		public Color DefaultConflictColor { get { return Color.FromArgb(255, 128, 128); } }
		/// <summary>The length that a new text item of a composite spot is offered with, in milliseconds.</summary>
		public int DefaultInnerPhonogramDuration { get { return 10000; } }

		/// <summary>
		/// The background of a spot's cell in the vertical grid, by the status of its plan; none
		/// unless BackgroundColorFromAttribute is set.
		/// </summary>
		public Dictionary<MediaPlanStatus, Color> UserAttributeSettings
		{
			get
			{
				if (!BackgroundColorFromAttribute)
					return new Dictionary<MediaPlanStatus, Color>();
				return userAttributeSettings ?? (userAttributeSettings = new Dictionary<MediaPlanStatus, Color>
				{
					{ MediaPlanStatus.Agreed, Color.FromArgb(255, 250, 205) },
					{ MediaPlanStatus.Approved, Color.FromArgb(220, 240, 255) },
					{ MediaPlanStatus.ToAir, Color.FromArgb(220, 255, 220) }
				});
			}
		}
	}
}
