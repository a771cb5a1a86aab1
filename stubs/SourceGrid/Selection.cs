// Stand-in for SourceGrid's selection and its mouse controller: the members that MediaPlanner
// calls, written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SourceGrid.Selection
{
	/// <summary>
	/// The grid's selected cell: the active position, changed by a click or by Focus.
	/// </summary>
	public class SelectionBase
	{
		private readonly Grid grid;
		private Position activePosition = Position.Empty;

		internal SelectionBase(Grid grid)
		{
			this.grid = grid;
		}

		public bool EnableMultiSelection { get; set; }

		public Position ActivePosition
		{
			get { return activePosition; }
		}

		public event EventHandler SelectionChanged;

		/// <summary>
		/// Makes the position the active one; an empty position clears the selection.
		/// </summary>
		public void Focus(Position position)
		{
			if (activePosition == position)
				return;
			activePosition = position;
			grid.Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Clears the selection; the grid keeps the keyboard focus when mantainFocus is set.
		/// </summary>
		public void ResetSelection(bool mantainFocus)
		{
			Focus(Position.Empty);
		}
	}

	/// <summary>
	/// Selects the cell under a mouse click; while auto-scroll runs (during a drag), the grid
	/// scrolls towards the mouse when it is past an edge of the scrolled part.
	/// </summary>
	public class MouseSelection : Cells.Controllers.IController
	{
		private readonly Timer timer = new Timer { Interval = 100 };
		private Grid scrolled;

		public MouseSelection()
		{
			timer.Tick += OnTick;
		}

		public void StartAutoScroll(Grid grid)
		{
			scrolled = grid;
			timer.Start();
		}

		public void StopAutoScroll()
		{
			timer.Stop();
			scrolled = null;
		}

		private void OnTick(object sender, EventArgs e)
		{
			if (scrolled == null || scrolled.IsDisposed)
			{
				StopAutoScroll();
				return;
			}
			Point point = scrolled.PointToClient(Control.MousePosition);
			Rectangle area = scrolled.ScrollArea;
			int rows = point.Y < area.Top ? -1 : point.Y >= area.Bottom ? 1 : 0;
			int columns = point.X < area.Left ? -1 : point.X >= area.Right ? 1 : 0;
			scrolled.ScrollBy(rows, columns);
		}
	}
}

namespace SourceGrid.Cells.Controllers
{
	/// <summary>
	/// Something that handles a grid's events.
	/// </summary>
	public interface IController
	{
	}

	/// <summary>
	/// The controllers of a grid.
	/// </summary>
	public class ControllerContainer : System.Collections.Generic.List<IController>
	{
		/// <summary>
		/// The first controller of the type, or null.
		/// </summary>
		public IController FindController(Type type)
		{
			return Find(type.IsInstanceOfType);
		}
	}
}
