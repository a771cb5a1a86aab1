/*
 * Reuses the integer editor with the Int64 range and label; the base constructor's virtual
 * Initialize call already runs this override, so this constructor only adds the designer
 * container.
 */
using System;

namespace Solrovan.Conditions
{
    public partial class LongCalcExpressionUserControl : IntegerCalcExpressionUserControl
    {
        protected override void Initialize()
        {
            numValue.Minimum = Int64.MinValue;
            numValue.Maximum = Int64.MaxValue;
            numValue.DecimalPlaces = 0;

            lblType.Text = "Longint";
        }
        public LongCalcExpressionUserControl()
        {
            InitializeComponent();
        }
    }
}
