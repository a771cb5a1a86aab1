/*
 * Backs the YouTube settings tab, which lists publish profiles and opens the add and edit dialogs
 * for them. Profiles are added, changed and removed directly in the collection passed in, so
 * CheckViewModel and ViewModelToModel just return true. When a connected new profile is abandoned
 * or a profile is deleted, ReauthorizeAsync runs in the background for its user id on the
 * configured file store directory, and failures are only logged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using PodCasts.Infrastructure.Domain;
using PodCasts.Infrastructure.YouTube;
using PodCasts.Settings.Models.YouTube;
using PodCasts.Settings.Properties;
using WpfUtils.Notifiers;
using WpfUtils.Windows.BaseViewModels.Dialogs;
using WpfUtils.Windows.Helpers;

namespace PodCasts.Settings.ViewModels.YouTube
{
    public class YouTubeTabViewModel : BaseTabEditorDialogViewModel
    {
        public YouTubeTabViewModel(ObservableCollection<YouTubePublishProfile> profiles) : base(HostingType.YouTube.ToString())
        {
            AddCommand = new RelayCommand(Add);
            EditCommand = new RelayCommand(Edit, () => SelectedItem != null);
            DeleteCommand = new RelayCommand(Delete, () => SelectedItem != null);

            Items = profiles ?? new ObservableCollection<YouTubePublishProfile>();
            // Selection is set here in the constructor as well as in ModelToViewModel.
            SetFirstOrDefaultSelection();
        }

        public ObservableCollection<YouTubePublishProfile> Items { get; }
        private YouTubePublishProfile _selectedItem;

        public YouTubePublishProfile SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(value, _selectedItem))
                {
                    return;
                }

                _selectedItem = value;
                OnPropertyChanged();
            }
        }

        public ICommand AddCommand { get; }

        private void Add()
        {
            // Each new profile gets a fresh 32-hex-digit id without hyphens ("N" format), which
            // the add dialog passes to Google authorization as the user id.
            string user_id = Guid.NewGuid().ToString("N");
            using (AddYouTubePublishProfileViewModel vm = new AddYouTubePublishProfileViewModel(user_id))
            {
                vm.WindowTitle = Resources.AddingPublishProfile;
                // GetValueOrDefault treats a null dialog result as a cancel.
                if (!SettingsDialogManager.ShowDialog(vm, CurrentWindow).GetValueOrDefault())
                {
                    if (vm.IsConnected)
                    {
                        // Runs only when the abandoned dialog had connected. It is not awaited, so
                        // the tab returns immediately and errors go to the log.
                        Task.Run(async () =>
                        {
                            try
                            {
                                await GoogleAuthorizationHelper.ReauthorizeAsync(user_id, ConfigRepository.GetFileStoreDirectory());
                            }
                            catch (Exception e)
                            {
                                PluginLog.LogException(e);
                            }
                        });
                    }

                    return;
                }

                // The new profile is kept only after the dialog is confirmed, and it is selected
                // at once.
                var item = vm.Model;
                Items.Add(item);
                SelectedItem = item;
            }
        }

        public ICommand EditCommand { get; }

        private void Edit()
        {
            // The dialog edits this copy, so cancelling leaves SelectedItem untouched.
            YouTubePublishProfile model = new YouTubePublishProfile
            {
                Name = SelectedItem.Name,
                UserId = SelectedItem.UserId,
                RegionCode = SelectedItem.RegionCode,
                DefaultCategoryId = SelectedItem.DefaultCategoryId
            };

            using (EditYouTubePublishProfileViewModel vm = new EditYouTubePublishProfileViewModel(model))
            {
                vm.WindowTitle = Resources.EditingPublishProfile;
                if (!SettingsDialogManager.ShowDialog(vm, CurrentWindow).GetValueOrDefault())
                {
                    return;
                }

                // Only these three fields are copied back; UserId stays as it was.
                SelectedItem.Name = model.Name;
                SelectedItem.RegionCode = model.RegionCode;
                SelectedItem.DefaultCategoryId = model.DefaultCategoryId;
            }
        }

        public ICommand DeleteCommand { get; }

        private void Delete()
        {
            MessageBoxHelper.AskToExecuteAction(Resources.DeleteWarningUndoneAction, () =>
            {
                // Read before removal, because SetFirstOrDefaultSelection below replaces
                // SelectedItem while the background task still needs the id.
                string user_id = SelectedItem.UserId;

                Task.Run(async () =>
                {
                    try
                    {
                        await GoogleAuthorizationHelper.ReauthorizeAsync(user_id, ConfigRepository.GetFileStoreDirectory());
                    }
                    catch (Exception e)
                    {
                        PluginLog.LogException(e);
                    }
                });

                Items.Remove(SelectedItem);
                SetFirstOrDefaultSelection();
            });
        }

        public override string WindowTitle { get; set; }

        protected override void ModelToViewModel()
        {
            SetFirstOrDefaultSelection();
        }

        protected override bool CheckViewModel()
        {
            return true;
        }

        protected override bool ViewModelToModel()
        {
            return true;
        }

        private void SetFirstOrDefaultSelection()
        {
            // Picks the profile with the alphabetically first Name, or null when the list is
            // empty, which makes the Edit and Delete predicates false; for example, "Work" and
            // "Home" select "Home".
            SelectedItem = Items.Select(x => x).OrderBy(x => x.Name).FirstOrDefault();
        }
    }
}
