/*
 * Four properties a filter can target, each labelled by a localized Resources description; the
 * resolver also maps this enum by name inside menu-item types.
 */
using Solrovan.Helpers;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.ViewModels
{
    /// <summary>
    /// Summary description for FilteredProperties.
    /// </summary>
    public enum FilteredProperties
	{
        [LocalizedDescription("Name", typeof(Resources))]
        Name,
        [LocalizedDescription("FileName", typeof(Resources))]
        FileName,
        [LocalizedDescription("Type", typeof(Resources))]
        Type,
        [LocalizedDescription("NameValue", typeof(Resources))]
        NameValue,
    }
}
