/*
 * Connects the plugin to one router matrix over the Solrovan event server and keeps a copy of its
 * state in memory. ProcessConfig must have taken the configuration lines before ConfigFinished
 * runs. ConfigFinished then connects, subscribes to level reports, publishes this instance through
 * the static MatrixManager and sends the load requests. OnEvent accepts only events whose Sender
 * is the configured matrix and dispatches them by type and LIST. Pin and route replies replace the
 * lists and refresh the PFL flags, macro and preset replies go to their item managers, and level
 * reports update the indicators.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MatrixTypes;
using Solrovan.Events;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace RouterManualControl
{
    /// <summary>
    /// The plugin that holds the connection to the router matrix, and is the matrix control of the
    /// other RouterManualControl plugins and dialogs (MatrixManager.ActiveMatrixControl).
    /// Configuration lines: "matrix &lt;unique id of the matrix&gt;", "pfl_output &lt;output pin id&gt;".
    /// Requests and replies are events of the matrix's protocol (see the matrix stand-in); on
    /// ConfigFinished it loads the pins, routes, macros and presets, and then takes the level
    /// reports that the matrix sends to its subscribers.
    /// </summary>
    public class RouterMatrixManager : IBasePlugin, IConfigMember, IConfigPart, IEventEndPoint, IMatrixControl
    {
        /// <summary>
        /// One active matrix per process: ConfigFinished sets it, and Shutdown clears it only while
        /// it is still this instance.
        /// </summary>
        public static class MatrixManager
        {
            public static IMatrixControl ActiveMatrixControl { get; internal set; }
        }

        public static class SettingsManager
        {
            /// <summary>
            /// Created once and shared; ProcessConfig, UpdatePfl and the common-settings form all
            /// use its CurrentPfl.DstPin.
            /// </summary>
            public static CommonSettings Settings { get; } = new CommonSettings();
        }

        // A request with no reply after this long raises OnReplyTimeout.
        private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(5);

        private IPluginSite pluginSite;
        private IEventServerConnection connection;
        /// <summary>
        /// Calls CheckTimeouts of both item managers on a thread-pool thread every 500 ms, starting
        /// 500 ms after ConfigFinished.
        /// </summary>
        private Timer timeoutTimer;
        /// <summary>
        /// The value of the matrix configuration line: the Sender that OnAcceptEvent requires and
        /// the Receiver of every request. It stays null when no such line was given.
        /// </summary>
        private string matrixName;
        private readonly CustomItemManager macrosManager;
        private readonly CustomItemManager presetManager;

        public RouterMatrixManager()
        {
            // These list names are the LIST values by which OnEvent routes replies to each
            // manager.
            macrosManager = new CustomItemManager(this, "MACROS");
            presetManager = new CustomItemManager(this, "PRESETS");
        }

        public ICustomItemManager MacrosManager
        {
            get { return macrosManager; }
        }

        public ICustomItemManager PresetManager
        {
            get { return presetManager; }
        }

        /// <summary>
        /// Each reply replaces these lists whole rather than changing them in place, so a reader
        /// holding an old list keeps its old contents.
        /// </summary>
        public List<MatrixPin> InputPins { get; private set; } = new List<MatrixPin>();
        public List<MatrixPin> OutputPins { get; private set; } = new List<MatrixPin>();
        public List<Commutation> Commutations { get; private set; } = new List<Commutation>();
        public List<IIndicatorData> Indicators { get; private set; } = new List<IIndicatorData>();

        public event Action OnMatrixStateChanged;

        #region Plugin

        public void SetSite(IPluginSite site)
        {
            pluginSite = site;
        }

        public bool ProcessConfig(string[] strings)
        {
            // Each line must have exactly two words; for example, matrix Router1 sets matrixName
            // to Router1. The keyword is matched in any case, and the value is kept as given.
            if (strings.Length != 2)
                return false;
            switch (strings[0].ToLowerInvariant())
            {
                case "matrix":
                    matrixName = strings[1];
                    return true;
                case "pfl_output":
                    // This pin carries only the id, with the id as its name, so later code matches
                    // it to the real output by Id.
                    SettingsManager.Settings.CurrentPfl.DstPin = new MatrixPin { Id = strings[1], UserName = strings[1] };
                    return true;
            }
            return false;
        }

        public void ConfigFinished()
        {
            connection = EventManager.Connect(this, "RouterMatrixManagerThread");
            connection.Subscribe("MATRIX_LEVELS", null, matrixName);
            timeoutTimer = new Timer(state =>
            {
                macrosManager.CheckTimeouts(RequestTimeout);
                presetManager.CheckTimeouts(RequestTimeout);
            }, null, 500, 500);
            // Published before the load requests go out, so readers may see empty pin and route
            // lists until the replies raise OnMatrixStateChanged.
            MatrixManager.ActiveMatrixControl = this;
            // Pins are asked for first because route replies look up their ends in the pin lists;
            // a route read before its pin is known gets a bare pin named by its id.
            EventManager.FireEvent(NewRequest("MATRIX_LOAD", "PINS"));
            EventManager.FireEvent(NewRequest("MATRIX_LOAD", "ROUTES"));
            presetManager.LoadItems();
            macrosManager.LoadItems();
        }

        public void Shutdown()
        {
            if (MatrixManager.ActiveMatrixControl == this)
                MatrixManager.ActiveMatrixControl = null;
            timeoutTimer?.Dispose();
            connection?.Disconnect();
        }

        #endregion

        #region Events

        public string EventEndPointName
        {
            // Needs SetSite to have run, since every request and log line uses this name.
            get { return pluginSite.UniqueId; }
        }

        public bool OnAcceptEvent(IEvent evt)
        {
            return evt.Sender == matrixName;
        }

        public IEvent OnEvent(IEvent evt)
        {
            // Convert.ToString of a missing value gives an empty string, so an event without LIST
            // falls through to the type checks.
            string list = Convert.ToString(evt.GetValue("LIST"));
            // Order matters: level reports come first, then the LIST names, so an error event
            // carrying LIST MACROS goes to the macro manager rather than to the log.
            if (evt.Type == "MATRIX_LEVELS")
                UpdateLevels(evt);
            else if (list == "MACROS")
                macrosManager.OnReply(evt);
            else if (list == "PRESETS")
                presetManager.OnReply(evt);
            else if (evt.Type == "MATRIX_ERROR")
                DebugLog.DoDbgLog(DbgProfile.MAIN, EventEndPointName, "The matrix refused: " + evt.GetValue("TEXT"), EVT_LOG_TYPE.WARNING);
            else if (list == "PINS")
            {
                InputPins = ReadPins(evt, "IN");
                OutputPins = ReadPins(evt, "OUT");
                // One indicator per input, rebuilt on each pin reply; UpdatePfl then sets their
                // PFL flags.
                Indicators = InputPins.ConvertAll(pin => (IIndicatorData)new IndicatorData(pin));
                UpdatePfl();
            }
            else if (list == "ROUTES")
            {
                List<Commutation> commutations = new List<Commutation>();
                // ROUTES gives the count, and each route has its own keys. With ROUTES = 2 it
                // reads ROUTE_0\IN, ROUTE_0\OUT, ROUTE_1\IN and ROUTE_1\OUT. A missing count
                // converts to 0 and gives no routes.
                for (int i = 0; i < Convert.ToInt32(evt.GetValue("ROUTES")); i++)
                    commutations.Add(new Commutation { Action = MixAction.NoMixDealerDriven,
                        InputPin = FindPin(InputPins, Convert.ToString(evt.GetValue("ROUTE_" + i + "\\IN"))),
                        OutputPin = FindPin(OutputPins, Convert.ToString(evt.GetValue("ROUTE_" + i + "\\OUT"))) });
                Commutations = commutations;
                UpdatePfl();
            }
            // No reply event is returned.
            return null;
        }

        /// <summary>
        /// A request to the matrix with its LIST and a new REQ_ID.
        /// </summary>
        internal IEvent NewRequest(string type, string list)
        {
            IEvent evt = EventManager.CreateDigiEvent();
            evt.Type = type;
            evt.Sender = EventEndPointName;
            evt.Receiver = matrixName;
            evt.SetValue("LIST", list);
            // Each request gets a fresh REQ_ID.
            evt.SetValue("REQ_ID", Guid.NewGuid().ToString());
            return evt;
        }

        public void SetCommutation(Commutation commutation)
        {
            IEvent evt = NewRequest("MATRIX_ROUTE", "ROUTES");
            // An output without an input is sent with an empty IN.
            evt.SetValue("IN", commutation.InputPin == null ? "" : commutation.InputPin.Id);
            evt.SetValue("OUT", commutation.OutputPin.Id);
            evt.SetValue("ACTION", commutation.Action.ToString());
            EventManager.FireEvent(evt);
        }

        private static List<MatrixPin> ReadPins(IEvent evt, string prefix)
        {
            List<MatrixPin> pins = new List<MatrixPin>();
            for (int i = 0; i < Convert.ToInt32(evt.GetValue(prefix + "S")); i++)
            {
                // The prefix is IN or OUT and the count key INS or OUTS; input 0, for example,
                // reads IN_0\ID, IN_0\NAME and IN_0\UNROUTABLE.
                string path = prefix + "_" + i + "\\";
                pins.Add(new MatrixPin { Id = Convert.ToString(evt.GetValue(path + "ID")), UserName = Convert.ToString(evt.GetValue(path + "NAME")),
                    DefCapsFlags = Convert.ToBoolean(evt.GetValue(path + "UNROUTABLE")) ? AudioRouterCapsFlags.MPA_ACAPS_UNROUTABLE : AudioRouterCapsFlags.None });
            }
            return pins;
        }

        private static MatrixPin FindPin(List<MatrixPin> pins, string id)
        {
            // An unknown id still gives a pin, with the id as its name, so a route never has a
            // null end here.
            return pins.Find(pin => pin.Id == id) ?? new MatrixPin { Id = id, UserName = id };
        }

        /// <summary>
        /// Tells each indicator whether its input is on the PFL output, then that the state changed.
        /// </summary>
        private void UpdatePfl()
        {
            // An indicator is on when a route joins its input to the PFL output. For example, with
            // PFL output O3 and a route from I2 to O3, only the I2 indicator is on. With no PFL
            // pin, all indicators are off.
            MatrixPin pfl = SettingsManager.Settings.CurrentPfl.DstPin;
            foreach (IndicatorData indicator in Indicators)
                indicator.UpdatePfl(pfl != null && Commutations.Exists(route => route.OutputPin.Id == pfl.Id && route.InputPin.Id == indicator.Pin.Id));
            if (OnMatrixStateChanged != null)
                OnMatrixStateChanged();
        }

        private void UpdateLevels(IEvent evt)
        {
            for (int i = 0; i < Convert.ToInt32(evt.GetValue("INS")); i++)
            {
                string path = "IN_" + i + "\\";
                // Inputs that are not among the indicators are skipped, and a missing level
                // converts to 0.
                IndicatorData indicator = (IndicatorData)Indicators.Find(item => item.Pin.Id == Convert.ToString(evt.GetValue(path + "ID")));
                if (indicator != null)
                    indicator.UpdateValues(Convert.ToDouble(evt.GetValue(path + "P0")), Convert.ToDouble(evt.GetValue(path + "P1")),
                        Convert.ToDouble(evt.GetValue(path + "R0")), Convert.ToDouble(evt.GetValue(path + "R1")));
            }
        }

        #endregion

        /// <summary>
        /// The levels and the PFL state of one input, as its indicator shows them.
        /// </summary>
        private class IndicatorData : IIndicatorData
        {
            public IndicatorData(MatrixPin pin)
            {
                Pin = pin;
                MeterItem = new MeterItem { Id = pin.Id, UserName = pin.UserName };
            }

            public event Action<object> OnUpdateValuesEvent;
            public event Action<bool> OnUpdatePflEvent;

            public string UserName
            {
                get { return Pin.UserName; }
            }

            public MatrixPin Pin { get; private set; }
            public IndicatorSettings IndicatorSettings { get; } = new IndicatorSettings();
            public MeterItem MeterItem { get; private set; }

            public void UpdateValues(double p0, double p1, double r0, double r1)
            {
                // The meter item is updated first and then itself passed to the subscribers.
                MeterItem.UpdateValues(p0, p1, r0, r1);
                if (OnUpdateValuesEvent != null)
                    OnUpdateValuesEvent(MeterItem);
            }

            public void UpdatePfl(bool active)
            {
                if (OnUpdatePflEvent != null)
                    OnUpdatePflEvent(active);
            }
        }
    }
}
