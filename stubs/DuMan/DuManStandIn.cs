// Stand-in for the DU_MAN device manager, which drives the indicators of the studio's remote
// control panels. Loaded by the host like a plugin under the unique id DU_MAN, it takes SWITCH_IND
// {STR_ID, ON} and shows each indicator it was sent, red when on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Solrovan.Events;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace DuMan
{
    public class DuManStandIn : IBasePlugin, IEventEndPoint, IWindowPlugin
    {
        private readonly Dictionary<string, bool> Indicators = new Dictionary<string, bool>();
        private IPluginSite PluginSite;
        private IEventServerConnection Connection;
        private ListView IndicatorList;

        public void SetSite(IPluginSite site)
        {
            PluginSite = site;
            Connection = EventManager.Connect(this, "DuManThread");
        }

        public void Shutdown()
        {
            Connection?.Disconnect();
        }

        /// <summary>
        /// Whether the indicator is on; null when it was never switched.
        /// </summary>
        public bool? IsOn(string id)
        {
            lock (Indicators)
                return Indicators.TryGetValue(id, out bool on) ? on : (bool?)null;
        }

        public string EventEndPointName => PluginSite.UniqueId;

        public bool OnAcceptEvent(IEvent evt)
        {
            return evt.Type == "SWITCH_IND";
        }

        public IEvent OnEvent(IEvent evt)
        {
            string id = Convert.ToString(evt.GetValue("STR_ID"));
            bool on = Convert.ToInt32(evt.GetValue("ON") ?? 0) != 0;
            lock (Indicators)
                Indicators[id] = on;
            DebugLog.DoDbgLog(DbgProfile.MAIN, EventEndPointName, "Indicator " + id + (on ? " on" : " off") + " from " + evt.Sender, EVT_LOG_TYPE.INFO);
            if (IndicatorList != null && IndicatorList.IsHandleCreated)
                IndicatorList.BeginInvoke((Action)ShowIndicators);
            return null;
        }

        private void ShowIndicators()
        {
            IndicatorList.Items.Clear();
            lock (Indicators)
                foreach (KeyValuePair<string, bool> indicator in Indicators)
                    IndicatorList.Items.Add(new ListViewItem(new[] { indicator.Key, indicator.Value ? "ON" : "off" }) { BackColor = indicator.Value ? Color.Red : Color.LightGreen });
        }

        public bool CreateChildWnd(object parent_window)
        {
            IndicatorList = new ListView { Dock = DockStyle.Fill, View = View.Details };
            IndicatorList.Columns.Add("Indicator", 250);
            IndicatorList.Columns.Add("State", 100);
            IndicatorList.HandleCreated += (s, e) => ShowIndicators();
            ((Control)parent_window).Controls.Add(IndicatorList);
            return true;
        }

        public void SetWindowPosSize(int x, int y, int cx, int cy)
        {
        }

        public bool CanDestroyWindow()
        {
            return true;
        }

        public void DestroyWindow()
        {
            IndicatorList.Dispose();
            IndicatorList = null;
        }
    }
}
