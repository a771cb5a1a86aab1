// Stand-in for SourceGrid's Grid: a grid of cells with fixed rows and columns, spans, scrolling,
// the selection of a cell and column resizing; the members that MediaPlanner calls, written
// from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells;
using ColumnHeader = SourceGrid.Cells.ColumnHeader;

namespace SourceGrid
{
	public struct Position : IEquatable<Position>
	{
		public static readonly Position Empty = new Position(-1, -1);

		private readonly int row;
		private readonly int column;

		public Position(int row, int column)
		{
			this.row = row;
			this.column = column;
		}

		public int Row { get { return row; } }
		public int Column { get { return column; } }
		public bool IsEmpty { get { return row < 0 || column < 0; } }

		public bool Equals(Position other)
		{
			return row == other.row && column == other.column;
		}

		public override bool Equals(object obj)
		{
			return obj is Position && Equals((Position)obj);
		}

		public override int GetHashCode()
		{
			return row * 397 ^ column;
		}

		public static bool operator ==(Position a, Position b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Position a, Position b)
		{
			return !a.Equals(b);
		}
	}

	public enum AutoSizeMode
	{
		None,
		/// <summary>The column keeps its width when the grid lays out its view.</summary>
		EnableAutoSizeView
	}

	public class ScrollPositionChangedEventArgs : EventArgs
	{
		public ScrollPositionChangedEventArgs(int newValue)
		{
			NewValue = newValue;
		}

		public int NewValue { get; private set; }
	}

	public delegate void ScrollPositionChangedEventHandler(object sender, ScrollPositionChangedEventArgs e);

	public class ColumnInfo
	{
		private readonly Grid grid;
		private int width = 50;
		private bool visible = true;

		internal ColumnInfo(Grid grid)
		{
			this.grid = grid;
			MinimalWidth = 5;
		}

		public int Width
		{
			get { return width; }
			set { width = Math.Max(value, MinimalWidth); grid.UpdateLayout(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; grid.UpdateLayout(); }
		}

		public int MinimalWidth { get; set; }
		public AutoSizeMode AutoSizeMode { get; set; }
	}

	/// <summary>
	/// A row: MediaPlanner neither hides rows nor changes their height.
	/// </summary>
	internal class RowInfo
	{
		public int Height { get { return 20; } }
		public bool Visible { get { return true; } }
	}

	public class ColumnInfoCollection
	{
		private readonly Grid grid;
		internal readonly List<ColumnInfo> Items = new List<ColumnInfo>();

		internal ColumnInfoCollection(Grid grid)
		{
			this.grid = grid;
		}

		public ColumnInfo this[int index] { get { return Items[index]; } }

		/// <summary>
		/// Removes every column with its cells.
		/// </summary>
		public void Clear()
		{
			grid.Redim(grid.RowsCount, 0);
		}
	}

	public class RowInfoCollection
	{
		internal readonly List<RowInfo> Items = new List<RowInfo>();

		internal RowInfo this[int index] { get { return Items[index]; } }

		public bool IsRowVisible(int row)
		{
			return row >= 0 && row < Items.Count && Items[row].Visible;
		}
	}

	/// <summary>
	/// A grid of cells. The first FixedRows rows and FixedColumns columns stay in place; the rest
	/// scroll by whole rows and columns (the scroll bars' values are the first scrolled row and
	/// column shown). A cell draws over the rows and columns it spans.
	/// </summary>
	public class Grid : Control
	{
		private Cell[,] cells = new Cell[0, 0];
		private int fixedRows;
		private int fixedColumns;
		private int resizedColumn = -1;

		public Grid()
		{
			DoubleBuffered = true;
			BackColor = SystemColors.Window;
			Columns = new ColumnInfoCollection(this);
			Rows = new RowInfoCollection();
			Selection = new Selection.SelectionBase(this);
			Controller = new Cells.Controllers.ControllerContainer { new Selection.MouseSelection() };
			ToolTip = new ToolTip();
			VScrollBar = new VScrollBar { Dock = DockStyle.Right, Enabled = false };
			HScrollBar = new HScrollBar { Dock = DockStyle.Bottom, Enabled = false };
			VScrollBar.ValueChanged += (s, e) => OnScrolled(ref vScrollValue, VScrollBar.Value, VScrollPositionChanged);
			HScrollBar.ValueChanged += (s, e) => Invalidate();
			VScrollBar.VisibleChanged += (s, e) => UpdateLayout();
			HScrollBar.VisibleChanged += (s, e) => UpdateLayout();
			Controls.Add(VScrollBar);
			Controls.Add(HScrollBar);
		}

