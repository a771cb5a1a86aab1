/*
 * Base plugin that ties a plugin to its host site and an event connection, and collects a fixed
 * set of config properties. SetSite stores the site and connects to the event manager, and
 * Shutdown disconnects and clears both. ProcessConfig accepts only keys a subclass has already
 * added with a null value, each one once.
 */
using System;
using System.Collections.Generic;
using Solrovan.Plugins;
using Solrovan.Sys;
using Solrovan.Events;


namespace PluginHelpers
{
    public class TypicalPlugin : IBasePlugin, IConfigMember, IConfigPart, IEventEndPoint
    {
        protected IPluginSite PluginSite;
        protected IEventServerConnection EvtMngr;
        /// <summary>
        /// Read inside SetSite, so a subclass must change it before SetSite runs.
        /// </summary>
        protected String EventNotifyThreadName = "PluginThread";
        protected Dictionary<String, String> ConfigParams = new Dictionary<String, String>();

        public virtual void SetSite(IPluginSite site)
        {
            PluginSite = site;

            EvtMngr = EventManager.Connect(this, EventNotifyThreadName);
        }

        public virtual void Shutdown()
        {
            if (EvtMngr != null) {
                EvtMngr.Disconnect();
            }

            EvtMngr = null;
            PluginSite = null;
        }


        public virtual bool ProcessConfig(String[] strings)
        {
            // strings[0] is the property name and strings[1] its value. With "Port" added as null,
            // ("Port","80") stores "80", and a second "Port" call returns false.
            if (!ConfigParams.ContainsKey(strings[0]))
            {
                DebugLog.DoDbgLog("MAIN", "Plugins", "No such property:" + strings[0], EVT_LOG_TYPE.ERR);
                return false;
            }

            if (ConfigParams[strings[0]] != null)
            {
                DebugLog.DoDbgLog("MAIN", "Plugins", "Property set more than once:" + strings[0], EVT_LOG_TYPE.WARN);
                return false;
            }

            ConfigParams[strings[0]] = strings[1];

            return true;
        }

        public virtual void ConfigFinished()
        {
        }

        public string EventEndPointName => PluginSite.UniqueId;

        public virtual bool OnAcceptEvent(IEvent evt)
        {
            return true;
        }

        public virtual IEvent OnEvent(IEvent evt)
        {
            return null;
        }
    }
}
