/*
 * Compares an Int32 variable with a decimal value using =, <>, >, <, >= or <=, and is the base
 * that the long, float and double comparisons extend, sharing its value and operator. Its
 * XmlInclude list lets those derived types be read back through an IntegerCalcExpression
 * reference.
 */
using System;
using System.Xml.Serialization;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    [XmlInclude(typeof(LongCalcExpression))]
    [XmlInclude(typeof(FloatCalcExpression))]
    [XmlInclude(typeof(DoubleCalcExpression))]
    [XmlInclude(typeof(UIntegerCalcExpression))]
    public class IntegerCalcExpression : CalcExpression
    {
        /// <summary>
        /// Decimal so one field can carry the values of every derived type, fractions included.
        /// </summary>
        decimal comparisonValue = 0;
        protected string _operator = "=";

        public IntegerCalcExpression() : base(typeof(IntegerCalcExpressionUserControl))
        {}
        /// <summary>
        /// Used by derived types, which pass their own editor control type.
        /// </summary>
        public IntegerCalcExpression(Type usercontrol_type)
            : base(usercontrol_type)
        { }

        public decimal ComparisonValue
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
        /// The Int32 is widened to decimal for each test, so a fractional value works: 3 &gt; 2.5
        /// is true and 3 = 2.5 is false. A missing variable, a value of any other type, even Int64,
        /// or an unknown operator sets error.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);
            if ((value == null) || (value.GetType() != typeof(Int32)))
            {
                error = true;
                return false;
            }
            Int32 temp = (Int32)value;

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
