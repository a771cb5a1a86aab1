/*
 * Compares a DateTime variable with a stored date using =, <>, >, <, >= or <=.
 */
using System;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class DateTimeCalcExpression : CalcExpression
    {
        string _operator = "=";
        /// <summary>
        /// Taken when the object is built, so a new expression starts at that moment; a loaded one
        /// receives the stored value through the property instead.
        /// </summary>
        DateTime comparisonValue = DateTime.Now;

        public DateTimeCalcExpression() : base(typeof(DateTimeCalcExpressionUserControl))
        {}

        public DateTime ComparisonValue
        {
            get { return comparisonValue; }
            set
            {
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
        /// Error is set and false returned for a missing variable, a value that is not exactly a
        /// DateTime, or an unknown operator. DateTime comparison uses ticks only, so 10:00 with
        /// &gt; against 09:00 on the same day gives true.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);

            if ((value == null)|| (value.GetType() != typeof(DateTime)))
            {
                error = true;
                return false;
            }
            DateTime temp = (DateTime)value;

            switch (Operator)
            {
                case "=":
                    return (temp == this.ComparisonValue);
                case "<>":
                    return (temp != this.ComparisonValue);
                case ">":
                    return (temp > this.ComparisonValue);
                case "<":
                    return (temp < this.ComparisonValue);
                case ">=":
                    return (temp >= this.ComparisonValue);
                case "<=":
                    return (temp <= this.ComparisonValue);
                default:
                    error = true;
                    return false;
            }
        }
    }
}
