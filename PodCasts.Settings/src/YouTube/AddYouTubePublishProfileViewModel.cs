/*
 * Drives the dialog that creates a new YouTube publish profile for a supplied user id.
 * ConnectCommand authorizes with Google under a 60-second timeout, then fills RegionCodes. Picking
 * a region writes its key into Model and queues a category reload on the dispatcher under a
 * 2-second timeout. Chosen keys are written to Model as the selection changes, so ViewModelToModel
 * has nothing to copy. Validation passes only once a name and region are set and the connection
 * succeeded, and disposing the dialog cancels a connection still in progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Google.Apis.Auth.OAuth2;
using PodCasts.Infrastructure.YouTube;
using PodCasts.Settings.Models.YouTube;
using PodCasts.Settings.Properties;
using WpfUtils.Notifiers;
using WpfUtils.Windows.BaseViewModels.Dialogs;

namespace PodCasts.Settings.ViewModels.YouTube
{
    public class AddYouTubePublishProfileViewModel : BaseEditorDialogViewModel
    {
        public YouTubePublishProfile Model { get; }

        public AddYouTubePublishProfileViewModel(string user_id)
        {
            Model = new YouTubePublishProfile
            {
                UserId = user_id,
                Name = Resources.NewProfile
            };

            RegionCodes = new ObservableCollection<KeyValuePair<string, string>>();
            Categories = new ObservableCollection<KeyValuePair<string, string>>();

            // The async lambda is not awaited by the command; ConnectAsync catches its own
            // exceptions, so none escape from it.
            ConnectCommand = new RelayCommand(async () => { await ConnectAsync(); }, CanConnect);
        }

        private bool _isConnected;
        private UserCredential _credential;
        private bool _connectionInProgress;
        /// <summary>
        /// Holds a value only while ConnectAsync runs, so Dispose can cancel an authorization that
        /// is still pending; it is null otherwise.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                if (value == _isConnected)
                {
                    return;
                }

                _isConnected = value;
                OnPropertyChanged();
            }
        }

        public bool ConnectionInProgress
        {
            get => _connectionInProgress;
            set
            {
                if (value == _connectionInProgress)
                {
                    return;
                }

                _connectionInProgress = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<KeyValuePair<string, string>> RegionCodes { get; set; }

        private KeyValuePair<string, string> _selectedRegionCode;

        public KeyValuePair<string, string> SelectedRegionCode
        {
            get => _selectedRegionCode;
            set
            {
                if (value.Equals(_selectedRegionCode))
                {
                    return;
                }

                _selectedRegionCode = value;
                Model.RegionCode = value.Key;
                // The reload is queued rather than awaited, so the setter returns immediately;
                // rapid region changes are sorted out inside FillCategories.
                Application.Current.Dispatcher.InvokeAsync(async () => { await ActualizeCategories(); });

                OnPropertyChanged();
            }
        }

        public ObservableCollection<KeyValuePair<string, string>> Categories { get; set; }

        private KeyValuePair<string, string> _selectedDefaultCategory;

        public KeyValuePair<string, string> SelectedDefaultCategory
        {
            get => _selectedDefaultCategory;
            set
            {
                if (value.Equals(_selectedDefaultCategory))
                {
                    return;
                }

                _selectedDefaultCategory = value;
                Model.DefaultCategoryId = value.Key;
                OnPropertyChanged();
            }
        }

        public override string WindowTitle { get; set; }

        public ICommand ConnectCommand { get; }

        /// <summary>
        /// Blocks a second connection while one runs, and any reconnect after a success.
        /// </summary>
        private bool CanConnect()
        {
            if (IsConnected)
            {
                return false;
            }

            return !ConnectionInProgress;
        }

        private async Task ConnectAsync()
        {
            try
            {
                _cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(60));
                CancellationToken token = _cancellationTokenSource.Token;
                // Set after the token exists, so CanConnect stays false for the whole
                // authorization and region fetch.
                ConnectionInProgress = true;
                // The same token bounds both the authorization and the region fetch, so together
                // they must finish within 60 seconds.
                _credential = await GoogleAuthorizationHelper.AuthorizeAsync(Model.UserId, ConfigRepository.GetSecretsPath(), ConfigRepository.GetFileStoreDirectory(), token);
                await FillRegionCodes(token);
                ConnectionInProgress = false;
                IsConnected = true;
            }
            catch (OperationCanceledException)
            {
                ConnectionInProgress = false;
                // The warning is shown only while the dialog window is still attached to a
                // presentation source, so a window already closed gets no message box.
                if (CurrentWindow != null && PresentationSource.FromVisual(CurrentWindow) != null)
                {
                    MessageBox.Show(CurrentWindow, Resources.OperationCanceledDueToTimeout, Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception e)
            {
                ConnectionInProgress = false;
                // Both the log entry and the message box are skipped when the window is no longer
                // attached.
                if (CurrentWindow != null && PresentationSource.FromVisual(CurrentWindow) != null)
                {
                    PluginLog.LogError(e.ToString());
                    MessageBox.Show(CurrentWindow, Resources.ErrorConnectionToGoogleOAuth2, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                // Cleared here so Dispose does not act on a source that has already been disposed
                // once the connection ends.
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = null;
            }
        }

        private async Task FillRegionCodes(CancellationToken token)
        {
            using (YouTubePublisher publisher = new YouTubePublisher(_credential))
            {
                var regions = await publisher.GetRegions(token);
                foreach (var region in regions)
                {
                    RegionCodes.Add(region);
                    // The region with key "RU" is preselected. Through the SelectedRegionCode
                    // setter, this also sets Model.RegionCode and starts the category load.
                    if (region.Key == "RU")
                    {
                        SelectedRegionCode = region;
                    }
                }
            }
        }

        private async Task ActualizeCategories()
        {
            // Each reload gets its own 2-second budget; a cancellation thrown by FillCategories
            // arrives here and is shown as a timeout warning.
            using (CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(2)))
            {
                CancellationToken token = cts.Token;
                try
                {
                    await FillCategories(token);
                }
                catch (OperationCanceledException)
                {
                    MessageBox.Show(Resources.OperationCanceledDueToTimeout, Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                catch (Exception e)
                {
                    PluginLog.LogException(e);
                    MessageBox.Show(Resources.ErrorConnectionToGoogleOAuth2, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private async Task FillCategories(CancellationToken token)
        {
            // Cleared first, so categories from the previous region never stay visible while the
            // new list loads or when no region is selected.
            Categories.Clear();
            if (SelectedRegionCode.Equals(default(KeyValuePair<string, string>)))
            {
                return;
            }

            using (YouTubePublisher publisher = new YouTubePublisher(_credential))
            {
                try
                {
                    // The region is captured before the await. If another region is picked
                    // meanwhile, this result is dropped and the newer reload fills the list; for
                    // example, choosing A then B means A's reply finds B selected and returns.
                    var region = SelectedRegionCode;
                    var categories = await publisher.GetCategories(region.Key, token);
                    if (!SelectedRegionCode.Equals(region))
                    {
                        return;
                    }

                    // Cleared again because an overlapping reload may have filled the list during
                    // the await.
                    Categories.Clear();
                    foreach (var category in categories)
                    {
                        Categories.Add(category);
                    }
                }
                catch (Exception ex) when (!(ex is OperationCanceledException))
                {
                    // The filter excludes cancellation, so it reaches ActualizeCategories; other
                    // failures are logged and reported here.
                    PluginLog.LogException(ex);
                    MessageBox.Show(Resources.ErrorConnectionToGoogleOAuth2, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        protected override void ModelToViewModel()
        {
        }

        protected override bool CheckViewModel()
        {
            if (string.IsNullOrWhiteSpace(Model.Name))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(Model.RegionCode))
            {
                return false;
            }

            // A profile is accepted only after a successful connection, in addition to a non-blank
            // name and region code.
            return IsConnected;
        }

        protected override bool ViewModelToModel()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing)
            {
                return;
            }

            // Only a running connection is cancelled before the source is released.
            if (ConnectionInProgress)
            {
                _cancellationTokenSource?.Cancel();
            }

            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = null;
        }
    }
}
