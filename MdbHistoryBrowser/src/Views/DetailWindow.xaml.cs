using Solrovan.Practices.Prism.Extender.View;
using MdbHistoryBrowser.Models;

namespace MdbHistoryBrowser.Views
{
    /// <summary>
    /// Shows one change with the tree its LoadRootNode built.
    /// </summary>
    public partial class DetailWindow : DialogWindow
    {
        public DetailWindow(PH_HISTORY_GROUP group)
        {
            InitializeComponent();
            DataContext = group;
        }
    }
}
