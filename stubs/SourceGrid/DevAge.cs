// Stand-in for the DevAge drawing library that SourceGrid draws with: alignment, cell borders and
// text drawing, the members that MediaPlanner calls, written from its callers.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevAge.Drawing
{
	public enum ContentAlignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	/// <summary>
	/// The border a cell view draws around its rectangle.
	/// </summary>
	public interface IBorder
	{
		void Draw(Graphics graphics, Rectangle rectangle);
	}

	/// <summary>
	/// One side of a border; a width of 0 draws nothing.
	/// </summary>
	public struct BorderLine
	{
		public Color Color;
		public float Width;
		public DashStyle DashStyle;
		public int Padding;

		public BorderLine(Color color, float width, DashStyle dashStyle, int padding)
		{
			Color = color;
			Width = width;
			DashStyle = dashStyle;
			Padding = padding;
		}

		internal void Draw(Graphics graphics, Point from, Point to)
		{
			if (Width <= 0 || Color.A == 0)
				return;
			using (Pen pen = new Pen(Color, Width < 1 ? 1 : Width) { DashStyle = DashStyle })
				graphics.DrawLine(pen, from, to);
		}
	}

	/// <summary>
	/// The four sides of a cell's border. Cells of a grid draw their right and bottom sides, so
	/// the constructor takes those; the top and left are drawn where they are set.
	/// </summary>
	public struct RectangleBorder : IBorder
	{
		public BorderLine Top;
		public BorderLine Bottom;
		public BorderLine Left;
		public BorderLine Right;

		public RectangleBorder(BorderLine right, BorderLine bottom)
		{
			Top = new BorderLine();
			Left = new BorderLine();
			Right = right;
			Bottom = bottom;
		}

		public void Draw(Graphics graphics, Rectangle r)
		{
			Top.Draw(graphics, new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top));
			Left.Draw(graphics, new Point(r.Left, r.Top), new Point(r.Left, r.Bottom - 1));
			Right.Draw(graphics, new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1));
			Bottom.Draw(graphics, new Point(r.Left, r.Bottom - 1), new Point(r.Right - 1, r.Bottom - 1));
		}
	}
}

namespace DevAge.Drawing.VisualElements
{
	/// <summary>
	/// Draws a text inside a rectangle at one of the nine alignments, cut with an ellipsis.
	/// </summary>
	internal static class TextGDI
	{
		public static void Draw(Graphics graphics, string text, Font font, Color color, ContentAlignment alignment, Rectangle rectangle)
		{
			if (string.IsNullOrEmpty(text))
				return;
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
			int row = (int)alignment / 3, column = (int)alignment % 3;
			flags |= row == 0 ? TextFormatFlags.Top : row == 1 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom;
			flags |= column == 0 ? TextFormatFlags.Left : column == 1 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
			rectangle.Inflate(-2, -1);
			TextRenderer.DrawText(graphics, text, font, rectangle, color, flags);
		}
	}
}
