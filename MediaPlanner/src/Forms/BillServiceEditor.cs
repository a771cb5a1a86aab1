/*
 * Edits one AccountService in a fixed-size dialog built in code. The constructor lays out name and
 * cost boxes and fills them from the service. OkButton_Click checks both boxes and marks each bad
 * one with the error provider. Only when both pass does it write the trimmed name and the cost
 * back and set DialogResult to OK. Cancel leaves the service as it was.
 */
using System;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Edits a bill's additional service: its name (required) and its cost (empty for none).
	/// The service changes only on OK.
	/// </summary>
	public class BillServiceEditor : Form
	{
		private readonly AccountService item;
		private readonly TextBox nameTextBox = new TextBox { Left = 100, Top = 12, Width = 220 };
		private readonly TextBox costTextBox = new TextBox { Left = 100, Top = 42, Width = 120 };
		private readonly ErrorProvider errorProvider = new ErrorProvider();

		public BillServiceEditor(AccountService item)
		{
			this.item = item;
			Text = Resources.Str_Edit;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(350, 110);
			Button okButton = new Button { Text = "OK", Left = 164, Top = 76 };
			Button cancelButton = new Button { Text = "Cancel", Left = 245, Top = 76, DialogResult = DialogResult.Cancel };
			okButton.Click += OkButton_Click;
			Controls.AddRange(new Control[]
			{
				new Label { Text = "Service", Left = 12, Top = 15, AutoSize = true }, nameTextBox,
				new Label { Text = "Cost", Left = 12, Top = 45, AutoSize = true }, costTextBox, okButton, cancelButton
			});
			AcceptButton = okButton;
			CancelButton = cancelButton;
			nameTextBox.Text = item.ServiceName;
			// N2 adds group separators, so 1234.5 shows as "1,234.50" under an en-US culture.
			// decimal.TryParse accepts those separators, so the shown text parses back unchanged.
			costTextBox.Text = item.ServiceCost.HasValue ? item.ServiceCost.Value.ToString("N2") : string.Empty;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Removes the marks left by an earlier failed attempt before checking again.
			errorProvider.Clear();
			decimal cost = 0;
			// A blank cost is valid and leaves cost at 0. The OR short-circuits, so TryParse runs
			// only on text that is not blank.
			bool costValid = costTextBox.Text.Trim() == string.Empty || decimal.TryParse(costTextBox.Text, out cost);
			if (nameTextBox.Text.Trim() == string.Empty)
				errorProvider.SetError(nameTextBox, Resources.Str_BillServiceNameRequired);
			if (!costValid)
				errorProvider.SetError(costTextBox, Resources.Str_InvalidInputValue);
			if (nameTextBox.Text.Trim() == string.Empty || !costValid)
				return;
			item.ServiceName = nameTextBox.Text.Trim();
			// Blank text stores null rather than the 0 left in cost.
			item.ServiceCost = costTextBox.Text.Trim() == string.Empty ? (decimal?)null : cost;
			DialogResult = DialogResult.OK;
		}
	}
}
