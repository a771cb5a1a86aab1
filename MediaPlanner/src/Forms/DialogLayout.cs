using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Lays out the small dialogs that are made in code: labelled fields one under another, and
	/// OK and Cancel at the bottom. OK runs the dialog's handler, which sets DialogResult when the
	/// values pass.
	/// </summary>
	internal static class DialogLayout
	{
		public static TableLayoutPanel Begin(Form form, string title, Size clientSize, EventHandler ok)
		{
			form.Text = title;
			form.ClientSize = clientSize;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowIcon = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			Button okButton = new Button { Name = "okButton", Text = "OK" };
			okButton.Click += ok;
			Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			form.Controls.Add(table);
			form.Controls.Add(buttons);
			form.AcceptButton = okButton;
			form.CancelButton = cancelButton;
			return table;
		}

		/// <summary>
		/// Adds a row: the label, and the control beside it (a null label: the control alone,
		/// across the row).
		/// </summary>
		public static T Add<T>(TableLayoutPanel table, string label, T control) where T : Control
		{
			int row = table.RowCount++;
			table.RowStyles.Add(new RowStyle(control is ListBox || control is DataGridView ? SizeType.Percent : SizeType.AutoSize, 100));
			control.Dock = DockStyle.Fill;
			if (label == null)
			{
				table.Controls.Add(control, 0, row);
				table.SetColumnSpan(control, 2);
			}
			else
			{
				table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
				table.Controls.Add(control, 1, row);
			}
			return control;
		}

		public static void Warn(IWin32Window owner, string text)
		{
			MessageBox.Show(owner, text, Properties.Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
