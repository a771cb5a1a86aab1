/*
 * Code-behind of the add-profile WPF window; it only loads its XAML.
 */
using System.Windows;

namespace PodCasts.Settings.Views
{
    public partial class AddYouTubePublishProfileWindow : Window
    {
        public AddYouTubePublishProfileWindow()
        {
            InitializeComponent();
        }
    }
}
