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
        /// ConfigFinished on all of them in order. A plugin that can't be created or that throws on
        /// the way is logged and left out, and its lines are lines without a plugin.
        /// </summary>
        public void Load(string configFile)
        {
            LoadedPlugin current = null;
            foreach (string line in File.ReadAllLines(configFile))
            {
                string[] strings = SplitLine(line);
                if (strings.Length == 0 || strings[0].StartsWith("#"))
                    continue;
                if (strings[0] == "plugin")
                {
                    current = null;
                    try
                    {
                        if (strings.Length != 3 || !strings[2].Contains(","))
                            throw new FormatException("not plugin <unique id> <type>,<assembly>");
                        LoadedPlugin loaded = new LoadedPlugin { Site = new PluginSite(strings[1], SettingsFolder) };
                        loaded.Plugin = (IBasePlugin)Activator.CreateInstance(Type.GetType(strings[2], true));
                        loaded.Plugin.SetSite(loaded.Site);
                        Plugins.Add(current = loaded);
                    }
                    catch (Exception ex)
                    {
                        LeftOut(string.Join(" ", strings, 1, strings.Length - 1), ex);
                    }
                }
                else if (current?.Plugin is IConfigMember member)
                {
                    try
                    {
                        if (!member.ProcessConfig(strings))
                            DebugLog.DoDbgLog(DbgProfile.MAIN, current.Site.UniqueId, "Config line refused: " + line, EVT_LOG_TYPE.WARNING);
                    }
                    catch (Exception ex)
                    {
                        LeftOut(current, ex);
                        current = null;
                    }
                }
                else
                    DebugLog.DoDbgLog(DbgProfile.MAIN, "Host", "Config line without a plugin: " + line, EVT_LOG_TYPE.WARNING);
            }
            foreach (LoadedPlugin loaded in Plugins.ToArray())
                try
                {
                    (loaded.Plugin as IConfigPart)?.ConfigFinished();
                }
                catch (Exception ex)
                {
                    LeftOut(loaded, ex);
                }
        }

        private void LeftOut(LoadedPlugin loaded, Exception ex)
        {
            Plugins.Remove(loaded);
            LeftOut(loaded.Site.UniqueId + " " + loaded.Plugin.GetType().FullName, ex);
        }

        private static void LeftOut(string plugin, Exception ex)
        {
            DebugLog.DoDbgLog(DbgProfile.MAIN, "Host", "Plugin " + plugin + " left out: " + ex.GetBaseException().Message, EVT_LOG_TYPE.ERROR);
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
