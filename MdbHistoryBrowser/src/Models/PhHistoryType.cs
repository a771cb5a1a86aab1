/*
 * Three localized categories, fields, properties and attributes, each labelled through a Resources
 * description.
 */
using Solrovan.Helpers;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// Summary description for PhHistoryType.
    /// </summary>
    public enum PhHistoryType
	{
        [LocalizedDescription("Fields", typeof(Resources))]
        Fields,
        [LocalizedDescription("Properties", typeof(Resources))]
        Properties,
        [LocalizedDescription("Attributes", typeof(Resources))]
        Attributes
	}
}
