/*
 * A context menu that lists the columns of the DataGridView it opens on, each as a checkable item
 * bound to the column's Visible flag. The list is rebuilt every time the menu opens. It follows
 * the current display order, skips columns with blank or "~"-prefixed headers, and cancels opening
 * when there is nothing to show. A private colour table sets the check-mark backgrounds.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace RouterManualControl.Controls
{
	/// <summary>
	/// Контекстное меню с чекбоксами для работы с колонками в таблице.
	/// </summary>
	public class DataGridViewColumnSelector : ContextMenuStrip
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public DataGridViewColumnSelector()
		{
			this.Renderer = new ToolStripProfessionalRenderer(new ColorTable());
		}

		/// <summary>
		/// Переопределенное событие открытия контекстного меню.
		/// </summary>
		/// <param name="e">Строки.</param>
		protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
		{
			// The menu works only on a grid; opened on any other control it is cancelled.
			DataGridView grid = SourceControl as DataGridView;

			if (grid == null)
			{
				e.Cancel = true;
				return;
			}

			List<DataGridViewColumn> columns = new List<DataGridViewColumn>(grid.Columns.Count);

			foreach (DataGridViewColumn col in grid.Columns)
				columns.Add(col);

			// Sorting by DisplayIndex makes the menu follow the column order on screen after the
			// user drags columns, not the order of the Columns collection.
			columns.Sort(delegate(DataGridViewColumn x, DataGridViewColumn y) { return x.DisplayIndex.CompareTo(y.DisplayIndex); });
			// The menu is rebuilt on every opening, so items for columns that were added or
			// removed do not linger.
			Items.Clear();

			foreach (DataGridViewColumn col in columns)
			{
				string text = col.HeaderText.Trim();

				// Columns with a blank header, or a header starting with "~", get no item and
				// cannot be hidden or shown from this menu.
				if ((text == string.Empty) || text.StartsWith("~"))
					continue;

				// The handler finds its column through the Tag set below; CheckOnClick has already
				// flipped Checked by the time Click fires, so Visible takes the new state.
				ToolStripMenuItem item = new ToolStripMenuItem(text, null,
					new EventHandler(delegate(object sender, EventArgs args)
					{
						((DataGridViewColumn)((ToolStripMenuItem)sender).Tag).Visible =
							((ToolStripMenuItem)sender).Checked;
					}));

				item.Checked = col.Visible;
				item.CheckOnClick = true;
				item.Tag = col;
				Items.Add(item);
			}

			// For example, a grid whose headers are all blank produces no items, and the menu does
			// not open.
			e.Cancel = (Items.Count == 0);
			base.OnOpening(e);
		}

		private class ColorTable : ProfessionalColorTable
		{
			/// <summary>
			/// Конструктор.
			/// </summary>
			public ColorTable()
			{
			}
			public override Color CheckBackground
			{
				get { return SystemColors.Info; }
			}

			public override Color CheckSelectedBackground
			{
				get { return SystemColors.ControlLight; }
			}
		}
	}
}
