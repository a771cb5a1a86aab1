/*
 * Evaluates a condition that compares an unsigned 32-bit variable, read by name from a variables
 * context, with the comparison value using one of six operator strings; it keeps the base
 * expression's fields and pairs with its own editor control.
 */
using System;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class UIntegerCalcExpression : IntegerCalcExpression
    {
        public UIntegerCalcExpression() : base(typeof(UIntegerCalcExpressionUserControl))
        {}

        /// <summary>
        /// The value must be exactly UInt32; an Int32 variable is an error.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);
            // A missing variable (null) and any other boxed type both set error and return false,
            // so the unboxing cast below cannot throw.
            if ((value == null) || (value.GetType() != typeof(UInt32)))
            {
                error = true;
                return false;
            }
            UInt32 temp = (UInt32)value;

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
                // An unknown operator string counts as an error and not as a false comparison.
                default:
                    error = true;
                    return false;
            }
        }
    }
}
