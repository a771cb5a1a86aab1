/*
 * Double variant of the integer comparison: it keeps the inherited decimal ComparisonValue and
 * operator and only changes how the variable is read.
 */
using System;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class DoubleCalcExpression : IntegerCalcExpression
    {
        public DoubleCalcExpression() : base(typeof(DoubleCalcExpressionUserControl))
        {}

        /// <summary>
        /// Only a boxed Double passes; a float or int variable sets error. The decimal is converted
        /// to double for each test, so 0.1 becomes the nearest double. A NaN variable makes = and
        /// the ordered tests false and &lt;&gt; true.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);
            if ((value == null)||(value.GetType() != typeof(Double)))
            {
                error = true;
                return false;
            }
            Double temp = (Double)value;

            switch (Operator)
            {
                case "=":
                    return (temp == (double)ComparisonValue);
                case "<>":
                    return !(temp == (double)ComparisonValue);
                case ">":
                    return (temp > (double)ComparisonValue);
                case "<":
                    return (temp < (double)ComparisonValue);
                case ">=":
                    return (temp >= (double)ComparisonValue);
                case "<=":
                    return (temp <= (double)ComparisonValue);
                default:
                    error = true;
                    return false;
            }
        }
    }
}
