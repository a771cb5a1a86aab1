using System.Windows;
using MdbHistoryBrowser.ViewModels;

namespace MdbHistoryBrowser
{
    /// <summary>
    /// The start: the main window with its view model.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Views.MainWindow window = new Views.MainWindow();
            MainWindow = window;
            new MainWindowViewModel(window);
            window.Show();
        }
    }
}
