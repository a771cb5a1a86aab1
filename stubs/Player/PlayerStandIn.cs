// Stand-in for the on-air player. It is loaded by the host like a plugin and answers ASK_NOTIFY
// for PROGRESS with the one item that its configuration lines describe:
//   elem_type <MediaType number>, name <title>, artist <artist>, title_web <text>, artist_web <text>
using System;
using System.Collections.Generic;
using Solrovan.Events;
using Solrovan.Plugins;

namespace Player
{
    public class PlayerStandIn : IBasePlugin, IConfigMember, IConfigPart, IEventEndPoint
    {
        private static readonly string[] ItemKeys = { "ELEM_TYPE", "NAME", "ARTIST", "TITLE_WEB", "ARTIST_WEB" };

        private readonly Dictionary<string, object> Item = new Dictionary<string, object>();
        private IPluginSite PluginSite;
        private IEventServerConnection Connection;

        public void SetSite(IPluginSite site)
        {
            PluginSite = site;
        }

        public bool ProcessConfig(string[] strings)
        {
            string key = strings[0].ToUpperInvariant();
            if (Array.IndexOf(ItemKeys, key) < 0 || strings.Length < 2)
                return false;
            string value = string.Join(" ", strings, 1, strings.Length - 1);
            Item[key] = key == "ELEM_TYPE" ? (object)Convert.ToInt32(value) : value;
            return true;
        }

        public void ConfigFinished()
        {
            Connection = EventManager.Connect(this, "PlayerThread");
        }

        public void Shutdown()
        {
            Connection?.Disconnect();
        }

        public string EventEndPointName => PluginSite.UniqueId;

        public bool OnAcceptEvent(IEvent evt)
        {
            return evt.Type == "ASK_NOTIFY" && Convert.ToString(evt.GetValue("NOTIFY_NAME")) == "PROGRESS";
        }

        /// <summary>
        /// The answer goes straight back to the asker, as NOTIFY_DIRECT asks.
        /// </summary>
        public IEvent OnEvent(IEvent evt)
        {
            IEvent reply = EventManager.CreateDigiEvent();
            reply.Type = "NOTIFY";
            reply.Sender = EventEndPointName;
            reply.Receiver = evt.Sender;
            reply.SetValue("PROGRESS\\ELEMS", Item.Count == 0 ? 0 : 1);
            foreach (KeyValuePair<string, object> value in Item)
                reply.SetValue("PROGRESS\\ELEM_0\\" + value.Key, value.Value);
            return reply;
        }
    }
}
