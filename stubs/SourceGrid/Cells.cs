// Stand-in for SourceGrid's cells and cell views: the members that MediaPlanner calls, written
// from its callers.
using System.Drawing;
using DevAge.Drawing;
using DevAge.Drawing.VisualElements;
using ContentAlignment = DevAge.Drawing.ContentAlignment;

namespace SourceGrid.Cells.Views
{
	/// <summary>
	/// How a cell looks: its colours, font, text alignment and border.
	/// </summary>
	public class Cell
	{
		public Cell()
		{
			BackColor = Color.White;
			ForeColor = Color.Black;
			TextAlignment = ContentAlignment.MiddleLeft;
			Border = new RectangleBorder(new BorderLine(Color.LightGray, 1, System.Drawing.Drawing2D.DashStyle.Solid, 0),
				new BorderLine(Color.LightGray, 1, System.Drawing.Drawing2D.DashStyle.Solid, 0));
		}

		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		/// <summary>Null draws with the grid's font.</summary>
		public Font Font { get; set; }
		public ContentAlignment TextAlignment { get; set; }
		public IBorder Border { get; set; }

		internal void Draw(Graphics graphics, Rectangle rectangle, string text, Font gridFont)
		{
			using (Brush brush = new SolidBrush(BackColor))
				graphics.FillRectangle(brush, rectangle);
			TextGDI.Draw(graphics, text, Font ?? gridFont, ForeColor, TextAlignment, rectangle);
			if (Border != null)
				Border.Draw(graphics, rectangle);
		}
	}
}

namespace SourceGrid.Cells.Virtual
{
	/// <summary>
	/// What every cell has: the view that draws it.
	/// </summary>
	public abstract class CellVirtual
	{
		protected CellVirtual()
		{
			View = new Views.Cell();
		}

		public Views.Cell View { get; set; }
	}
}

namespace SourceGrid.Cells
{
	/// <summary>
	/// A cell of a grid: a value shown as text, a tag for its owner, and the rows and columns it
	/// spans from its position.
	/// </summary>
	public class Cell : Virtual.CellVirtual
	{
		private int columnSpan = 1;
		private int rowSpan = 1;

		public Cell()
		{
		}

		public Cell(object value)
		{
			Value = value;
		}

		public object Value { get; set; }
		public object Tag { get; set; }
		public string ToolTipText { get; set; }

		public virtual string DisplayText
		{
			get { return Value == null ? string.Empty : Value.ToString(); }
		}

		/// <summary>The grid the cell is in, null until it is put in one.</summary>
		public Grid Grid { get; internal set; }
		internal Position Position { get; set; }

		public ColumnInfo Column
		{
			get { return Grid.Columns[Position.Column]; }
		}

		public int ColumnSpan
		{
			get { return columnSpan; }
			set { columnSpan = value < 1 ? 1 : value; Invalidate(); }
		}

		public int RowSpan
		{
			get { return rowSpan; }
			set { rowSpan = value < 1 ? 1 : value; Invalidate(); }
		}

		private void Invalidate()
		{
			if (Grid != null)
				Grid.Invalidate();
		}
	}

	/// <summary>
	/// A header cell; this grid sorts nothing and resizes its columns by the header's right edge.
	/// </summary>
	public class ColumnHeader : Cell
	{
		public ColumnHeader()
		{
			View.BackColor = SystemColors.Control;
		}

		public ColumnHeader(object value) : this()
		{
			Value = value;
		}

		public bool AutomaticSortEnabled { get; set; }
		/// <summary>Whether the column can be widened or narrowed by dragging the header's right edge.</summary>
		public bool ResizeEnabled { get; set; }
	}
}
