// Stand-in for the Axia commutator module. It is loaded by the host like a plugin, holds the
// outputs that its config lines give and shows them in a grid where they can be changed:
//   out <id> <name> <src_name> <src_user_name> <src_rtpn> <node_ip> <node_out> <reserve 0|1> <abnormal text>
// (trailing values may be left out). It answers GET_AXIA_COMM_NOTIFY with the full state and sends
// each change as a delta AXIA_COMM_NOTIFY, in the layout that Kra.CommutatorStateType reads.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solrovan.Events;
using Solrovan.Plugins;

namespace AxiaCommutator
{
    public class AxiaCommutatorStandIn : IBasePlugin, IConfigMember, IEventEndPoint, IWindowPlugin
    {
        private static readonly string[] Columns = { "id", "name", "src_name", "src_user_name", "src_rtpn", "node_ip", "node_out", "reserve", "abnormal" };

        private readonly List<string[]> Outs = new List<string[]>();
        private IPluginSite PluginSite;
        private IEventServerConnection Connection;
        private DataGridView Grid;

        public void SetSite(IPluginSite site)
        {
            PluginSite = site;
            Connection = EventManager.Connect(this, "AxiaCommutatorThread");
        }

        public bool ProcessConfig(string[] strings)
        {
            if (strings[0] != "out" || strings.Length < 2 || strings.Length > Columns.Length + 1)
                return false;
            string[] values = new string[Columns.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = i + 1 < strings.Length ? strings[i + 1] : "";
            Outs.Add(values);
            return true;
        }

        public void Shutdown()
        {
            Connection?.Disconnect();
        }

        public string EventEndPointName => PluginSite.UniqueId;

        public bool OnAcceptEvent(IEvent evt)
        {
            return evt.Type == "GET_AXIA_COMM_NOTIFY";
        }

        public IEvent OnEvent(IEvent evt)
        {
            lock (Outs)
                return Notify(evt.Sender, Outs, false);
        }

        /// <summary>
        /// Changes one value of an output (column: a name of the out line's values) and sends the change.
        /// </summary>
        public void SetValue(int output, string column, string value)
        {
            lock (Outs)
            {
                Outs[output][Array.IndexOf(Columns, column)] = value;
                EventManager.FireEvent(Notify("NOTIFY", new[] { Outs[output] }, true));
            }
        }

        private IEvent Notify(string receiver, IList<string[]> outs, bool delta)
        {
            IEvent notify = EventManager.CreateDigiEvent();
            notify.Type = "AXIA_COMM_NOTIFY";
            notify.Sender = EventEndPointName;
            notify.Receiver = receiver;
            notify.SetValue("active", 1);
            notify.SetValue("delta", delta ? 1 : 0);
            notify.SetValue("outs\\count", outs.Count);
            for (int i = 0; i < outs.Count; i++)
                for (int c = 0; c < Columns.Length; c++)
                    notify.SetValue("outs\\out" + i.ToString("00") + "\\" + Columns[c], outs[i][c]);
            return notify;
        }

        public bool CreateChildWnd(object parent_window)
        {
            Grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            foreach (string column in Columns)
                Grid.Columns.Add(column, column);
            Grid.Columns[0].ReadOnly = true;
            lock (Outs)
                foreach (string[] values in Outs)
                    Grid.Rows.Add(values);
            Grid.CellValueChanged += (s, e) => SetValue(e.RowIndex, Columns[e.ColumnIndex], Convert.ToString(Grid[e.ColumnIndex, e.RowIndex].Value));
            ((Control)parent_window).Controls.Add(Grid);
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
            Grid.Dispose();
        }
    }
}
