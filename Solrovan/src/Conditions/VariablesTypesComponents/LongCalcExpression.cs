/*
 * Long variant of the integer comparison, reading an Int64 variable and keeping the inherited
 * decimal value and operator.
 */
using System;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class LongCalcExpression : IntegerCalcExpression
    {
        public LongCalcExpression() : base(typeof(LongCalcExpressionUserControl))
        {}

        /// <summary>
        /// Decimal holds every Int64 exactly, so even Int64.MaxValue compares without loss. Any
        /// other type, Int32 included, sets error, as does an operator outside the six.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);
            if ((value == null)|| (value.GetType() != typeof(Int64)))
            {
                error = true;
                return false;
            }
            Int64 temp = (Int64)value;

            switch (Operator)
            {
                case "=":
                    return (temp == ComparisonValue);
                case "<>":
                    return (temp != ComparisonValue);
                case ">":
                    return (temp > ComparisonValue);
                case "<":
                    return (temp < ComparisonValue);
                case ">=":
                    return (temp >= ComparisonValue);
                case "<=":
                    return (temp <= ComparisonValue);
                default:
                    error = true;
                    return false;
            }
        }
    }
}
