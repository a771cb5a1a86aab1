// Stand-in for the DU_MAN device manager, the manager of the studio's remote control panels. Loaded
// by the host like a plugin under the unique id DU_MAN, it takes SWITCH_IND {STR_ID, ON} and shows
// each indicator it was sent, red when on. Its config lines name the panels' keys:
//   key <label> <source id> <COM name> <command text>
// and its page shows a button for each; a press sends DU_CMD_OUT to NOTIFY from that source
// (SOURCE), with the command's bytes (DU_CMD) and the COM name (DU_COM_NAME).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Solrovan.Events;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace DuMan
{
    public class DuManStandIn : IBasePlugin, IConfigMember, IEventEndPoint, IWindowPlugin
    {
        private readonly Dictionary<string, bool> Indicators = new Dictionary<string, bool>();
        private readonly List<string[]> Keys = new List<string[]>();
        private IPluginSite PluginSite;
        private IEventServerConnection Connection;
        private ListView IndicatorList;
        private FlowLayoutPanel KeyPanel;

        public void SetSite(IPluginSite site)
        {
            PluginSite = site;
            Connection = EventManager.Connect(this, "DuManThread");
        }

        public bool ProcessConfig(string[] strings)
        {
            if (strings[0] != "key" || strings.Length != 5)
                return false;
            Keys.Add(strings);
            return true;
        }

        public void Shutdown()
        {
            Connection?.Disconnect();
        }

        private void Press(string[] key)
        {
            IEvent command = EventManager.CreateDigiEvent();
            command.Type = "DU_CMD_OUT";
            command.Sender = EventEndPointName;
            command.Receiver = "NOTIFY";
            command.SetValue(EventManager.SourceValue, key[2]);
            command.SetValue("DU_COM_NAME", key[3]);
            command.SetValue("DU_CMD", Encoding.Default.GetBytes(key[4]));
            DebugLog.DoDbgLog(DbgProfile.MAIN, EventEndPointName, "Key " + key[1] + ": " + key[4] + " to " + key[3] + " from " + key[2], EVT_LOG_TYPE.INFO);
            EventManager.FireEvent(command);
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
            IndicatorList = new ListView { Name = "Indicators", Dock = DockStyle.Fill, View = View.Details };
            IndicatorList.Columns.Add("Indicator", 250);
            IndicatorList.Columns.Add("State", 100);
            IndicatorList.HandleCreated += (s, e) => ShowIndicators();
            KeyPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            foreach (string[] key in Keys)
            {
                Button button = new Button { Text = key[1], AutoSize = true };
                button.Click += (s, e) => Press(key);
                KeyPanel.Controls.Add(button);
            }
            ((Control)parent_window).Controls.Add(IndicatorList);
            ((Control)parent_window).Controls.Add(KeyPanel);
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
            KeyPanel.Dispose();
        }
    }
}
