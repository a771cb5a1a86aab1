/*
 * Names six text-matching choices; the extra using lets each attribute write Resources instead of
 * Properties.Resources.
 */
using Solrovan.Helpers;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    public enum TextFilterEnum
    {
        /// <summary>
        /// Members take values 0 to 5 in declaration order, so reordering them changes their
        /// numeric values.
        /// </summary>
        [LocalizedDescription(nameof(Resources.Not), typeof(Resources))]
        Not,
        [LocalizedDescription(nameof(Resources.IgnoreCase), typeof(Resources))]
        IgnoreCase,
        [LocalizedDescription(nameof(Resources.StartsWith), typeof(Resources))]
        StartsWith,
        [LocalizedDescription(nameof(Resources.EndsWith), typeof(Resources))]
        EndsWith,
        [LocalizedDescription(nameof(Resources.Contains), typeof(Resources))]
        Contains,
        /// <summary>
        /// Equals is labelled with the Equal resource key, the same key IntFilterEnum.Equal uses.
        /// </summary>
        [LocalizedDescription(nameof(Resources.Equal), typeof(Resources))]
        Equals
    }
}
