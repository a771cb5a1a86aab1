/*
 * Two value kinds an attribute filter can choose, String and Integer, each labelled by a localized
 * Resources description.
 */
using Solrovan.Helpers;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.ViewModels
{
    /// <summary>
    /// Summary description for FilteredAttributes.
    /// </summary>
    public enum FilteredAttributes
    {
        [LocalizedDescription("String", typeof(Resources))]
        String,
        [LocalizedDescription("Integer", typeof(Resources))]
        Integer
    }
}
