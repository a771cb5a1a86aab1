using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace storm.controls
{
	/// <summary>
	/// A combo box whose drop-down is a checked list of its Items. The text shows the checked
	/// items joined by ValueSeparator; DropDownClosed is raised when the checked list closes.
	/// </summary>
	public class CheckedComboBox : ComboBox
	{
		private readonly CheckedListBox list = new CheckedListBox();
		private readonly PopupForm popupForm = new PopupForm();
		private readonly List<object> checkedItems = new List<object>();

		public CheckedComboBox()
		{
			ValueSeparator = ", ";
			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			list.ItemCheck += new ItemCheckEventHandler(list_ItemCheck);
			popupForm.FormBorderStyle = FormBorderStyle.None;
			popupForm.ShowInTaskbar = false;
			popupForm.StartPosition = FormStartPosition.Manual;
			popupForm.Controls.Add(list);
			popupForm.Deactivate += new EventHandler(popupForm_Closing);
			popupForm.Hidden += new EventHandler(popupForm_Closing);
			popupForm.Applied += new EventHandler(popupForm_Closing);
		}

		/// <summary>
		/// Put between the checked items in the text.
		/// </summary>
		public string ValueSeparator { get; set; }

		public bool CheckOnClick
		{
			get { return list.CheckOnClick; }
			set { list.CheckOnClick = value; }
		}

		public event ItemCheckEventHandler ItemCheck;

		/// <summary>
		/// The checked items, in the order of Items.
		/// </summary>
		public IList<object> CheckedItems
		{
			get
			{
				List<object> result = new List<object>();
				foreach (object item in Items)
				{
					if (checkedItems.Contains(item))
						result.Add(item);
				}
				return result;
			}
		}

		public void SetItemChecked(int index, bool value)
		{
			object item = Items[index];
			checkedItems.Remove(item);
			if (value)
				checkedItems.Add(item);
			UpdateText();
		}

		private void UpdateText()
		{
			List<string> texts = new List<string>();
			foreach (object item in CheckedItems)
				texts.Add(GetItemText(item));
			Text = string.Join(ValueSeparator, texts.ToArray());
		}

		/// <summary>
		/// Shows the checked list under the box in place of the plain drop-down.
		/// </summary>
		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			BeginInvoke(new MethodInvoker(ShowCheckedList));
		}

		private void ShowCheckedList()
		{
			DroppedDown = false;
			list.Items.Clear();
			foreach (object item in Items)
				list.Items.Add(GetItemText(item), checkedItems.Contains(item));
			popupForm.Bounds = new Rectangle(PointToScreen(new Point(0, Height)),
				new Size(Width, Math.Min(Math.Max(list.Items.Count, 1), 12) * list.ItemHeight + 6));
			popupForm.Show();
			popupForm.TopMost = true;
			popupForm.Activate();
			list.Focus();
		}

		/// <summary>
		/// The plain drop-down closes at once; DropDownClosed follows the checked list instead.
		/// </summary>
		protected override void OnDropDownClosed(EventArgs e)
		{
		}

		private void popupForm_Closing(object sender, EventArgs e)
		{
			if (!popupForm.Visible)
				return;
			popupForm.Hide();
			base.OnDropDownClosed(EventArgs.Empty);
		}

		private void list_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (ItemCheck != null)
				ItemCheck(this, e);
			SetItemChecked(e.Index, e.NewValue == CheckState.Checked);
		}
	}

	/// <summary>
	/// An item of a CheckedComboBox: its text and the object it stands for.
	/// </summary>
	public class CheckedComboBoxItem
	{
		public CheckedComboBoxItem(string name, object item, int index)
		{
			Name = name;
			Item = item;
			Index = index;
		}

		public string Name { get; private set; }

		public object Item { get; private set; }

		public int Index { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
