/*
 * Code-behind for a dialog window that only loads the content defined in its markup.
 */
using Solrovan.Practices.Prism.Extender.View;

namespace MdbHistoryBrowser.Views
{
    public partial class AddFilterWindow : DialogWindow
    {
        public AddFilterWindow()
        {
            InitializeComponent();
        }
    }
}
