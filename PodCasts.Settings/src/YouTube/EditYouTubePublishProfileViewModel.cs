/*
 * Drives the dialog that edits the given YouTube publish profile directly. Construction queues
 * FillRegionCodes on the dispatcher, which authorizes the profile's user and lists regions within
 * 5 seconds, then reselects the region stored in Model. That selection, like any later one, writes
 * its key back to Model and queues a 2-second category reload, which reselects the stored default
 * category when it is present. A timeout or failure in either load shows a message and closes the
 * window. Validation needs only a non-blank name and region code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Google.Apis.Auth.OAuth2;
using PodCasts.Infrastructure.YouTube;
using PodCasts.Settings.Models.YouTube;
using PodCasts.Settings.Properties;
using WpfUtils.Windows.BaseViewModels.Dialogs;

namespace PodCasts.Settings.ViewModels.YouTube
{
    public sealed class EditYouTubePublishProfileViewModel : BaseEditorDialogViewModel
    {
        public YouTubePublishProfile Model { get; }

        public EditYouTubePublishProfileViewModel(YouTubePublishProfile model)
        {
            Model = model;
            RegionCodes = new ObservableCollection<KeyValuePair<string, string>>();
            Categories = new ObservableCollection<KeyValuePair<string, string>>();
            // Called from the constructor, so loading is queued as soon as the view model exists.
            ModelToViewModel();
        }

        /// <summary>
        /// Set by FillRegionCodes and reused by FillCategories for every category request.
        /// </summary>
        private UserCredential _credential;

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
                // Not awaited, so the setter returns at once; FillCategories discards results for
                // a region that is no longer selected.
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

        private async Task FillRegionCodes()
        {
            // One 5-second budget covers the authorization and the region list together.
            using (CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            {
                CancellationToken token = cts.Token;
                try
                {
                    _credential = await GoogleAuthorizationHelper.AuthorizeAsync(Model.UserId, ConfigRepository.GetSecretsPath(), ConfigRepository.GetFileStoreDirectory(), token);
                    using (YouTubePublisher publisher = new YouTubePublisher(_credential))
                    {
                        var regions = await publisher.GetRegions(token);
                        foreach (var region in regions)
                        {
                            RegionCodes.Add(region);
                            // Reselecting the stored key leaves Model.RegionCode unchanged but
                            // triggers the category load for it. If no region matches, nothing is
                            // selected and no categories load.
                            if (region.Key == Model.RegionCode)
                            {
                                SelectedRegionCode = region;
                            }
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    MessageBox.Show(Resources.OperationCanceledDueToTimeout, Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                    // The dialog closes after the warning, so editing does not continue without
                    // region data.
                    CurrentWindow.Close();
                }
                catch (Exception e)
                {
                    PluginLog.LogException(e);
                    MessageBox.Show(Resources.ErrorConnectionToGoogleOAuth2, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    CurrentWindow.Close();
                }
            }
        }

        private async Task ActualizeCategories()
        {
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
                    // A category timeout closes the whole dialog, not just the list; values
                    // already written to Model stay in that object.
                    CurrentWindow.Close();
                }
                catch (Exception e)
                {
                    PluginLog.LogException(e);
                    MessageBox.Show(Resources.ErrorConnectionToGoogleOAuth2, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    CurrentWindow.Close();
                }
            }
        }

        private async Task FillCategories(CancellationToken token)
        {
            // Cleared first so the previous region's categories never linger; with no region
            // selected, the list stays empty.
            Categories.Clear();
            if (SelectedRegionCode.Equals(default(KeyValuePair<string, string>)))
            {
                return;
            }

            using (YouTubePublisher publisher = new YouTubePublisher(_credential))
            {
                try
                {
                    // Captured before the await and compared afterwards, so a reply for a region
                    // that is no longer selected is ignored; for example, switching from A to B
                    // before A answers leaves B's reload to fill the list.
                    var region = SelectedRegionCode;
                    var categories = await publisher.GetCategories(region.Key, token);
                    if (!SelectedRegionCode.Equals(region))
                    {
                        return;
                    }

                    Categories.Clear();
                    foreach (var category in categories)
                    {
                        Categories.Add(category);
                        // The stored default category is reselected when the new region offers it.
                        // Otherwise SelectedDefaultCategory keeps its earlier value and
                        // Model.DefaultCategoryId is left as it was.
                        if (category.Key == Model.DefaultCategoryId)
                        {
                            SelectedDefaultCategory = category;
                        }
                    }
                }
                catch (Exception e) when (!(e is OperationCanceledException))
                {
                    // The filter excludes cancellation, so ActualizeCategories reports it as a
                    // timeout.
                    PluginLog.LogException(e);
                    MessageBox.Show(Resources.ErrorConnectionToGoogleOAuth2, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    CurrentWindow.Close();
                }
            }
        }


        public override string WindowTitle { get; set; }

        protected override void ModelToViewModel()
        {
            // Queued on the application dispatcher, so the load and its collection updates run on
            // the UI thread.
            Application.Current.Dispatcher.InvokeAsync(async () => { await FillRegionCodes(); });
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

            // A live connection is not required here; only a blank name or region code blocks
            // acceptance.
            return true;
        }

        protected override bool ViewModelToModel()
        {
            return true;
        }
    }
}
