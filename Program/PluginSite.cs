using System;
using System.IO;
using System.Xml.Linq;
using Solrovan.Events;
using Solrovan.Plugins;

namespace Program
{
    /// <summary>
    /// The host side of one plugin: its id and its settings, kept per scope in an XML file.
    /// </summary>
    public class PluginSite : IPluginSite, IPluginSitePersist
    {
        private readonly string SettingsFolder;
        private ValueNode UserSettings;

        public PluginSite(string uniqueId, string settingsFolder)
        {
            UniqueId = uniqueId;
            SettingsFolder = settingsFolder;
        }

        public string UniqueId { get; }

        private string SettingsFile => Path.Combine(SettingsFolder, UniqueId + ".xml");

        public IValueContainer GetSettingsNode(SettingsScope scope)
        {
            if (UserSettings == null)
                UserSettings = File.Exists(SettingsFile) ? ValueNode.FromXml(XElement.Load(SettingsFile)) : new ValueNode(UniqueId, null);
            return UserSettings;
        }

        /// <summary>
        /// Writes the settings, if the plugin asked for them.
        /// </summary>
        public void SaveSettings()
        {
            if (UserSettings == null)
                return;
            Directory.CreateDirectory(SettingsFolder);
            UserSettings.ToXml().Save(SettingsFile);
        }
    }
}
