/*
 * Float variant of the integer comparison, reusing the inherited decimal ComparisonValue and
 * operator.
 */
using System;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class FloatCalcExpression : IntegerCalcExpression
    {
        public FloatCalcExpression() : base(typeof(FloatCalcExpressionUserControl))
        {}

        /// <summary>
        /// Only a boxed float passes; a double variable sets error. The decimal is rounded to float
        /// before each test, so 2.5 compares exactly while 0.1 becomes the nearest float. A NaN
        /// variable makes = and the ordered tests false and &lt;&gt; true.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);
            if ((value == null) || (value.GetType() != typeof(float)))
            {
                error = true;
                return false;
            }
            float temp = (float)value;

            switch (Operator)
            {
                case "=":
                    return (temp == (float)ComparisonValue);
                case "<>":
                    return !(temp == (float)ComparisonValue);
                case ">":
                    return (temp > (float)ComparisonValue);
                case "<":
                    return (temp < (float)ComparisonValue);
                case ">=":
                    return (temp >= (float)ComparisonValue);
                case "<=":
                    return (temp <= (float)ComparisonValue);
                default:
                    error = true;
                    return false;
            }
        }
    }
}
