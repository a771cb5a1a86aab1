/*
 * Code-behind for a dialog that loads its markup and opens the links it shows with the system's
 * default handler.
 */
using System.Diagnostics;
using System.Windows.Navigation;
using Solrovan.Practices.Prism.Extender.View;

namespace MdbHistoryBrowser.Views
{
    public partial class AddGroupWindow : DialogWindow
    {
        public AddGroupWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the help link in the browser.
        /// </summary>
        private void HelpRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Only absolute addresses are started; relative ones are still marked handled, so the
            // event stops here either way.
            if (e.Uri.IsAbsoluteUri)
                Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
    }
}
