/*
 * Code-behind for a dialog window that only loads its markup.
 */
using Solrovan.Practices.Prism.Extender.View;

namespace MdbHistoryBrowser.Views
{
    public partial class DataWindow : DialogWindow
    {
        public DataWindow()
        {
            InitializeComponent();
        }
    }
}