		private int vScrollValue;

		public VScrollBar VScrollBar { get; private set; }
		public HScrollBar HScrollBar { get; private set; }
		public ColumnInfoCollection Columns { get; private set; }
		public RowInfoCollection Rows { get; private set; }
		public Selection.SelectionBase Selection { get; private set; }
		public Cells.Controllers.ControllerContainer Controller { get; private set; }
		public ToolTip ToolTip { get; private set; }

		public event ScrollPositionChangedEventHandler VScrollPositionChanged;

		public int RowsCount { get { return cells.GetLength(0); } }
		public int ColumnsCount { get { return cells.GetLength(1); } }

		public int FixedRows
		{
			get { return fixedRows; }
			set { fixedRows = value; UpdateLayout(); }
		}

		public int FixedColumns
		{
			get { return fixedColumns; }
			set { fixedColumns = value; UpdateLayout(); }
		}

		/// <summary>
		/// The cell at the position, or null; setting puts the cell there (null removes it).
		/// </summary>
		public Cell this[int row, int column]
		{
			get { return cells[row, column]; }
			set
			{
				Cell old = cells[row, column];
				if (old != null)
					old.Grid = null;
				cells[row, column] = value;
				if (value != null)
				{
					value.Grid = this;
					value.Position = new Position(row, column);
				}
				Invalidate();
			}
		}

		public Cell this[Position position]
		{
			get { return position.IsEmpty || position.Row >= RowsCount || position.Column >= ColumnsCount ? null : cells[position.Row, position.Column]; }
		}

		/// <summary>
		/// Gives the grid the number of rows and columns; the cells inside both keep their places.
		/// </summary>
		public void Redim(int rowsCount, int columnsCount)
		{
			Cell[,] resized = new Cell[rowsCount, columnsCount];
			for (int r = 0; r < Math.Min(rowsCount, RowsCount); r++)
				for (int c = 0; c < Math.Min(columnsCount, ColumnsCount); c++)
					resized[r, c] = cells[r, c];
			for (int r = 0; r < RowsCount; r++)
				for (int c = 0; c < ColumnsCount; c++)
					if (cells[r, c] != null && (r >= rowsCount || c >= columnsCount))
						cells[r, c].Grid = null;
			cells = resized;
			ResizeList(Rows.Items, rowsCount, () => new RowInfo());
			ResizeList(Columns.Items, columnsCount, () => new ColumnInfo(this));
			if (!Selection.ActivePosition.IsEmpty && (Selection.ActivePosition.Row >= rowsCount || Selection.ActivePosition.Column >= columnsCount))
				Selection.ResetSelection(false);
			UpdateLayout();
		}

		private static void ResizeList<T>(List<T> items, int count, Func<T> create)
		{
			if (items.Count > count)
				items.RemoveRange(count, items.Count - count);
			while (items.Count < count)
				items.Add(create());
		}

		public void InvalidateCell(Position position)
		{
			Invalidate();
		}

		#region Layout and scrolling

		/// <summary>
		/// The part of the grid where cells are drawn: the client area less the scroll bars.
		/// </summary>
		private Rectangle DataArea
		{
			get
			{
				Rectangle area = ClientRectangle;
				if (VScrollBar.Visible)
					area.Width -= VScrollBar.Width;
				if (HScrollBar.Visible)
					area.Height -= HScrollBar.Height;
				return area;
			}
		}

		/// <summary>
		/// The part of the data area where the scrolled rows and columns are drawn.
		/// </summary>
		internal Rectangle ScrollArea
		{
			get
			{
				Rectangle area = DataArea;
				int left = ColumnLeft(fixedColumns), top = RowTop(fixedRows);
				return Rectangle.FromLTRB(left, top, Math.Max(left, area.Right), Math.Max(top, area.Bottom));
			}
		}

