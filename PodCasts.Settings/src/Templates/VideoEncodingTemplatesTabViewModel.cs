/*
 * Backs a settings tab that edits a list of video encoding templates in place: new templates go
 * straight into the collection passed to the constructor, and deletions remove from it after a
 * confirmation prompt. On load and after each deletion, selection falls back to the template with
 * the alphabetically first Description. Because edits land in the collection directly,
 * CheckViewModel and ViewModelToModel have nothing to validate or copy and just return true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using PodCasts.Infrastructure.Domain;
using PodCasts.Settings.Models.Templates;
using PodCasts.Settings.Properties;
using WpfUtils.Notifiers;
using WpfUtils.Windows.BaseViewModels.Dialogs;
using WpfUtils.Windows.Helpers;

namespace PodCasts.Settings.ViewModels.Templates
{
    public class VideoEncodingTemplatesTabViewModel : BaseTabEditorDialogViewModel
    {
        public VideoEncodingTemplatesTabViewModel(ObservableCollection<VideoEncodingTemplate> templates) : base(Resources.VideoEncodingSetingsTemplates)
        {
            AddCommand = new RelayCommand(Add);
            DeleteCommand = new RelayCommand(Delete, () => SelectedItem != null);

            // A null argument yields a private empty collection, so in that case later adds are
            // not seen by the caller.
            Items = templates ?? new ObservableCollection<VideoEncodingTemplate>();

            Resolutions = Enum.GetValues(typeof(VideoResolution)).Cast<VideoResolution>().ToList();

            // AudioBitRate.Original is excluded from the offered list; every other value is kept.
            AudioBitRates = Enum.GetValues(typeof(AudioBitRate)).Cast<AudioBitRate>().Where(x => x != AudioBitRate.Original).ToList();
        }

        public ObservableCollection<VideoEncodingTemplate> Items { get; set; }

        private VideoEncodingTemplate _selectedItem;

        public VideoEncodingTemplate SelectedItem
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

        public List<AudioBitRate> AudioBitRates { get; }

        public List<VideoResolution> Resolutions { get; }

        public ICommand AddCommand { get; }

        private void Add()
        {
            // The new template is selected right after it is added, which makes DeleteCommand's
            // SelectedItem != null condition true.
            VideoEncodingTemplate value = VideoEncodingTemplate.Default;
            Items.Add(value);

            SelectedItem = value;
        }

        public ICommand DeleteCommand { get; }

        private void Delete()
        {
            MessageBoxHelper.AskToExecuteAction(Resources.DeleteTemplateQuestion, () =>
            {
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
            // The result is null when Items is empty, which makes DeleteCommand's predicate false;
            // for example, templates described "B" and "A" select "A".
            SelectedItem = Items.Select(x => x).OrderBy(x => x.Description).FirstOrDefault();
        }
    }
}
