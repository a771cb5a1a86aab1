using System.Drawing;

namespace MediaPlanner
{
	/// <summary>
	/// An element of the planner's look that the settings edit: its colours and font flags. Each
	/// change is handed on to the object that the item edits.
	/// </summary>
	public abstract class DisplayItem
	{
		private Color foreColor;
		private bool? bold;
		private bool? italic;
		private bool? underline;

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; UpdateEditingObject(); }
		}

		public bool? Bold
		{
			get { return bold; }
			set { bold = value; UpdateEditingObject(); }
		}

		public bool? Italic
		{
			get { return italic; }
			set { italic = value; UpdateEditingObject(); }
		}

		public bool? Underline
		{
			get { return underline; }
			set { underline = value; UpdateEditingObject(); }
		}

		/// <summary>Writes the item's values to the object it edits.</summary>
		protected abstract void UpdateEditingObject();

		/// <summary>Gives the item its default values back.</summary>
		public abstract void ResetSettings();

		public abstract bool HasForeColor { get; }
		public abstract bool HasBackColor { get; }
		public abstract bool HasFont { get; }
		public abstract Color DefaultForeColorBase { get; }
		public abstract Color DefaultBackColorBase { get; }
		/// <summary>The colour that shows the default fore colour in a sample.</summary>
		public abstract Color DefaultForeColorRepr { get; }
	}
}
