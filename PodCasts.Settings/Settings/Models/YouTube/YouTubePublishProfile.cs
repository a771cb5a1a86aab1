using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PodCasts.Settings.Models.YouTube
{
    /// <summary>
    /// A YouTube account that videos are published to: UserId keys the account's stored Google
    /// token, RegionCode and DefaultCategoryId are the choices made for it.
    /// </summary>
    public class YouTubePublishProfile : INotifyPropertyChanged
    {
        private string _name;
        private string _regionCode;
        private string _defaultCategoryId;

        public event PropertyChangedEventHandler PropertyChanged;

        public string UserId { get; set; }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public string RegionCode
        {
            get => _regionCode;
            set
            {
                _regionCode = value;
                OnPropertyChanged();
            }
        }

        public string DefaultCategoryId
        {
            get => _defaultCategoryId;
            set
            {
                _defaultCategoryId = value;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
