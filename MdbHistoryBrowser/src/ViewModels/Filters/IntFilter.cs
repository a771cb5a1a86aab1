/*
 * Turns the selected comparison and an integer Value into a SQL condition with one named
 * parameter. IntFilter maps the choice to an operator, and NullableIntFilter wraps that condition
 * so Not also keeps rows whose column is NULL.
 */
using System;
using System.Runtime.Serialization;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// Compares an integer column with Value.
    /// </summary>
    [DataContract(Name = "IntFilterOf{0}", Namespace = "http://solrovan.ru")]
    public class IntFilter<T> : FilterBase<T, IntFilterEnum>
    {
        private int _value;

        public IntFilter(string propertyName, Enum mark)
            : base(propertyName, true, mark, IntFilterEnum.Equal)
        {
        }

        [DataMember]
        public int Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value, () => Value); }
        }

        public override PhHistoryFilter GetFilter(string id)
        {
            string name = ParameterName(id);
            // Example: PropertyName Code, LessThan, parameter name p and Value 5 give Code < @p
            // with p bound to 5.
            return CreateFilter(string.Format("{0} {1} @{2}", PropertyName, Operator(SelectedItem.Value), name), name, Value);
        }

        private static string Operator(IntFilterEnum value)
        {
            switch (value)
            {
                case IntFilterEnum.Not:
                    return "<>";
                case IntFilterEnum.LessThan:
                    return "<";
                case IntFilterEnum.GreaterThan:
                    return ">";
                // Equal, and any choice not listed above, compares with =.
                default:
                    return "=";
            }
        }
    }

    /// <summary>
    /// Compares a column that may be NULL: Not also takes the rows where it is NULL, which no
    /// comparison matches.
    /// </summary>
    [DataContract(Name = "NullableIntFilterOf{0}", Namespace = "http://solrovan.ru")]
    public class NullableIntFilter<T> : IntFilter<T>
    {
        public NullableIntFilter(string propertyName, Enum mark)
            : base(propertyName, mark)
        {
        }

        public override PhHistoryFilter GetFilter(string id)
        {
            PhHistoryFilter filter = base.GetFilter(id);
            // With the example column, Not gives (Code <> @p OR Code IS NULL); the parentheses
            // keep the OR from mixing with conditions joined around it.
            if (SelectedItem.Value == IntFilterEnum.Not)
                filter.StringBuilder.Insert(0, "(").AppendFormat(" OR {0} IS NULL)", PropertyName);
            return filter;
        }
    }
}
