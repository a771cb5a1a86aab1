using Solrovan.Helpers;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// Comment on enum "ComboBoxFilterEnum".
    /// Summary description for ComboBoxFilterEnum.
    /// </summary>
    public enum ComboBoxFilterEnum
	{
        /// <summary>
        /// Not is 0, so an unset value reads as Not rather than Equal.
        /// </summary>
        [LocalizedDescription("Not", typeof(Resources))]
        Not = 0,
        [LocalizedDescription("Equal", typeof(Resources))]
		Equal = 1
	}
}
