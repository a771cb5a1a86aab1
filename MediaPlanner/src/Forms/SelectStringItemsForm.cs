using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Lets the user tick some of the strings.
	/// </summary>
	public class SelectStringItemsForm : Form
	{
		private readonly CheckedListBox itemsListBox;

		public SelectStringItemsForm(List<string> items, string title)
		{
			TableLayoutPanel table = DialogLayout.Begin(this, title, new Size(300, 260), (s, e) => DialogResult = DialogResult.OK);
			itemsListBox = DialogLayout.Add(table, null, new CheckedListBox { CheckOnClick = true });
			itemsListBox.Items.AddRange(items.ToArray());
		}

		/// <summary>The ticked strings, in their order.</summary>
		public List<string> SelectedItems
		{
			get { return itemsListBox.CheckedItems.Cast<string>().ToList(); }
		}
	}
}
