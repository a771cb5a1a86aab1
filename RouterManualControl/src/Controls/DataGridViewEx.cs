using System;
using System.Windows.Forms;

namespace RouterManualControl.Controls
{
	/// <summary>
	/// Расширение класса DataGridView.
	/// </summary>
	public class DataGridViewEx : DataGridView
	{
		/// <summary>
		/// Контекстное меню с чекбоксами для работы с колонками в таблице.
		/// </summary>
		DataGridViewColumnSelector headerContextMenu = new DataGridViewColumnSelector();

		/// <summary>
		/// Конструктор.
		/// </summary>
		public DataGridViewEx()
		{
		}

		/// <summary>
		/// Переопределенное событие клика мыши.
		/// </summary>
		/// <param name="e">Параметры.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				DataGridView.HitTestInfo info = HitTest(e.X, e.Y);

				// A right-button press on a header is kept from the base grid. The column menu
				// opens on mouse up instead.
				if ((info.Type == DataGridViewHitTestType.ColumnHeader) ||
					(info.Type == DataGridViewHitTestType.TopLeftHeader))
					return;
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				DataGridView.HitTestInfo info = HitTest(e.X, e.Y);

				if ((info.Type == DataGridViewHitTestType.ColumnHeader) ||
					(info.Type == DataGridViewHitTestType.TopLeftHeader))
				{
					// Show(this, ...) makes this grid the SourceControl, which OnOpening needs to
					// find the columns.
					headerContextMenu.Show(this, e.X, e.Y);

					return;
				}
				else
				{
					base.OnMouseUp(e);

					return;
				}
			}

			base.OnMouseUp(e);
		}
	}
}
