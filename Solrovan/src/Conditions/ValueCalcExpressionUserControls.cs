/*
 * Three comparison editors built on OperatorCalcExpressionUserControl. Each creates its value
 * control in the constructor, then passes its operator list and that control to SetControls.
 * Refresh copies the bound expression's Calc, cast to the editor's own expression type, into the
 * controls, and the controls' change events write back into the same Calc. Every write first
 * checks that an Expression is set, so events raised before binding are ignored.
 */
using System;
using System.Windows.Forms;
using Solrovan.Conditions.VariablesTypesComponents;

namespace Solrovan.Conditions
{
    public class BooleanCalcExpressionUserControl : OperatorCalcExpressionUserControl
    {
        private ComboBox cmbValue = new ComboBox { Name = "cmbValue" };

        public BooleanCalcExpressionUserControl()
        {
            cmbValue.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items are boxed bools, so selecting ComparisonValue in Refresh finds the
            // matching item by value, and the handler can cast SelectedItem back to bool.
            cmbValue.Items.AddRange(new object[] { true, false });
            cmbValue.SelectedIndexChanged += new EventHandler(cmbValue_SelectedIndexChanged);
            SetControls(new object[] { "=", "<>" }, cmbValue);
        }

        public override void Refresh()
        {
            base.Refresh();
            if (Expression == null) return;

            cmbValue.SelectedItem = ((BooleanCalcExpression)Expression.Calc).ComparisonValue;
            cmbOperator.SelectedItem = ((BooleanCalcExpression)Expression.Calc).Operator;
        }

        protected override void OnOperatorChanged(string op)
        {
            ((BooleanCalcExpression)Expression.Calc).Operator = op;
        }

        private void cmbValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection SelectedItem is null, which would fail the cast to bool, so that
            // case is skipped.
            if (Expression == null || cmbValue.SelectedItem == null) return;
            ((BooleanCalcExpression)Expression.Calc).ComparisonValue = (bool)cmbValue.SelectedItem;
        }
    }

    public class DateTimeCalcExpressionUserControl : OperatorCalcExpressionUserControl
    {
        private DateTimePicker dtpValue = new DateTimePicker();

        public DateTimeCalcExpressionUserControl()
        {
            dtpValue.Format = DateTimePickerFormat.Custom;
            // The picker shows and edits the time to the second, not only the date.
            dtpValue.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtpValue.ValueChanged += new EventHandler(dtpValue_ValueChanged);
            // Date and time comparisons add ordering operators; the boolean and enum editors offer
            // only = and <>.
            SetControls(new object[] { "=", "<>", ">", "<", ">=", "<=" }, dtpValue);
        }

        public override void Refresh()
        {
            base.Refresh();
            if (Expression == null) return;

            dtpValue.Value = ((DateTimeCalcExpression)Expression.Calc).ComparisonValue;
            cmbOperator.SelectedItem = ((DateTimeCalcExpression)Expression.Calc).Operator;
        }

        protected override void OnOperatorChanged(string op)
        {
            ((DateTimeCalcExpression)Expression.Calc).Operator = op;
        }

        private void dtpValue_ValueChanged(object sender, EventArgs e)
        {
            if (Expression == null) return;
            ((DateTimeCalcExpression)Expression.Calc).ComparisonValue = dtpValue.Value;
        }
    }

    /// <summary>
    /// Offers the members of the enum type that SetEnumType gives. A value that came back from
    /// XML as its number is shown as the member of that number.
    /// </summary>
    public class EnumCalcExpressionUserControl : OperatorCalcExpressionUserControl
    {
        private ComboBox cmbValue = new ComboBox { Name = "cmbValue" };
        private Type enumType = null;

        public EnumCalcExpressionUserControl()
        {
            cmbValue.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbValue.SelectedIndexChanged += new EventHandler(cmbValue_SelectedIndexChanged);
            SetControls(new object[] { "=", "<>" }, cmbValue);
        }

        public void SetEnumType(Type enum_type)
        {
            // The same type keeps the current items and selection; a new type rebuilds the list
            // from Enum.GetValues.
            if (enumType == enum_type) return;
            enumType = enum_type;
            cmbValue.Items.Clear();
            foreach (object value in Enum.GetValues(enum_type))
                cmbValue.Items.Add(value);
        }

        public override void Refresh()
        {
            base.Refresh();
            // Nothing can be shown before SetEnumType has filled the list.
            if (Expression == null || enumType == null) return;

            object value = ((EnumCalcExpression)Expression.Calc).ComparisonValue;
            if (value != null)
                cmbValue.SelectedItem = Enum.ToObject(enumType, value);
            cmbOperator.SelectedItem = ((EnumCalcExpression)Expression.Calc).Operator;
        }

        protected override void OnOperatorChanged(string op)
        {
            ((EnumCalcExpression)Expression.Calc).Operator = op;
        }

        private void cmbValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The boxed enum member itself is stored, not its number.
            if (Expression == null || cmbValue.SelectedItem == null) return;
            ((EnumCalcExpression)Expression.Calc).ComparisonValue = cmbValue.SelectedItem;
        }
    }
}
