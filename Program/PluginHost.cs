using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace Program
{
    /// <summary>
    /// Creates the plugins that a config file names and takes them through their lifecycle.
    /// The file holds a "plugin &lt;unique id&gt; &lt;type&gt;,&lt;assembly&gt;" line for each plugin, followed by
    /// its configuration lines: a key and its values, split at blanks; double quotes keep blanks
    /// in a value. Empty lines and lines starting with # are skipped.
    /// </summary>
    public class PluginHost
    {
        public class LoadedPlugin
        {
            public PluginSite Site;
            public IBasePlugin Plugin;
        }

        private readonly string SettingsFolder;

        public PluginHost(string settingsFolder)
        {
            SettingsFolder = settingsFolder;
        }

        public List<LoadedPlugin> Plugins { get; } = new List<LoadedPlugin>();

        public static string DefaultSettingsFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Program");

        public static string[] SplitLine(string line)
        {
            List<string> parts = new List<string>();
            foreach (Match match in Regex.Matches(line, "\"([^\"]*)\"|(\\S+)"))
                parts.Add(match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value);
            return parts.ToArray();
        }

        /// <summary>
        /// Creates each plugin, gives it its site and its configuration lines, then calls
        /// ConfigFinished on all of them in order.
        /// </summary>
        public void Load(string configFile)
        {
            LoadedPlugin current = null;
            foreach (string line in File.ReadAllLines(configFile))
            {
                string[] strings = SplitLine(line);
                if (strings.Length == 0 || strings[0].StartsWith("#"))
                    continue;
                if (strings[0] == "plugin" && strings.Length == 3)
                {
                    current = new LoadedPlugin { Site = new PluginSite(strings[1], SettingsFolder) };
                    current.Plugin = (IBasePlugin)Activator.CreateInstance(Type.GetType(strings[2], true));
                    current.Plugin.SetSite(current.Site);
                    Plugins.Add(current);
                }
                else if (current?.Plugin is IConfigMember member)
                {
                    if (!member.ProcessConfig(strings))
                        DebugLog.DoDbgLog(DbgProfile.MAIN, current.Site.UniqueId, "Config line refused: " + line, EVT_LOG_TYPE.WARNING);
                }
                else
                    DebugLog.DoDbgLog(DbgProfile.MAIN, "Host", "Config line without a plugin: " + line, EVT_LOG_TYPE.WARNING);
            }
            foreach (LoadedPlugin loaded in Plugins)
                (loaded.Plugin as IConfigPart)?.ConfigFinished();
        }

        /// <summary>
        /// Shuts every plugin down, last loaded first, and keeps their settings.
        /// </summary>
        public void Shutdown()
        {
            for (int i = Plugins.Count - 1; i >= 0; i--)
            {
                Plugins[i].Plugin.Shutdown();
                Plugins[i].Site.SaveSettings();
            }
            Plugins.Clear();
        }
    }
}
