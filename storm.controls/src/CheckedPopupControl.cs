using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace storm.controls
{
	/// <summary>
	/// Pop-up checked list filter that keeps the rows holding any checked value (or a blank, if
	/// "(Blanks)" is checked). With every item checked the column has no filter. OK raises
	/// Applied and Cancel raises Hidden.
	/// </summary>
	public class CheckedPopupControl : IGridPopupControl
	{
		Panel m_Panel;
		CheckedListBox m_List;

		public CheckedPopupControl()
		{
			m_List = new CheckedListBox();
			m_List.DisplayMember = "Value";
			m_List.CheckOnClick = true;
			m_List.Dock = DockStyle.Fill;

			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.Click += new EventHandler(CancelButton_Click);
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.Click += new EventHandler(OkButton_Click);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 30;
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);

			m_Panel = new Panel();
			m_Panel.Controls.Add(buttons);
			m_Panel.Controls.Add(m_List);
			m_List.BringToFront();
		}

		void OkButton_Click(object sender, EventArgs e)
		{
			if (Applied != null)
			{
				Applied(this, EventArgs.Empty);
			}
		}

		void CancelButton_Click(object sender, EventArgs e)
		{
			if (Hidden != null)
			{
				Hidden(this, EventArgs.Empty);
			}
		}

		#region IFilterControl Members

		public event EventHandler Hidden;

		public event EventHandler Applied;

		public Size GetPreferredSize(Size proposedSize)
		{
			return new Size(185, 220);
		}

		public void Clear()
		{
			m_List.Items.Clear();
		}

		/// <summary>
		/// Lists the blanks and the values; those the column is filtered by are checked, or all of
		/// them when it has no filter.
		/// </summary>
		public void Update(DataGridViewEx grid, string prop, IList<object> values, Dictionary<object, string> valueMap, bool hasBlanks, bool all)
		{
			ComboPopupControl.AddItems(m_List, values, valueMap, hasBlanks);
			for (int i = 0; i < m_List.Items.Count; i++)
			{
				m_List.SetItemChecked(i, all || grid.HasFilter(prop, ComboPopupControl.GetValue(m_List, i)));
			}
		}

		public void Fill(DataGridViewEx grid, DataGridViewHeaderCellEx cell)
		{
			string prop = cell.OwningColumn.DataPropertyName;
			if (m_List.CheckedItems.Count == m_List.Items.Count)
			{
				grid.RemoveFilters(prop);
				return;
			}
			for (int i = 0; i < m_List.Items.Count; i++)
			{
				object value = ComboPopupControl.GetValue(m_List, i);
				bool isChecked = m_List.GetItemChecked(i);
				if (isChecked && !grid.HasFilter(prop, value))
					grid.AddFilter(prop, value);
				else if (!isChecked && grid.HasFilter(prop, value))
					grid.RemoveFilter(prop, value);
			}
		}

		public System.Windows.Forms.Control Control
		{
			get { return m_Panel; }
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Disposing this wrapper also disposes the panel and the list.
		/// </summary>
		public void Dispose()
		{
			m_Panel.Dispose();
		}
		#endregion
	}
}
