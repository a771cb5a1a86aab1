/*
 * Holds the plugin's configuration, filled one key/value pair at a time by LoadParams from host
 * configuration lines. Keys, device type names and element names are matched without regard to
 * case. Unknown keys and names are ignored, and a bad number is logged and leaves its field
 * unchanged.
 */
using System;
using System.Collections.Generic;
using Solrovan.Sys;

namespace Solrovan
{
    public enum ProStreamDeviceType
    {
        Omnia,
        Sound4
    }

    public class ProStreamParams
    {
        public string IpAddress;
        public int Port;
        public string PlayerId;

        public bool EnableCmd;
        public string MainCmdSourceId;
        public string ReserveCmdSourceId;
        public string CmdDestinationId;

        public ProStreamDeviceType StreamDeviceType { get; set; }
        
        /// <summary>
        /// Omnia is fed by the outgoing TCP client, while Sound4 gets its metadata from the
        /// built-in HTTP server.
        /// </summary>
        public bool IsClient => StreamDeviceType == ProStreamDeviceType.Omnia;

        /// <summary>
        /// Element types whose metadata is forwarded; if this is left empty, no player metadata
        /// passes the filter in the plugin manager.
        /// </summary>
        public List<MediaType> MediaTypes = new List<MediaType>();

        public ProStreamParams()
        {
            StreamDeviceType = ProStreamDeviceType.Omnia;
        }

        /// <summary>
        /// strings[0] is the key and strings[1] its value, so every recognized key needs an array
        /// of at least two entries.
        /// </summary>
        public void LoadParams(string[] strings)
        {
            switch (strings[0].ToLower())
            {
                case "ip":
                    IpAddress = strings[1];
                    break;
                case "port":
                    try { Port = Convert.ToInt32(strings[1]); }
                    catch (Exception e1) { DebugLog.DoDbgLog("ProStreamPlugin", "ProcessConfig", e1.Message, EVT_LOG_TYPE.EVT_ERROR); }
                    break;
                case "player":
                    PlayerId = strings[1];
                    break;
                case "enablecmd":
                    // The value is read as an integer and any non-zero number enables commands;
                    // text such as "true" fails the integer parse and is logged.
                    try { EnableCmd = Convert.ToBoolean(Convert.ToInt32(strings[1])); }
                    catch (Exception e1) { DebugLog.DoDbgLog("ProStreamPlugin", "ProcessConfig", e1.Message, EVT_LOG_TYPE.EVT_ERROR); }
                    break;
                case "maincmdsource":
                    MainCmdSourceId = strings[1];
                    break;
                case "reservecmdsource":
                    ReserveCmdSourceId = strings[1];
                    break;
                case "cmddestination":
                    CmdDestinationId = strings[1];
                    break;
                case "metadata_elems":
                    // Names are not trimmed, so "MUSIC, NEWS" adds Music but skips " NEWS".
                    // Entries are appended, so repeated lines or repeated names accumulate
                    // duplicates. Example: "music,News,foo" adds Music and News.
                    string[] elements = strings[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < elements.Length; i++)
                    {
                        switch (elements[i].ToUpper())
                        {
                            case "UNDEFINED":
                                MediaTypes.Add(MediaType.Undefined);
                                break;
                            case "COMMERCIALS":
                                MediaTypes.Add(MediaType.Commercials);
                                break;
                            case "JINGLES":
                                MediaTypes.Add(MediaType.Jingles);
                                break;
                            case "MUSIC":
                                MediaTypes.Add(MediaType.Music);
                                break;
                            case "PROGRAM":
                                MediaTypes.Add(MediaType.Program);
                                break;
                            case "NEWS":
                                MediaTypes.Add(MediaType.News);
                                break;
                        }
                    }
                    break;
                case "type":
                    // An unrecognized type leaves the current value, which defaults to Omnia.
                    switch (strings[1].ToLower())
                    {
                        case "omnia":
                            StreamDeviceType = ProStreamDeviceType.Omnia;
                            break;
                        case "sound4":
                            StreamDeviceType = ProStreamDeviceType.Sound4;
                            break;
                    }
                    break;
            }
        }
    }
}
