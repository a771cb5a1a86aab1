/*
 * How combined filters join, And or Or. The explicit values 1 and 2 leave the zero default
 * matching neither.
 */
using Solrovan.Helpers;
using MdbHistoryBrowser.Properties;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary> 
    /// Summary description for CombinerFilterEnum.
    /// </summary>
    public enum CombinerFilterEnum
	{
        [LocalizedDescription("And", typeof(Resources))]
        And=1,
        [LocalizedDescription("Or", typeof(Resources))]
        Or=2
	}
    
}
