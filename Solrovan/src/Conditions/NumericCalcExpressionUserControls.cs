/*
 * Each subclass overrides Initialize to set the range, decimal places and type label of the
 * inherited numValue and lblType.
 */
using System;

namespace Solrovan.Conditions
{
    /// <summary>
    /// Editors of the kinds that share IntegerCalcExpression's decimal value; each sets its own
    /// range and decimal places, as LongCalcExpressionUserControl does.
    /// </summary>
    public class UIntegerCalcExpressionUserControl : IntegerCalcExpressionUserControl
    {
        protected override void Initialize()
        {
            // The range is 0 to 4,294,967,295, in whole numbers.
            numValue.Minimum = UInt32.MinValue;
            numValue.Maximum = UInt32.MaxValue;
            numValue.DecimalPlaces = 0;

            lblType.Text = "Unsigned";
        }
    }

    public class FloatCalcExpressionUserControl : IntegerCalcExpressionUserControl
    {
        protected override void Initialize()
        {
            // The float and double editors span the decimal range, not the float or double range,
            // with 3 and 6 decimal places.
            numValue.Minimum = decimal.MinValue;
            numValue.Maximum = decimal.MaxValue;
            numValue.DecimalPlaces = 3;

            lblType.Text = "Float";
        }
    }

    public class DoubleCalcExpressionUserControl : IntegerCalcExpressionUserControl
    {
        protected override void Initialize()
        {
            numValue.Minimum = decimal.MinValue;
            numValue.Maximum = decimal.MaxValue;
            numValue.DecimalPlaces = 6;

            lblType.Text = "Double";
        }
    }
}
