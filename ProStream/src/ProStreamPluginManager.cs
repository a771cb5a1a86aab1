/*
 * Bridges the host's event system to the chosen output. Activate creates the output (a TCP client
 * for Omnia, an HTTP server for Sound4), registers for events, optionally subscribes to command
 * events, and starts a timer that asks the configured player for progress notifications. OnEvent
 * then turns command payloads and the player's first progress element into UpdateMetadata calls on
 * that output. Deactivate undoes these steps and requires Activate to have run.
 */
using System;
using System.Text;
using System.Timers;
using Solrovan.Events;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace Solrovan
{
    public class ProStreamPluginManager : IEventEndPoint
    {
        ////////////////////////////////////////////////////////////////////////////
        //Fields                                                                  //
        ////////////////////////////////////////////////////////////////////////////

        #region fields

        private IEventServerConnection EventSubscription;

        private string PluginId;
        private ProStreamParams StreamParams;
        private DataStream DataStream;
        private Timer TimerNotify;

        private const string EVENT_CMD_DU_CMD_OUT   = "DU_CMD_OUT";

        private const string EVENT_ADDRESS_NOTIFY = "NOTIFY";
        private const string EVENT_ADDRESS_DU_MAN = "DU_MAN";

        private const string EVENT_ARG_DU_COM_NAME  = "DU_COM_NAME";

        /// <summary>
        /// Assigned only inside OnEvent, where it is restored right after use, so it stays null.
        /// </summary>
        private string CmdDuElementTitle;

        #endregion

        ////////////////////////////////////////////////////////////////////////////
        //construction / destruction                                              //
        ////////////////////////////////////////////////////////////////////////////

        #region construction / destruction

        public ProStreamPluginManager(string pluginId, ProStreamParams pars)
        {
            PluginId = pluginId;
            StreamParams = pars;
        }
        #endregion


        ////////////////////////////////////////////////////////////////////////////
        //public methods                                                          //
        ////////////////////////////////////////////////////////////////////////////

        #region public methods

        public void Activate()
        {
            if (StreamParams.StreamDeviceType == ProStreamDeviceType.Omnia)
                DataStream = new DataStreamClient(StreamParams.IpAddress, StreamParams.Port);
            else if (StreamParams.StreamDeviceType == ProStreamDeviceType.Sound4)
                DataStream = new ProStreamServer(StreamParams.IpAddress, StreamParams.Port);


            EventSubscription = EventManager.Connect(this, "ProStreamPluginManagerThread");

            // With no main source id, a single subscription without a source argument is made;
            // otherwise the main id and, if set, the reserve id each get their own subscription.
            if (StreamParams.EnableCmd)
            {
                if (string.IsNullOrEmpty(StreamParams.MainCmdSourceId))
                    EventSubscription.Subscribe(EVENT_CMD_DU_CMD_OUT, EVENT_ADDRESS_NOTIFY, EVENT_ADDRESS_DU_MAN);
                else
                {
                    EventSubscription.Subscribe(EVENT_CMD_DU_CMD_OUT, EVENT_ADDRESS_NOTIFY, EVENT_ADDRESS_DU_MAN, StreamParams.MainCmdSourceId);
                    if (string.IsNullOrEmpty(StreamParams.ReserveCmdSourceId) == false)
                        EventSubscription.Subscribe(EVENT_CMD_DU_CMD_OUT, EVENT_ADDRESS_NOTIFY, EVENT_ADDRESS_DU_MAN, StreamParams.ReserveCmdSourceId);
                }
            }

            // Every 10000 ms the timer re-sends the ASK_NOTIFY request; System.Timers.Timer raises
            // Elapsed on a thread-pool thread.
            TimerNotify = new Timer(10000);
            TimerNotify.Elapsed += OnTimerNotifyTick;
            TimerNotify.Start();
        }

        public void Deactivate()
        {
            // Assumes Activate ran, since TimerNotify and EventSubscription are created there.
            TimerNotify.Stop();

            EventSubscription.Disconnect();
            EventSubscription = null;

            (DataStream as IDisposable)?.Dispose();
        }
        #endregion

        private void OnTimerNotifyTick(object source, ElapsedEventArgs e)
        {
            SendAskNotify();
        }

        private void SendAskNotify()
        {
            // Addressed to the configured player and asking for PROGRESS notifications; the
            // NOTIFY_* values are passed through as given.
            IEvent evt = EventManager.CreateDigiEvent();
            evt.Sender = EventEndPointName;
            evt.Type = "ASK_NOTIFY";
            evt.Receiver = StreamParams.PlayerId;

            evt.SetValue("NOTIFY_NAME", "PROGRESS");
            evt.SetValue("NOTIFY_MS", 20000);
            evt.SetValue("NOTIFY_DIRECT", 1);

            EventManager.FireEvent(evt);
        }


        ////////////////////////////////////////////////////////////////////////////
        //interface methods                                                       //
        ////////////////////////////////////////////////////////////////////////////
        
        #region interface methods

        public string EventEndPointName => PluginId;

        public bool OnAcceptEvent(IEvent evt) { return true; }

        public IEvent OnEvent(IEvent evt)
        {
            if (evt.Sender == EventEndPointName)
                return null;

            if (evt.Type == EVENT_CMD_DU_CMD_OUT)
            {
                byte[] bArr = (byte[])evt.GetValue("DU_CMD");
                bool isDestination = true;
                // When a destination is configured, only commands whose DU_COM_NAME matches it
                // exactly are forwarded; without one, every command is.
                if (string.IsNullOrEmpty(StreamParams.CmdDestinationId) == false)
                {
                    string comName = (string)evt.GetValue(EVENT_ARG_DU_COM_NAME);
                    isDestination = StreamParams.CmdDestinationId == comName;
                }
                if (isDestination && bArr != null && bArr.Length != 0)
                {
                    string oldTitle = CmdDuElementTitle;
                    // Because the field is null here, the title becomes '%' followed by the
                    // payload decoded with Encoding.Default. For example, the bytes of "ABC" give
                    // "%ABC", which is sent with an empty artist.
                    CmdDuElementTitle = CmdDuElementTitle + '%' + Encoding.Default.GetString(bArr);
                    DataStream.UpdateMetadata("", CmdDuElementTitle);
                    CmdDuElementTitle = oldTitle;
                }
            }

            //metadata processing
            if (evt.Sender == StreamParams.PlayerId)
            {
                IValueContainer progress = evt.FindNode("PROGRESS");
                if (progress == null) return null;

                // A missing ELEMS value converts to 0 and ends processing, while a non-numeric one
                // makes Convert throw.
                int elemsCount = Convert.ToInt32(progress.GetValue("ELEMS"));

                if (elemsCount == 0) return null;

                // Only ELEM_0 is used; any further elements are ignored.
                IValueContainer element = progress.FindNode("ELEM_0");

                if (element == null) return null;

                // The numeric type is cast straight to MediaType, so a value outside the enum
                // simply fails the Contains check below.
                MediaType type = (MediaType)Convert.ToInt32(element.GetValue("ELEM_TYPE"));

                if (StreamParams.MediaTypes.Contains(type) == false) return null;

                string title = Convert.ToString(element.GetValue("NAME"));
                string artist = Convert.ToString(element.GetValue("ARTIST"));
                string titleWeb = Convert.ToString(element.GetValue("TITLE_WEB"));
                string artistWeb = Convert.ToString(element.GetValue("ARTIST_WEB"));

                // For a DataStreamClient, an unchanged artist, title and web fields are not
                // resent, so repeated progress notifications for the same element cause no
                // traffic.
                DataStream.UpdateMetadata(artist, title, artistWeb, titleWeb);
            }
            
            return null;
        }

        #endregion
    }
}
