using System.Text;
using Dapper;
using MdbHistoryBrowser.ViewModels.Filters;

namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// A condition on PH_HISTORY rows: a WHERE fragment and the values of its parameters.
    /// </summary>
    public class PhHistoryFilter
    {
        public PhHistoryFilter()
        {
            StringBuilder = new StringBuilder();
            DynamicParameters = new DynamicParameters();
        }

        /// <summary>
        /// A new empty filter each time, so that no two owners share one.
        /// </summary>
        public static PhHistoryFilter Empty => new PhHistoryFilter();

        public StringBuilder StringBuilder { get; private set; }

        public DynamicParameters DynamicParameters { get; private set; }

        public bool IsEmpty => StringBuilder.Length == 0;

        public void Clear()
        {
            StringBuilder = new StringBuilder();
            DynamicParameters = new DynamicParameters();
        }

        public void Apply(StringBuilder stringBuilder, DynamicParameters dynamicParameters)
        {
            StringBuilder = stringBuilder;
            DynamicParameters = dynamicParameters;
        }

        /// <summary>
        /// A new filter that holds when both hold (And) or when either holds (Or).
        /// </summary>
        public PhHistoryFilter CombineFilter(PhHistoryFilter filter, CombinerFilterEnum combiner)
        {
            PhHistoryFilter result = new PhHistoryFilter();
            result.StringBuilder.AppendFormat("({0}) {1} ({2})", StringBuilder, combiner == CombinerFilterEnum.Or ? "OR" : "AND", filter.StringBuilder);
            result.DynamicParameters.AddDynamicParams(DynamicParameters);
            result.DynamicParameters.AddDynamicParams(filter.DynamicParameters);
            return result;
        }
    }
}
