using System;
using System.IO;
using System.Xml.Linq;
using Solrovan.Events;
using Solrovan.Plugins;

namespace Program
{
    /// <summary>
    /// The host side of one plugin: its id and its settings, kept per scope in an XML file that
    /// each change of the settings writes at once.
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
            return new SavedNode(UserSettings, this);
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

        /// <summary>
        /// A node of the settings that writes them after each change made through it.
        /// </summary>
        private class SavedNode : IValueContainer
        {
            private readonly IValueContainer Node;
            private readonly PluginSite Site;

            public SavedNode(IValueContainer node, PluginSite site)
            {
                Node = node;
                Site = site;
            }

            public object GetValue(string path) => Node.GetValue(path);

            public IValueContainer FindNode(string path) => Saved(Node.FindNode(path));

            public void SetValue(string path, object value)
            {
                Node.SetValue(path, value);
                Site.SaveSettings();
            }

            public IValueContainer CreateNode(string name, string value)
            {
                IValueContainer node = Saved(Node.CreateNode(name, value));
                Site.SaveSettings();
                return node;
            }

            private IValueContainer Saved(IValueContainer node) => node == null ? null : new SavedNode(node, Site);
        }
    }
}
