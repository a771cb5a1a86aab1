/*
 * Names four integer comparison choices, each attribute carrying a resource key and the resources
 * type.
 */
using Solrovan.Helpers;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    public enum IntFilterEnum
    {
        /// <summary>
        /// nameof turns a renamed or deleted resource entry into a compile error rather than a
        /// missing key.
        /// </summary>
        [LocalizedDescription(nameof(Properties.Resources.Not), typeof(Properties.Resources))]
        Not,
        [LocalizedDescription(nameof(Properties.Resources.Equal), typeof(Properties.Resources))]
        Equal,
        [LocalizedDescription(nameof(Properties.Resources.LessThan), typeof(Properties.Resources))]
        LessThan,
        [LocalizedDescription(nameof(Properties.Resources.GreaterThan), typeof(Properties.Resources))]
        GreaterThan
    }
}
