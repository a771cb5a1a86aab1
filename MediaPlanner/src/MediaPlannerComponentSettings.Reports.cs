using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MediaPlanner.ObjectModel;

namespace MediaPlanner
{
	/// <summary>
	/// The settings that the reports read.
	/// </summary>
	public partial class MediaPlannerComponentSettings
	{
		private string reportCatalog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MediaPlanner reports");
		private Color disabledCellColor = Color.LightGray;
		private Color partialCellColor = Color.Khaki;
		private readonly List<StaticBlock> staticSpotsInBlock = new List<StaticBlock>();

		/// <summary>The folder that the reports are saved in.</summary>
		public string ReportCatalog
		{
			get { return reportCatalog; }
			set { reportCatalog = value; }
		}

		/// <summary>The grid report's colour of a cell without a block.</summary>
		public Color DisabledCellColor
		{
			get { return disabledCellColor; }
			set { disabledCellColor = value; }
		}

		/// <summary>The grid report's colour of a partly occupied block.</summary>
		public Color PartialCellColor
		{
			get { return partialCellColor; }
			set { partialCellColor = value; }
		}

		/// <summary>The spots that stand in every block of a network, whatever the plans.</summary>
		public List<StaticBlock> StaticSpotsInBlock
		{
			get { return staticSpotsInBlock; }
		}

		/// <summary>Whether a block's run time counts as occupied in the grid report.</summary>
		public bool UseStaticSpotsInBlockCheck { get; set; }
	}
}
