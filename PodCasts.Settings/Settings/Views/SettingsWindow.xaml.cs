/*
 * Code-behind of the settings WPF window; it only loads its XAML.
 */
using System.Windows;

namespace PodCasts.Settings.Views
{
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
        }
    }
}
