/*
 * InitializeComponent builds a one-row table with a 50-pixel operator cell and a value cell that
 * fills the rest. A subclass fills both cells through SetControls and receives operator choices
 * through OnOperatorChanged, but only while an Expression is set.
 */
using System.Windows.Forms;

namespace Solrovan.Conditions
{
    /// <summary>
    /// Layout of the editors that are not numeric: an operator combo and the value control that
    /// the subclass gives, in one row as in IntegerCalcExpressionUserControl.
    /// </summary>
    public class OperatorCalcExpressionUserControl : CalcExpressionUserControl
    {
        protected ComboBox cmbOperator;
        private TableLayoutPanel tableLayoutPanel1;

        public OperatorCalcExpressionUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the operator combo and puts value_control in the value cell.
        /// </summary>
        protected void SetControls(object[] operators, Control value_control)
        {
            // Operators are appended to the list, so a second call would list them twice.
            cmbOperator.Items.AddRange(operators);
            value_control.Dock = DockStyle.Fill;
            value_control.Margin = new Padding(0);
            // Column 1 is the percent column, so the value control takes the width left after the
            // operator.
            tableLayoutPanel1.Controls.Add(value_control, 1, 0);
        }

        /// <summary>
        /// Writes the chosen operator into the expression's Calc.
        /// </summary>
        protected virtual void OnOperatorChanged(string op)
        {
        }

        private void cmbOperator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Expression == null) return;
            OnOperatorChanged(cmbOperator.Text);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cmbOperator, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(315, 25);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.Location = new System.Drawing.Point(0, 0);
            this.cmbOperator.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(44, 21);
            this.cmbOperator.TabIndex = 1;
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
            // 
            // OperatorCalcExpressionUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OperatorCalcExpressionUserControl";
            this.Size = new System.Drawing.Size(315, 27);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
