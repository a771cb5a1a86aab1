/*
 * Loads the plugin's saved settings once and builds one tab view model for each settings list,
 * then lets each tab load itself. Checking and saving go through every tab in order. The tabs get
 * lists held by the same settings object that is later written back whole. That write happens only
 * when every tab's Save has succeeded.
 */
using System.Collections.ObjectModel;
using System.Linq;
using PodCasts.Settings.Models;
using PodCasts.Settings.Properties;
using PodCasts.Settings.ViewModels.Templates;
using PodCasts.Settings.ViewModels.YouTube;
using WpfUtils.Windows.BaseViewModels.Dialogs;

namespace PodCasts.Settings.ViewModels
{
    /// <summary>
    /// The plugin's settings dialog: one tab per kind of setting, loaded from the saved settings
    /// and saved back when the user presses OK.
    /// </summary>
    public class SettingsViewModel : BaseEditorDialogViewModel
    {
        private PodCastsSettings _settings;

        public SettingsViewModel()
        {
            WindowTitle = Resources.PodCastsSettings;
            // Runs from the constructor, so the settings are read and the tabs filled as soon as
            // the view model exists.
            ModelToViewModel();
        }

        public ObservableCollection<BaseTabEditorDialogViewModel> Tabs { get; } = new ObservableCollection<BaseTabEditorDialogViewModel>();

        public override string WindowTitle { get; set; }

        protected override void ModelToViewModel()
        {
            _settings = ConfigRepository.Load();
            Tabs.Add(new YouTubeTabViewModel(_settings.YouTubeProfiles));
            Tabs.Add(new VideoEncodingTemplatesTabViewModel(_settings.Templates));
            foreach (BaseTabEditorDialogViewModel tab in Tabs)
            {
                tab.Load();
            }
        }

        protected override bool CheckViewModel()
        {
            // All stops at the first tab whose Check fails, so the tabs after it are not checked.
            return Tabs.All(x => x.Check());
        }

        protected override bool ViewModelToModel()
        {
            // The same short-circuit applies here: a failing tab stops the later tabs from saving,
            // and nothing is written to the repository.
            if (!Tabs.All(x => x.Save()))
            {
                return false;
            }

            ConfigRepository.Save(_settings);
            return true;
        }
    }
}
