/*
 * Code-behind of the edit-profile WPF window; it only loads its XAML.
 */
using System.Windows;

namespace PodCasts.Settings.Views
{
    public partial class EditYouTubePublishProfileWindow : Window
    {
        public EditYouTubePublishProfileWindow()
        {
            InitializeComponent();
        }
    }
}