		private int ColumnWidth(int column)
		{
			ColumnInfo info = Columns[column];
			return info.Visible ? info.Width : 0;
		}

		private int RowHeight(int row)
		{
			RowInfo info = Rows[row];
			return info.Visible ? info.Height : 0;
		}

		/// <summary>
		/// The left of a column (or of the place after the last one): fixed columns from 0,
		/// scrolled ones from the first shown, left of the scrolled area when scrolled out.
		/// </summary>
		private int ColumnLeft(int column)
		{
			return Offset(column, fixedColumns, fixedColumns + HScrollBar.Value, ColumnsCount, ColumnWidth);
		}

		private int RowTop(int row)
		{
			return Offset(row, fixedRows, fixedRows + VScrollBar.Value, RowsCount, RowHeight);
		}

		private static int Offset(int index, int fixedCount, int first, int count, Func<int, int> size)
		{
			int offset = 0;
			fixedCount = Math.Min(fixedCount, count);
			for (int i = 0; i < Math.Min(index, fixedCount); i++)
				offset += size(i);
			if (index <= fixedCount)
				return offset;
			for (int i = first; i < index && i < count; i++)
				offset += size(i);
			for (int i = index; i < first && i < count; i++)
				offset -= size(i);
			return offset;
		}

		private Rectangle CellRectangle(int row, int column, Cell cell)
		{
			int right = Math.Min(column + cell.ColumnSpan, ColumnsCount), bottom = Math.Min(row + cell.RowSpan, RowsCount);
			return Rectangle.FromLTRB(ColumnLeft(column), RowTop(row), ColumnLeft(right), RowTop(bottom));
		}

		/// <summary>
		/// Sets the scroll bars' ranges so that each scrolled row and column can come first.
		/// </summary>
		internal void UpdateLayout()
		{
			if (VScrollBar == null)
				return;
			Rectangle area = DataArea;
			SetRange(VScrollBar, RowsCount - fixedRows, (area.Height - RowTop(fixedRows)) / 20);
			SetRange(HScrollBar, ColumnsCount - fixedColumns, (area.Width - ColumnLeft(fixedColumns)) / 34);
			Invalidate();
		}

		private static void SetRange(ScrollBar bar, int scrolled, int shown)
		{
			shown = Math.Max(1, shown);
			bar.Enabled = scrolled > shown;
			bar.LargeChange = shown;
			bar.Maximum = Math.Max(0, scrolled - 1) + shown - 1;
			if (bar.Value > Math.Max(0, scrolled - 1))
				bar.Value = Math.Max(0, scrolled - 1);
		}

		private void OnScrolled(ref int value, int newValue, ScrollPositionChangedEventHandler handler)
		{
			int old = value;
			value = newValue;
			Invalidate();
			if (handler != null && old != newValue)
				handler(this, new ScrollPositionChangedEventArgs(newValue));
		}

		/// <summary>
		/// Scrolls by rows and columns, within the scroll bars' ranges.
		/// </summary>
		public void ScrollBy(int rows, int columns)
		{
			ScrollTo(VScrollBar, VScrollBar.Value + rows, RowsCount - fixedRows);
			ScrollTo(HScrollBar, HScrollBar.Value + columns, ColumnsCount - fixedColumns);
		}

		private static void ScrollTo(ScrollBar bar, int value, int scrolled)
		{
			bar.Value = Math.Max(0, Math.Min(value, scrolled - 1));
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateLayout();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			ScrollBy(-e.Delta / 120 * 3, 0);
		}

		#endregion

		#region Hit test, selection and resizing

		/// <summary>
		/// The position of the cell under the point (the first position of a spanning cell), or
		/// Position.Empty.
		/// </summary>
		public Position PositionAtPoint(Point point)
		{
			Rectangle area = DataArea;
			if (!area.Contains(point))
				return Position.Empty;
			int row = Find(point.Y, RowsCount, fixedRows, RowTop, RowHeight), column = Find(point.X, ColumnsCount, fixedColumns, ColumnLeft, ColumnWidth);
			if (row < 0 || column < 0)
				return Position.Empty;
			for (int r = row; r >= 0; r--)
				for (int c = column; c >= 0; c--)
				{
					Cell cell = cells[r, c];
					if (cell != null && r + cell.RowSpan > row && c + cell.ColumnSpan > column)
						return new Position(r, c);
				}
			return new Position(row, column);
		}

