using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.Views.Filters
{
    /// <summary>
    /// The template selector of the PH_HISTORY filter tree, as XAML can name it.
    /// </summary>
    public class PhHistoryFilterTemplateSelector : FilterDataTemplateSelector<PH_HISTORY>
    {
    }
}
