using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Lets the user choose one string of a list of keyed strings.
	/// </summary>
	public class SelectStringItemForm : Form
	{
		private readonly ListBox itemsListBox;

		public SelectStringItemForm(List<KeyValuePair<int, string>> items, int? selectedId, string title)
		{
			TableLayoutPanel table = DialogLayout.Begin(this, title, new Size(300, 220), (s, e) => DialogResult = DialogResult.OK);
			itemsListBox = DialogLayout.Add(table, null, new ListBox { DisplayMember = "Value", ValueMember = "Key" });
			itemsListBox.DataSource = items;
			itemsListBox.SelectedIndex = selectedId.HasValue ? items.FindIndex(item => item.Key == selectedId.Value) : -1;
		}

		/// <summary>The key of the string chosen; null when none is.</summary>
		public int? SelectedItemId
		{
			get { return itemsListBox.SelectedIndex < 0 ? (int?)null : (int)itemsListBox.SelectedValue; }
		}
	}
}
