/*
 * Edits an integer comparison: the operator box and numeric box read from and write straight into
 * the IntegerCalcExpression held by Expression.Calc. The long editor derives from this control and
 * reuses the same handlers and casts, which also hold for Calc objects of the types that derive
 * from IntegerCalcExpression.
 */
using System;
using System.Windows.Forms;

namespace Solrovan.Conditions
{
    public partial class IntegerCalcExpressionUserControl : CalcExpressionUserControl
    {
        /// <summary>
        /// Virtual so a derived editor can set its own range and label; it runs from this class's
        /// constructor, after InitializeComponent has created the controls.
        /// </summary>
        protected virtual void Initialize()
        {
            numValue.Minimum = Int32.MinValue;
            numValue.Maximum = Int32.MaxValue;
            numValue.DecimalPlaces = 0;

            lblType.Text = "Integer";
        }
        public IntegerCalcExpressionUserControl()
        {
            InitializeComponent();
            Initialize();
        }

        public override void Refresh()
        {
            base.Refresh();
            if (Expression == null) return;

            // NumericUpDown rejects a value outside the Minimum and Maximum set in Initialize, so
            // the stored value has to fit that range.
            numValue.Value = ((VariablesTypesComponents.IntegerCalcExpression)Expression.Calc).ComparisonValue;
            cmbOperator.SelectedItem = ((VariablesTypesComponents.IntegerCalcExpression)Expression.Calc).Operator;
        }

        private void cmbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Expression == null) return;

            ((VariablesTypesComponents.IntegerCalcExpression)Expression.Calc).Operator = cmbOperator.Text;
        }

        private void numValue_ValueChanged(object sender, EventArgs e)
        {
            if (Expression == null) return;
            ((VariablesTypesComponents.IntegerCalcExpression)Expression.Calc).ComparisonValue = numValue.Value;
        }

    }
}
