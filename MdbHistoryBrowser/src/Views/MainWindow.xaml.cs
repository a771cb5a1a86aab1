using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Solrovan.Practices.Prism.Extender.View;
using MdbHistoryBrowser.ViewModels;

namespace MdbHistoryBrowser.Views
{
    /// <summary>
    /// The main window: the filter tree and the result list of MainWindowViewModel.
    /// </summary>
    public partial class MainWindow : DialogWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sorts by the clicked column, the other way round when it is already the sort column.
        /// </summary>
        private void ColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;
            if (header == null || header.Column == null)
                return;
            MainWindowViewModel viewModel = (MainWindowViewModel)DataContext;
            string column = (string)header.Column.Header;
            viewModel.SortDirection = column == viewModel.SortColumn && viewModel.SortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;
            viewModel.SortColumn = column;
            viewModel.Items.Sort(viewModel.SortColumn, viewModel.SortDirection);
        }
    }
}
