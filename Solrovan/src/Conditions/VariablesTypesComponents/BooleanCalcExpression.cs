/*
 * Tests a boolean variable against a fixed value with the = or <> operator, reading the variable
 * by the name held in the owning condition.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class BooleanCalcExpression : CalcExpression
    {
        /// <summary>
        /// new bool() is false, so a fresh expression tests for false.
        /// </summary>
        bool comparisonValue = new bool();
        string _operator = "=";

        public BooleanCalcExpression()
            : base(typeof(BooleanCalcExpressionUserControl))
        {}
        
        public bool ComparisonValue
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
        /// Sets error and returns false when the variable is missing, is not exactly a bool, or the
        /// operator is neither = nor &lt;&gt;. Example: variable true, ComparisonValue false and
        /// operator &lt;&gt; give true.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);

            if ((value == null) || (value.GetType() != typeof(bool)))
            {
                error = true;
                return false;
            }
            bool temp = (bool)value;

            switch (Operator)
            {
                case "=":
                    return (temp == this.ComparisonValue);
                case "<>":
                    return !(temp == this.ComparisonValue);
                default:
                    error = true;
                    return false;
            }
        }
    }
}
