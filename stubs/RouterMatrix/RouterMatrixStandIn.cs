// Stand-in for the router matrix, a device that the RouterManualControl plugins command over
// events. It is loaded by the host like a plugin, and keeps what its configuration lines give
// and its requests change:
//   input <id> <name>                      an input pin
//   output <id> <name> [unroutable]        an output pin; an unroutable one is not routed by hand
//   route <input id> <output id>           a crosspoint: the output carries the input
//   preset <id> <name> <input>:<output>... a stored set of crosspoints
//   macro <id> <name> <preset id>...       a stored list of presets
//   reply_delay <ms>                       how long it takes to answer, 0 by default
//   level <input id> <P0> <P1> <R0> <R1>   the input's peak and RMS levels of its two channels in
//                                          dB; an input without one is silent (-100)
// Requests go to its unique id, each with a REQ_ID that the answer carries back with the LIST:
//   MATRIX_LOAD  LIST=PINS|ROUTES|MACROS|PRESETS  -> MATRIX_REPLY with the list
//   MATRIX_SAVE  LIST=MACROS|PRESETS, ITEMS, ITEM_<i>\ID|NAME|STATE|DATA (DATA as in the config
//                lines); Creating adds, Updating replaces, Removing deletes, all or none
//                -> MATRIX_REPLY with the items as saved, or MATRIX_ERROR with its TEXT
//   MATRIX_ROUTE IN, OUT, ACTION=NoMixDealerDriven|Remove -> MATRIX_REPLY LIST=ROUTES, or MATRIX_ERROR
// Ten times a second it sends MATRIX_LEVELS (INS, IN_<i>\ID|P0|P1|R0|R1 in dB) to its
// subscribers, with the levels of the inputs' level lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Solrovan.Events;
using Solrovan.Plugins;

namespace RouterMatrix
{
    public class RouterMatrixStandIn : IBasePlugin, IConfigMember, IConfigPart, IEventEndPoint
    {
        private class Pin
        {
            public string Id, Name;
            public bool Unroutable;
        }

        private class Item
        {
            public string Name, Data;
        }

        private readonly List<Pin> Inputs = new List<Pin>();
        private readonly List<Pin> Outputs = new List<Pin>();
        // Output id -> input id.
        private readonly Dictionary<string, string> Routes = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, Item>> Lists = new Dictionary<string, Dictionary<string, Item>>
        {
            { "MACROS", new Dictionary<string, Item>() },
            { "PRESETS", new Dictionary<string, Item>() }
        };
        // Input id -> P0, P1, R0, R1.
        private readonly Dictionary<string, double[]> Levels = new Dictionary<string, double[]>();
        private int ReplyDelay;
        private IPluginSite PluginSite;
        private IEventServerConnection Connection;
        private Timer LevelTimer;

        public void SetSite(IPluginSite site)
        {
            PluginSite = site;
        }

