/*
 * Edits a DiscountValue in a dialog laid out by DialogLayout. The constructor fills the name box,
 * four combo boxes, three percent boxes and a checkbox from the discount. On OK the form warns
 * about an empty name or a number it cannot parse. Otherwise it copies the inputs onto a clone and
 * offers the clone to OnCheckDiscountValue. The original discount is written, and DialogResult set
 * to OK, only when there is no handler or the handler returns true. A rejection by the handler
 * shows nothing from this form; the dialog simply stays open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Edits a price list's discount: its name, kind (for a new kind), how it comes in and joins
	/// the others, its range and default (percent), and whether it counts towards the list's
	/// maximum. The discount takes the values only when they pass OnCheckDiscountValue. A fixed
	/// discount (of a base kind) keeps its name and kind.
	/// </summary>
	public class DiscountEditForm : Form
	{
		private readonly DiscountValue discountValue;
		private readonly TextBox nameTextBox;
		private readonly ComboBox applyTypeComboBox;
		private readonly ComboBox baseTypeComboBox;
		private readonly ComboBox applyMethodComboBox;
		private readonly TextBox minTextBox;
		private readonly TextBox defaultTextBox;
		private readonly TextBox maxTextBox;
		private readonly CheckBox useInMaxCheckBox;
		private readonly ComboBox combinationComboBox;

		public DiscountEditForm(DiscountValue discountValue)
		{
			this.discountValue = discountValue;
			TableLayoutPanel table = DialogLayout.Begin(this, Resources.Str_Discount, new Size(400, 300), OkButton_Click);
			nameTextBox = DialogLayout.Add(table, Resources.Str_Name, new TextBox { Text = discountValue.Name });
			// The combo's index is cast to and from the enum value, so the item order must match
			// it. For example, ApplyType 1 selects the second item, Str_Margin; the base-type and
			// combination lists work the same way.
			applyTypeComboBox = DialogLayout.Add(table, "Type", List(Resources.Str_Discount, Resources.Str_Margin));
			baseTypeComboBox = DialogLayout.Add(table, "Applies to", List(Resources.Str_SpotDiscount, Resources.Str_VolumeDiscount));
			// The items are the enum values themselves, selected through SelectedItem and read
			// back by casting it, so no index mapping is involved.
			applyMethodComboBox = DialogLayout.Add(table, "Applied", List(DiscountApplyMethod.Auto, DiscountApplyMethod.Manual));
			minTextBox = DialogLayout.Add(table, "Minimum, %", new TextBox { Text = discountValue.MinValue.ToString() });
			defaultTextBox = DialogLayout.Add(table, "Default, %", new TextBox { Text = discountValue.DefaultValue.ToString() });
			maxTextBox = DialogLayout.Add(table, "Maximum, %", new TextBox { Text = discountValue.MaxValue.ToString() });
			useInMaxCheckBox = DialogLayout.Add(table, null, new CheckBox { Text = "Counts towards the maximum discount", Checked = discountValue.UseInMaxDiscountCalculation });
			combinationComboBox = DialogLayout.Add(table, "Joins others by", List(Resources.Str_Addition, Resources.Str_Multiplication));
			applyTypeComboBox.SelectedIndex = (int)discountValue.Type.ApplyType;
			baseTypeComboBox.SelectedIndex = (int)discountValue.Type.BaseDiscountType;
			applyMethodComboBox.SelectedItem = discountValue.ApplyMethod;
			combinationComboBox.SelectedIndex = (int)discountValue.DiscountCombinationType;
			// The name is editable only when the kind has no BaseDiscountID. The apply and base
			// type are editable only for a kind that is not stored yet.
			nameTextBox.Enabled = discountValue.Type.BaseDiscountID == null;
			applyTypeComboBox.Enabled = baseTypeComboBox.Enabled = discountValue.Type.IsNew();
		}

		/// <summary>Whether the discount with the values entered may be taken.</summary>
		public event Func<DiscountValue, bool> OnCheckDiscountValue;

		private static ComboBox List(params object[] items)
		{
			ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			comboBox.Items.AddRange(items);
			return comboBox;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			double min, defaultValue, max;
			if (nameTextBox.Text.Trim().Length == 0)
			{
				DialogLayout.Warn(this, Resources.Str_DiscountNameEmpty);
				return;
			}
			// Parsed with the current culture, so "12,5" reads as 12.5 where a comma is the
			// decimal separator. This method does not compare the three values with each other.
			if (!double.TryParse(minTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out min) ||
				!double.TryParse(defaultTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out defaultValue) ||
				!double.TryParse(maxTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out max))
			{
				DialogLayout.Warn(this, Resources.Str_InvalidInputValue);
				return;
			}
			// The handler gets a clone, so a rejected edit leaves discountValue as it was. The
			// apply and base type are not put on the clone, so the handler sees the kind's current
			// values.
			DiscountValue edited = (DiscountValue)discountValue.Clone();
			edited.Name = nameTextBox.Text.Trim();
			edited.ApplyMethod = (DiscountApplyMethod)applyMethodComboBox.SelectedItem;
			edited.MinValue = min;
			edited.DefaultValue = defaultValue;
			edited.MaxValue = max;
			edited.UseInMaxDiscountCalculation = useInMaxCheckBox.Checked;
			edited.DiscountCombinationType = (DiscountCombinationType)combinationComboBox.SelectedIndex;
			// On rejection the method returns without a warning, and the dialog stays open for
			// another try.
			if (OnCheckDiscountValue != null && !OnCheckDiscountValue(edited))
				return;
			discountValue.Name = edited.Name;
			discountValue.ApplyMethod = edited.ApplyMethod;
			discountValue.MinValue = min;
			discountValue.DefaultValue = defaultValue;
			discountValue.MaxValue = max;
			discountValue.UseInMaxDiscountCalculation = edited.UseInMaxDiscountCalculation;
			discountValue.DiscountCombinationType = edited.DiscountCombinationType;
			// The kind is written only after acceptance. When these combos are disabled, their
			// index is still the one the constructor set, so the same values are written back.
			discountValue.Type.ApplyType = (DiscountApplyType)applyTypeComboBox.SelectedIndex;
			discountValue.Type.BaseDiscountType = (DiscountBaseType)baseTypeComboBox.SelectedIndex;
			DialogResult = DialogResult.OK;
		}
	}
}
