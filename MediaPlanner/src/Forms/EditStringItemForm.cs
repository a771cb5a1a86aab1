using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Asks for a string, such as a name; OnCheckString decides whether it may be taken.
	/// </summary>
	public class EditStringItemForm : Form
	{
		private readonly TextBox valueTextBox;
		private readonly Label fieldLabel;

		public EditStringItemForm(string value)
		{
			TableLayoutPanel table = DialogLayout.Begin(this, string.Empty, new Size(360, 80), OkButton_Click);
			valueTextBox = DialogLayout.Add(table, string.Empty, new TextBox { Text = value });
			fieldLabel = (Label)table.GetControlFromPosition(0, 0);
		}

		/// <summary>Whether the string (the second argument) may be taken.</summary>
		public event Func<object, string, bool> OnCheckString;

		public string FieldName
		{
			get { return fieldLabel.Text; }
			set { fieldLabel.Text = value; }
		}

		public string StringName
		{
			get { return valueTextBox.Text.Trim(); }
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			if (OnCheckString != null && !OnCheckString(this, StringName))
			{
				DialogLayout.Warn(this, Properties.Resources.Str_InvalidInputValue);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
