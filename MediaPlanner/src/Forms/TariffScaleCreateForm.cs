using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Asks for what a new price list (or a copy of one) starts with: its name, network and
	/// period. OnScaleWithNameExists tells whether a list of the name is there already.
	/// </summary>
	public class TariffScaleCreateForm : Form
	{
		private readonly TextBox nameTextBox;
		private readonly ComboBox networkComboBox;
		private readonly DateTimePicker beginDatePicker;
		private readonly DateTimePicker endDatePicker;

		public TariffScaleCreateForm(MediaPlannerControl component) : this(null, component)
		{
		}

		public TariffScaleCreateForm(Network network, MediaPlannerControl component)
		{
			TableLayoutPanel table = DialogLayout.Begin(this, Resources.Str_TariffScaleAbbr, new Size(380, 150), OkButton_Click);
			nameTextBox = DialogLayout.Add(table, Resources.Str_Name, new TextBox());
			networkComboBox = DialogLayout.Add(table, "Network", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" });
			beginDatePicker = DialogLayout.Add(table, "From", new DateTimePicker { Format = DateTimePickerFormat.Short });
			// Unticked: the list has no end.
			endDatePicker = DialogLayout.Add(table, "To", new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false });
			List<Network> networks = component.DataAccessor.GetNetworks();
			networkComboBox.DataSource = networks;
			networkComboBox.SelectedIndex = network == null ? -1 : networks.FindIndex(n => n.Id == network.Id);
		}

		/// <summary>
		/// For a copy: the values of the list copied, to be changed.
		/// </summary>
		public TariffScaleCreateForm(Network network, MediaPlannerControl component, string name, DateTime beginDate, DateTime? endDate) : this(network, component)
		{
			nameTextBox.Text = name;
			beginDatePicker.Value = beginDate;
			if (endDate.HasValue)
				endDatePicker.Value = endDate.Value;
			endDatePicker.Checked = endDate.HasValue;
		}

		/// <summary>Whether a price list of the name is there already.</summary>
		public event Func<string, bool> OnScaleWithNameExists;

		public string SelectedName
		{
			get { return nameTextBox.Text.Trim(); }
		}

		public Network SelectedNetwork
		{
			get { return (Network)networkComboBox.SelectedItem; }
		}

		public DateTime SelectedBeginDate
		{
			get { return beginDatePicker.Value.Date; }
		}

		public DateTime? SelectedEndDate
		{
			get { return endDatePicker.Checked ? endDatePicker.Value.Date : (DateTime?)null; }
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			string warning = null;
			if (SelectedName.Length == 0)
				warning = Resources.Str_TariffScaleNameEmpty;
			else if (OnScaleWithNameExists != null && OnScaleWithNameExists(SelectedName))
				warning = Resources.Str_TariffScaleWithNameExists;
			else if (SelectedNetwork == null)
				warning = Resources.Str_NetworkRequired;
			else if (SelectedEndDate < SelectedBeginDate)
				warning = Resources.Str_InvalidTariffScaleEndDate;
			if (warning != null)
				DialogLayout.Warn(this, warning);
			else
				DialogResult = DialogResult.OK;
		}
	}
}
