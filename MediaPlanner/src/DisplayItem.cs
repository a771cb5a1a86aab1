using System.Drawing;

namespace MediaPlanner
{
	/// <summary>
	/// A setting as the settings dialog edits it: its colours and font flags. Each change is
	/// passed on to the object edited (UpdateEditingObject); ResetSettings goes back to the
	/// defaults. Which of the colours and the font an item has is up to its kind.
	/// </summary>
	public abstract class DisplayItem
	{
		private Color foreColor;
		private Color backColor;
		private bool? bold;
		private bool? italic;
		private bool? underline;

		public string Name { get; set; }

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; UpdateEditingObject(); }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; UpdateEditingObject(); }
		}

		/// <summary>Null: the font's own.</summary>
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

		public virtual bool HasForeColor { get { return false; } }
		public virtual bool HasBackColor { get { return false; } }
		public virtual bool HasFont { get { return false; } }

		public virtual Color DefaultForeColorBase { get { return Color.Empty; } }
		public virtual Color DefaultBackColorBase { get { return Color.Empty; } }
		/// <summary>The colour that a sample of the default is drawn with.</summary>
		public virtual Color DefaultForeColorRepr { get { return DefaultForeColorBase; } }

		public abstract void ResetSettings();

		protected virtual void UpdateEditingObject()
		{
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
