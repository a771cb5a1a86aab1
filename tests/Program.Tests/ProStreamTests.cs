/*
 * Tests the ProStream plugin and the DU_MAN key panel by starting a plugin host from configuration
 * text. Player configures a player plugin that holds one music item with a title and an artist.
 * ProStream builds a ProStream plugin block for a device type and a loopback port, linked to that
 * player and to MUSIC elements. For omnia the test listens on the port and the plugin connects to
 * push XML; for sound4 the plugin serves HTTP itself. The last test passes bad name and value
 * pairs straight to ProStreamParams.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DuMan;
using Solrovan;
using Xunit;

namespace Program.Tests
{
    public class ProStreamTests
    {
        private const string Player = @"
plugin player Player.PlayerStandIn,Player
elem_type 3
name ""Blue Monday""
artist ""New Order""
";

        /// <summary>
        /// extra is added as the final lines of the block, so callers can append command options.
        /// </summary>
        private static string ProStream(string type, int port, string extra = "") => $@"
plugin ProStream-Solrovan.ProStreamPlugin Solrovan.ProStreamPlugin,ProStream
type {type}
ip 127.0.0.1
port {port}
player player
metadata_elems MUSIC
{extra}";

        private static string Receive(TcpListener listener)
        {
            // Poll takes microseconds, so this waits up to 20 seconds for a connection. ReadToEnd
            // then reads until the plugin closes it, so each push is one whole connection.
            Assert.True(listener.Server.Poll(20000000, SelectMode.SelectRead), "nothing was pushed");
            using (TcpClient client = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        [Fact]
        public void OmniaPushSendsThePlayersItem()
        {
            int port = HostFixture.FreePort();
            // The listener starts before the host so that the plugin's first push finds a socket
            // to connect to.
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            PluginHost host = HostFixture.Start(Player + ProStream("omnia", port));
            try
            {
                Assert.Equal(@"<?xml version=""1.0"" ?><nowplaying><ARTIST><![CDATA[New Order]]></ARTIST><TITLE><![CDATA[Blue Monday]]></TITLE></nowplaying>",
                    Receive(listener));
            }
            finally
            {
                host.Shutdown();
                listener.Stop();
            }
        }

        [Fact]
        public void Sound4ServerAnswersEveryMetadataRequest()
        {
            int port = HostFixture.FreePort();
            PluginHost host = HostFixture.Start(Player + ProStream("sound4", port));
            try
            {
                string url = $"http://127.0.0.1:{port}/metadata";
                Stopwatch watch = Stopwatch.StartNew();
                string xml;
                // The server may answer before the player item reaches it, so it is polled every
                // half second for up to 20 seconds until the artist shows up.
                using (WebClient client = new WebClient())
                    do
                    {
                        Thread.Sleep(500);
                        xml = client.DownloadString(url);
                    }
                    while (!xml.Contains("New Order") && watch.Elapsed.TotalSeconds < 20);
                Assert.Contains("<TITLE><![CDATA[Blue Monday]]></TITLE>", xml);
            }
            finally
            {
                host.Shutdown();
            }
        }

        [Fact]
        public void DuManKeyPushesItsCommandToTheDestinationOnly()
        {
            int port = HostFixture.FreePort();
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // Commands are on, with PANEL1 as the main source and COM3 as the destination. Both
            // keys are on PANEL1, but only Next targets COM3, so clicking both must push only
            // NEXT, written as %NEXT in the title.
            PluginHost host = HostFixture.Start(ProStream("omnia", port, "enablecmd 1\nmaincmdsource PANEL1\ncmddestination COM3") + @"
plugin DU_MAN DuMan.DuManStandIn,DuMan
key Light PANEL1 COM4 LIGHT
key Next PANEL1 COM3 NEXT
");
            try
            {
                using (Form form = new Form())
                {
                    // The panel is built into a form that is then shown, because
                    // Button.PerformClick does nothing on a control that cannot be selected, and a
                    // hidden control cannot be.
                    host.Plugins.Select(p => p.Plugin).OfType<DuManStandIn>().Single().CreateChildWnd(form);
                    form.Show();
                    foreach (Button key in form.Controls.OfType<FlowLayoutPanel>().Single().Controls)
                        key.PerformClick();
                }
                Assert.Contains("<TITLE><![CDATA[%NEXT]]></TITLE>", Receive(listener));
            }
            finally
            {
                host.Shutdown();
                listener.Stop();
            }
        }

        [Fact]
        public void BadConfigValuesKeepTheDefaults()
        {
            ProStreamParams pars = new ProStreamParams();
            // Each call gives one name and value. A non-numeric port leaves 0, an unknown type
            // leaves Omnia, empty and unknown media items are dropped, leaving only Music, and an
            // unknown key is ignored.
            pars.LoadParams(new[] { "PORT", "abc" });
            pars.LoadParams(new[] { "type", "shoutcast" });
            pars.LoadParams(new[] { "metadata_elems", "music,,jazz" });
            pars.LoadParams(new[] { "unknown", "1" });
            Assert.Equal(0, pars.Port);
            Assert.Equal(ProStreamDeviceType.Omnia, pars.StreamDeviceType);
            Assert.Equal(new[] { MediaType.Music }, pars.MediaTypes.ToArray());
        }
    }
}
