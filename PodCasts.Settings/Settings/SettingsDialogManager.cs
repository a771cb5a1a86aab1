using System;
using System.Collections.Generic;
using System.Windows;
using PodCasts.Settings.ViewModels;
using PodCasts.Settings.ViewModels.YouTube;
using PodCasts.Settings.Views;
using WpfUtils.Windows.BaseViewModels.Dialogs;

namespace PodCasts.Settings
{
    /// <summary>
    /// Shows a dialog view model in the window made for it. The plugin's "Settings" command
    /// shows a new SettingsViewModel.
    /// </summary>
    public static class SettingsDialogManager
    {
        private static readonly Dictionary<Type, Func<Window>> Views = new Dictionary<Type, Func<Window>>
        {
            { typeof(SettingsViewModel), () => new SettingsWindow() },
            { typeof(AddYouTubePublishProfileViewModel), () => new AddYouTubePublishProfileWindow() },
            { typeof(EditYouTubePublishProfileViewModel), () => new EditYouTubePublishProfileWindow() }
        };

        public static bool? ShowDialog(BaseEditorDialogViewModel viewModel, Window owner)
        {
            Window window = Views[viewModel.GetType()]();
            window.Owner = owner;
            window.DataContext = viewModel;
            viewModel.CurrentWindow = window;
            if (viewModel is SettingsViewModel settings)
            {
                // The tabs open their own dialogs over the settings window.
                foreach (BaseTabEditorDialogViewModel tab in settings.Tabs)
                {
                    tab.CurrentWindow = window;
                }
            }

            return window.ShowDialog();
        }
    }
}
