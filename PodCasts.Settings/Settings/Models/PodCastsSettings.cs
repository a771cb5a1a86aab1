using System.Collections.ObjectModel;
using PodCasts.Settings.Models.Templates;
using PodCasts.Settings.Models.YouTube;

namespace PodCasts.Settings.Models
{
    /// <summary>
    /// What ConfigRepository saves: the publishing profiles, the encoding templates and the
    /// address of the YouTube Data API.
    /// </summary>
    public class PodCastsSettings
    {
        public string YouTubeApiUri { get; set; }

        public ObservableCollection<YouTubePublishProfile> YouTubeProfiles { get; set; } = new ObservableCollection<YouTubePublishProfile>();

        public ObservableCollection<VideoEncodingTemplate> Templates { get; set; } = new ObservableCollection<VideoEncodingTemplate>();
    }
}
