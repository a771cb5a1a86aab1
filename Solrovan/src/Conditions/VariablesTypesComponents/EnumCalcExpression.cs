/*
 * Compares an enum or numeric variable for equality with a stored value, turning the stored number
 * into the variable's enum type before comparing.
 */
using System;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class EnumCalcExpression : CalcExpression
    {
        object comparisonValue;
        protected string _operator = "=";

        public EnumCalcExpression() : base(typeof(EnumCalcExpressionUserControl))
        {}
        public EnumCalcExpression(System.Type usercontrol_type) : base(usercontrol_type)
        {}

        /// <summary>
        /// Anything whose text parses as a decimal counts, such as a boxed int or the string "12";
        /// null does not.
        /// </summary>
        public bool IsNumber(object value)
        {
            if (value == null) return false;
            decimal temp;
            return decimal.TryParse(value.ToString(), out temp);
        }

        public object ComparisonValue
        {
            get { return comparisonValue; }
            // Ignores null and any value that is neither an enum nor number-like, keeping the
            // previous value.
            set 
            {
                if (value == null) return;
                if ((value.GetType().IsEnum)||(IsNumber(value)))
                    comparisonValue = value;
            }
        }

        public string Operator
        {
            get { return _operator; }
            set
            {
                _operator = value;
            }
        }
        /// <summary>
        /// Rejects the same kinds of values the setter rejects. Equals on boxed values also needs
        /// the same type, so a boxed int 3 does not equal a boxed long 3; a null comparison makes =
        /// false and &lt;&gt; true.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);
            if ((value == null)||((!value.GetType().IsEnum)&&(!IsNumber(value))))
            {
                error = true;
                return false;
            }

            // XML keeps an enum value as its number, so after a load the value is matched as the
            // member of that number.
            object comparison = ComparisonValue;
            if (value.GetType().IsEnum && comparison != null)
                comparison = Enum.ToObject(value.GetType(), comparison);

            switch (Operator)
            {
                case "=":
                    return value.Equals(comparison);
                case "<>":
                    return !value.Equals(comparison);
                default:
                    error = true;
                    return false;
            }
        }

    }
}