        public bool ProcessConfig(string[] strings)
        {
            switch (strings[0].ToLowerInvariant())
            {
                case "input":
                case "output":
                    if (strings.Length < 3)
                        return false;
                    (strings[0] == "input" ? Inputs : Outputs).Add(new Pin { Id = strings[1], Name = strings[2],
                        Unroutable = strings.Length > 3 && strings[3] == "unroutable" });
                    return true;
                case "route":
                    if (strings.Length != 3)
                        return false;
                    Routes[strings[2]] = strings[1];
                    return true;
                case "preset":
                case "macro":
                    if (strings.Length < 3)
                        return false;
                    Lists[strings[0] == "macro" ? "MACROS" : "PRESETS"][strings[1]] =
                        new Item { Name = strings[2], Data = string.Join(" ", strings, 3, strings.Length - 3) };
                    return true;
                case "level":
                    double[] level = new double[4];
                    for (int i = 0; i < level.Length; i++)
                        if (strings.Length != 6 || !double.TryParse(strings[i + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out level[i]))
                            return false;
                    Levels[strings[1]] = level;
                    return true;
                case "reply_delay":
                    return strings.Length == 2 && int.TryParse(strings[1], out ReplyDelay);
            }
            return false;
        }

        public void ConfigFinished()
        {
            Connection = EventManager.Connect(this, "RouterMatrixThread");
            LevelTimer = new Timer(SendLevels, null, 100, 100);
        }

        public void Shutdown()
        {
            LevelTimer?.Dispose();
            Connection?.Disconnect();
        }

        public string EventEndPointName => PluginSite.UniqueId;

        public bool OnAcceptEvent(IEvent evt)
        {
            return evt.Receiver == EventEndPointName && evt.Type.StartsWith("MATRIX_");
        }

        public IEvent OnEvent(IEvent evt)
        {
            Thread.Sleep(ReplyDelay);
            string list = Convert.ToString(evt.GetValue("LIST"));
            string error = null;
            if (evt.Type == "MATRIX_SAVE")
                error = Save(list, evt);
            else if (evt.Type == "MATRIX_ROUTE")
            {
                list = "ROUTES";
                error = Route(Convert.ToString(evt.GetValue("IN")), Convert.ToString(evt.GetValue("OUT")),
                    Convert.ToString(evt.GetValue("ACTION")));
            }
            else if (list != "PINS" && list != "ROUTES" && !Lists.ContainsKey(list))
                error = "No list " + list;

            IEvent reply = EventManager.CreateDigiEvent();
            reply.Type = error == null ? "MATRIX_REPLY" : "MATRIX_ERROR";
            reply.Sender = EventEndPointName;
            reply.Receiver = evt.Sender;
            reply.SetValue("REQ_ID", evt.GetValue("REQ_ID"));
            reply.SetValue("LIST", list);
            if (error != null)
                reply.SetValue("TEXT", error);
            else if (evt.Type == "MATRIX_SAVE")
                foreach (string name in new[] { "ITEMS", "ID", "NAME", "STATE", "DATA" })
                    CopyItems(evt, reply, name);
            else
                WriteList(list, reply);
            return reply;
        }

        private static void CopyItems(IEvent from, IEvent to, string name)
        {
            if (name == "ITEMS")
                to.SetValue(name, from.GetValue(name));
            else
                for (int i = 0; i < Convert.ToInt32(from.GetValue("ITEMS")); i++)
                    to.SetValue("ITEM_" + i + "\\" + name, from.GetValue("ITEM_" + i + "\\" + name));
        }

        private void WriteList(string list, IEvent reply)
        {
            if (list == "PINS")
            {
                WritePins("IN", Inputs, reply);
                WritePins("OUT", Outputs, reply);
            }
            else if (list == "ROUTES")
            {
                int i = 0;
                reply.SetValue("ROUTES", Routes.Count);
                foreach (KeyValuePair<string, string> route in Routes)
                {
                    reply.SetValue("ROUTE_" + i + "\\IN", route.Value);
                    reply.SetValue("ROUTE_" + i++ + "\\OUT", route.Key);
                }
            }
            else
            {
                int i = 0;
                reply.SetValue("ITEMS", Lists[list].Count);
                foreach (KeyValuePair<string, Item> item in Lists[list])
                {
                    reply.SetValue("ITEM_" + i + "\\ID", item.Key);
                    reply.SetValue("ITEM_" + i + "\\NAME", item.Value.Name);
                    reply.SetValue("ITEM_" + i++ + "\\DATA", item.Value.Data);
                }
            }
        }

        private static void WritePins(string prefix, List<Pin> pins, IEvent reply)
        {
            reply.SetValue(prefix + "S", pins.Count);
            for (int i = 0; i < pins.Count; i++)
            {
                reply.SetValue(prefix + "_" + i + "\\ID", pins[i].Id);
                reply.SetValue(prefix + "_" + i + "\\NAME", pins[i].Name);
                reply.SetValue(prefix + "_" + i + "\\UNROUTABLE", pins[i].Unroutable);
            }
        }

        /// <summary>
        /// Every item is checked before any is changed, so that a request is done whole or not at all.
        /// </summary>
        private string Save(string list, IEvent evt)
        {
            Dictionary<string, Item> items;
            if (!Lists.TryGetValue(list, out items))
                return "No list " + list;
            int count = Convert.ToInt32(evt.GetValue("ITEMS"));
            for (int i = 0; i < count; i++)
            {
                string id = Convert.ToString(evt.GetValue("ITEM_" + i + "\\ID"));
                bool creating = Convert.ToString(evt.GetValue("ITEM_" + i + "\\STATE")) == "Creating";
                if (items.ContainsKey(id) == creating)
                    return creating ? "Item " + id + " exists" : "No item " + id;
            }
            for (int i = 0; i < count; i++)
            {
                string id = Convert.ToString(evt.GetValue("ITEM_" + i + "\\ID"));
                if (Convert.ToString(evt.GetValue("ITEM_" + i + "\\STATE")) == "Removing")
                    items.Remove(id);
                else
                    items[id] = new Item { Name = Convert.ToString(evt.GetValue("ITEM_" + i + "\\NAME")),
                        Data = Convert.ToString(evt.GetValue("ITEM_" + i + "\\DATA")) };
            }
            return null;
        }

        private string Route(string input, string output, string action)
        {
            Pin pin = Outputs.Find(p => p.Id == output);
            if (pin == null || pin.Unroutable)
                return "Output " + output + " cannot be routed";
            if (action == "Remove")
                Routes.Remove(output);
            else if (Inputs.Exists(p => p.Id == input))
                Routes[output] = input;
            else
                return "No input " + input;
            return null;
        }

        private void SendLevels(object state)
        {
            IEvent levels = EventManager.CreateDigiEvent();
            levels.Type = "MATRIX_LEVELS";
            levels.Sender = EventEndPointName;
            levels.Receiver = "";
            levels.SetValue("INS", Inputs.Count);
            for (int i = 0; i < Inputs.Count; i++)
            {
                double[] level;
                if (!Levels.TryGetValue(Inputs[i].Id, out level))
                    level = new double[] { -100, -100, -100, -100 };
                levels.SetValue("IN_" + i + "\\ID", Inputs[i].Id);
                levels.SetValue("IN_" + i + "\\P0", level[0]);
                levels.SetValue("IN_" + i + "\\P1", level[1]);
                levels.SetValue("IN_" + i + "\\R0", level[2]);
                levels.SetValue("IN_" + i + "\\R1", level[3]);
            }
            EventManager.FireEvent(levels);
        }
    }
}
