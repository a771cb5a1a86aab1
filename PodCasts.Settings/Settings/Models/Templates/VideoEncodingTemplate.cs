/*
 * One encoding choice for a podcast video: a description, a resolution and an audio bit rate. Each
 * property raises PropertyChanged on every assignment, so bound views update. The description is
 * plain text that does not follow the other two properties when they change.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PodCasts.Infrastructure.Domain;

namespace PodCasts.Settings.Models.Templates
{
    /// <summary>
    /// How a podcast's video is encoded: its resolution and its audio bit rate.
    /// </summary>
    public class VideoEncodingTemplate : INotifyPropertyChanged
    {
        private string _description;
        private VideoResolution _resolution;
        private AudioBitRate _audioBitRate;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A new template each time, so that every Add gets its own object.
        /// </summary>
        public static VideoEncodingTemplate Default => new VideoEncodingTemplate
        {
            Description = $"{VideoResolution.Hd720}, {AudioBitRate.Kbps128}",
            Resolution = VideoResolution.Hd720,
            AudioBitRate = AudioBitRate.Kbps128
        };

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                // Raised even when the new value equals the old one.
                OnPropertyChanged();
            }
        }

        public VideoResolution Resolution
        {
            get => _resolution;
            set
            {
                _resolution = value;
                OnPropertyChanged();
            }
        }

        public AudioBitRate AudioBitRate
        {
            get => _audioBitRate;
            set
            {
                _audioBitRate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters pass no argument.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
