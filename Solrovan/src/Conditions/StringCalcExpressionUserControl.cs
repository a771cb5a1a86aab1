using System;
using System.Windows.Forms;

namespace Solrovan.Conditions
{
    public partial class StringCalcExpressionUserControl : CalcExpressionUserControl
    {
        public StringCalcExpressionUserControl()
        {
            InitializeComponent();
        }

        public override void Refresh()
        {
            base.Refresh();
            if (Expression == null) return;

            txtLogicalExp.Text = ((VariablesTypesComponents.StringCalcExpression)Expression.Calc).LogicalExpression;
            cmbOperator.SelectedItem = ((VariablesTypesComponents.StringCalcExpression)Expression.Calc).Operator;
        }

        private void cmbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Expression == null) return;

            ((VariablesTypesComponents.StringCalcExpression)Expression.Calc).Operator = cmbOperator.Text;
        }

        /// <summary>
        /// Only OK copies the dialog result into the box and then stores it through
        /// txtLogicalExp_Leave. The form is disposed because a form shown
        /// with ShowDialog is not disposed on close.
        /// </summary>
        private void btnSizing_Click(object sender, EventArgs e)
        {
            Solrovan.Base.frmSizingString sizing = new Solrovan.Base.frmSizingString(txtLogicalExp.Text);
            if (sizing.ShowDialog() == DialogResult.OK)
            {
                txtLogicalExp.Text = sizing.Value;
                txtLogicalExp_Leave(txtLogicalExp, EventArgs.Empty);
            }
            sizing.Dispose();
        }

        /// <summary>
        /// The text is stored when focus leaves the box or the sizing dialog is confirmed. If the stored expression differs from
        /// what was typed, the input was not taken as is: the user is warned and the box shows the
        /// stored expression.
        /// </summary>
        private void txtLogicalExp_Leave(object sender, EventArgs e)
        {
            if (Expression == null) return;
            ((VariablesTypesComponents.StringCalcExpression)Expression.Calc).LogicalExpression = txtLogicalExp.Text;

            if (txtLogicalExp.Text != ((VariablesTypesComponents.StringCalcExpression)Expression.Calc).LogicalExpression)
            {
                MessageBox.Show("Expression is not valid!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLogicalExp.Text = ((VariablesTypesComponents.StringCalcExpression)Expression.Calc).LogicalExpression;
            }
        }

    }
}
