/*
 * Builds one SQL condition with named parameters for a date column, comparing it with Begin, or
 * with the range Begin to End when Between is chosen. GetFilter picks the SQL operator from the
 * selected item and hands the text and value to CreateFilter; End is read only for Between. When
 * the selection changes, the filter passes itself to its node again so the editor can switch.
 */
using System;
using System.Runtime.Serialization;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// Compares a date column with Begin, or with Begin and End for Between.
    /// </summary>
    [DataContract(Name = "DateFilterOf{0}", Namespace = "http://solrovan.ru")]
    public class DateFilter<T> : FilterBase<T, DataFilterEnum>
    {
        private readonly FilterTreeNodeBase<T> _node;
        private DateTime _begin;
        private DateTime _end;

        public DateFilter(string propertyName, FilterTreeNodeBase<T> node)
            : base(propertyName, true, null, DataFilterEnum.After)
        {
            _node = node;
            // The default range runs from midnight today to midnight tomorrow; SQL BETWEEN
            // includes both ends, so a row at exactly midnight tomorrow also matches.
            _begin = DateTime.Today;
            _end = DateTime.Today.AddDays(1);
            PropertyChanged += (sender, e) =>
            {
                // Between takes another editor: the node hands the filter on again, so that the
                // template is chosen anew.
                if (e.PropertyName != nameof(SelectedItem) || _node == null)
                    return;
                // Clearing first means the next line sets a value other than the current one,
                // which reassigning the same filter alone would not.
                _node.FilterAction = null;
                _node.FilterAction = this;
            };
        }

        [DataMember]
        public DateTime Begin
        {
            get { return _begin; }
            set { SetProperty(ref _begin, value, () => Begin); }
        }

        [DataMember]
        public DateTime End
        {
            get { return _end; }
            set { SetProperty(ref _end, value, () => End); }
        }

        public override PhHistoryFilter GetFilter(string id)
        {
            string name = ParameterName(id);
            switch (SelectedItem.Value)
            {
                case DataFilterEnum.Between:
                    // Example: PropertyName Time and parameter name p give Time BETWEEN @p_begin
                    // AND @p_end, with p_begin bound to Begin and p_end, added after CreateFilter
                    // returns, bound to End.
                    PhHistoryFilter filter = CreateFilter(string.Format("{0} BETWEEN @{1}_begin AND @{1}_end", PropertyName, name), name + "_begin", Begin);
                    filter.DynamicParameters.Add(name + "_end", End);
                    return filter;
                case DataFilterEnum.Before:
                    // Before and After are strict comparisons, so a row equal to Begin matches
                    // neither.
                    return CreateFilter(string.Format("{0} < @{1}", PropertyName, name), name, Begin);
                case DataFilterEnum.After:
                    return CreateFilter(string.Format("{0} > @{1}", PropertyName, name), name, Begin);
                // Every other choice compares with <> against Begin.
                default:
                    return CreateFilter(string.Format("{0} <> @{1}", PropertyName, name), name, Begin);
            }
        }
    }
}
