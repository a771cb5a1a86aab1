/*
 * Names four choices, Not, Before, Between and After, each linked through its attribute to a
 * same-named entry in the resources class.
 */
using Solrovan.Helpers;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    public enum DataFilterEnum
    {
        /// <summary>
        /// First member, so Not has value 0 and is the enum's default value.
        /// </summary>
        [LocalizedDescription(nameof(Properties.Resources.Not), typeof(Properties.Resources))]
        Not,
        [LocalizedDescription(nameof(Properties.Resources.Before), typeof(Properties.Resources))]
        Before,
        [LocalizedDescription(nameof(Properties.Resources.Between), typeof(Properties.Resources))]
        Between,
        [LocalizedDescription(nameof(Properties.Resources.After), typeof(Properties.Resources))]
        After
    }
}
