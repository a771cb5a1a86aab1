using System;
using Solrovan.Base;
using Solrovan.Parser;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    /// <summary>
    /// Matches a string variable against a logical filter (see PolishNotationCondition). "In"
    /// holds when the variable passes the filter, "Not" when it does not.
    /// </summary>
    [Serializable]
    public class StringCalcExpression : CalcExpression
    {
        string _operator = "In";
        string logicalExpression = string.Empty;
        [NonSerialized]
        PolishNotationCondition filter = new PolishNotationCondition(string.Empty);

        public StringCalcExpression()
            : base(typeof(StringCalcExpressionUserControl))
        {}

        public string Operator
        {
            get { return _operator; }
            set
            {
                _operator = value;
            }
        }

        /// <summary>
        /// A value that is not a valid filter is refused, and the previous one is kept.
        /// </summary>
        public string LogicalExpression
        {
            get { return logicalExpression; }
            set
            {
                PolishNotationCondition new_filter = new PolishNotationCondition(value);
                if (new_filter.ExpResult(string.Empty) == StringFilterResult.Error)
                    return;
                logicalExpression = value;
                filter = new_filter;
            }
        }

        /// <summary>
        /// A null value or one that is not a string sets error and returns false, as does an
        /// operator other than "In" and "Not".
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;

            object value = source.GetValue(this.ConditionExpression.VarName);
            if ((value == null) || (value.GetType() != typeof(string)))
            {
                error = true;
                return false;
            }
            StringFilterResult result = filter.ExpResult((string)value);

            switch (Operator)
            {
                case "In":
                    return (result == StringFilterResult.True);
                case "Not":
                    return (result == StringFilterResult.False);
                default:
                    error = true;
                    return false;
            }
        }
    }
}
