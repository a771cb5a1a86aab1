/*
 * Keeps every path of the plugin's settings folder in one place: the XML settings file, the client
 * secrets and the token store. Load and Save convert the settings with a single shared
 * XmlSerializer. Every path is rebuilt from Folder on each call, so setting Folder moves all of
 * them at once.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using PodCasts.Settings.Models;

namespace PodCasts.Settings
{
    /// <summary>
    /// The plugin's settings folder: the settings file, Google's client secrets and the stored
    /// sign-in tokens.
    /// </summary>
    public static class ConfigRepository
    {
        private const string DefaultYouTubeApiUri = "https://www.googleapis.com/youtube/v3/";
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PodCastsSettings));

        public static string Folder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PodCasts");

        private static string SettingsPath => Path.Combine(Folder, "Settings.xml");

        public static string GetSecretsPath()
        {
            return Path.Combine(Folder, "client_secrets.json");
        }

        public static string GetFileStoreDirectory()
        {
            return Path.Combine(Folder, "Tokens");
        }

        public static string GetYouTubeApiUri()
        {
            // Reads the settings file on every call. A missing file or an unset value gives the
            // built-in address.
            return Load().YouTubeApiUri ?? DefaultYouTubeApiUri;
        }

        public static PodCastsSettings Load()
        {
            // With no settings file yet, callers get a new default PodCastsSettings instead of an
            // exception.
            if (!File.Exists(SettingsPath))
            {
                return new PodCastsSettings();
            }

            using (FileStream stream = File.OpenRead(SettingsPath))
            {
                return (PodCastsSettings)Serializer.Deserialize(stream);
            }
        }

        public static void Save(PodCastsSettings settings)
        {
            // Creates the folder first, since File.Create fails when the folder is missing.
            // File.Create replaces any existing file.
            Directory.CreateDirectory(Folder);
            using (FileStream stream = File.Create(SettingsPath))
            {
                Serializer.Serialize(stream, settings);
            }
        }
    }
}