		/// <summary>
		/// The row or column at the coordinate: a fixed one before the scrolled part starts, else
		/// a scrolled one; -1 where there is none.
		/// </summary>
		private static int Find(int coordinate, int count, int fixedCount, Func<int, int> start, Func<int, int> size)
		{
			fixedCount = Math.Min(fixedCount, count);
			bool inFixed = coordinate < start(fixedCount);
			for (int i = inFixed ? 0 : fixedCount; i < (inFixed ? fixedCount : count); i++)
				if (size(i) > 0 && coordinate >= start(i) && coordinate < start(i) + size(i))
					return i;
			return -1;
		}

		/// <summary>
		/// The column whose header's right edge is under the point, when that header may be
		/// resized; -1 otherwise.
		/// </summary>
		private int ResizableColumnAt(Point point)
		{
			if (point.Y >= RowTop(fixedRows))
				return -1;
			for (int r = 0; r < fixedRows; r++)
				for (int c = 0; c < ColumnsCount; c++)
				{
					ColumnHeader header = cells[r, c] as ColumnHeader;
					if (header == null || !header.ResizeEnabled)
						continue;
					int edge = ColumnLeft(c + header.ColumnSpan);
					if (Math.Abs(point.X - edge) <= 3)
						return c + header.ColumnSpan - 1;
				}
			return -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			if (e.Button == MouseButtons.Left)
			{
				resizedColumn = ResizableColumnAt(e.Location);
				if (resizedColumn < 0)
				{
					Position position = PositionAtPoint(e.Location);
					if (this[position] != null)
						Selection.Focus(position);
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (resizedColumn >= 0 && e.Button == MouseButtons.Left)
			{
				Columns[resizedColumn].Width = e.X - ColumnLeft(resizedColumn);
				return;
			}
			Cursor = ResizableColumnAt(e.Location) >= 0 ? Cursors.VSplit : Cursors.Default;
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			resizedColumn = -1;
			base.OnMouseUp(e);
		}

		#endregion

		#region Painting

		/// <summary>
		/// Draws the scrolled cells, then the fixed rows, the fixed columns and the corner over
		/// them, then the active cell's frame.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle area = DataArea, scrolled = ScrollArea;
			PaintCells(e.Graphics, false, false, scrolled);
			PaintCells(e.Graphics, true, false, Rectangle.FromLTRB(scrolled.Left, 0, area.Right, area.Bottom));
			PaintCells(e.Graphics, false, true, Rectangle.FromLTRB(0, scrolled.Top, area.Right, area.Bottom));
			PaintCells(e.Graphics, true, true, area);
			Cell active = this[Selection.ActivePosition];
			if (active != null)
			{
				Rectangle frame = CellRectangle(Selection.ActivePosition.Row, Selection.ActivePosition.Column, active);
				e.Graphics.SetClip(Selection.ActivePosition.Row < fixedRows || Selection.ActivePosition.Column < fixedColumns ? area : scrolled);
				using (Pen pen = new Pen(SystemColors.Highlight, 2))
					e.Graphics.DrawRectangle(pen, frame.X + 1, frame.Y + 1, frame.Width - 2, frame.Height - 2);
				e.Graphics.ResetClip();
			}
		}

		private void PaintCells(Graphics graphics, bool inFixedRows, bool inFixedColumns, Rectangle clip)
		{
			graphics.SetClip(clip);
			for (int r = 0; r < RowsCount; r++)
				for (int c = 0; c < ColumnsCount; c++)
				{
					Cell cell = cells[r, c];
					if (cell == null || (r < fixedRows) != inFixedRows || (c < fixedColumns) != inFixedColumns)
						continue;
					Rectangle rectangle = CellRectangle(r, c, cell);
					if (rectangle.Width > 0 && rectangle.Height > 0 && rectangle.IntersectsWith(clip))
						cell.View.Draw(graphics, rectangle, cell.DisplayText, Font);
				}
			graphics.ResetClip();
		}

		#endregion
	}
}
