using System.Windows.Controls;

namespace MdbHistoryBrowser.Views.Filters
{
    /// <summary>
    /// Логика взаимодействия для FilterTreeView.xaml
    /// </summary>
    public partial class FilterTreeView : UserControl
    {
        public FilterTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Автоматическая прокрутка при выборе
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SharpTreeView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A sender that is not a ListView, or a cleared selection, is ignored without error.
            ListView view = sender as ListView;
            if (view == null)
                return;
            if (view.SelectedItem == null)
                return;
            view.ScrollIntoView(view.SelectedItem);
        }

    }
}
