using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Program;

namespace Program.Tests
{
    /// <summary>
    /// Starts a PluginHost on a config text, with its settings in a temporary folder.
    /// </summary>
    public static class HostFixture
    {
        public static PluginHost Start(string config)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Program.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "test.cfg");
            File.WriteAllText(file, config);
            PluginHost host = new PluginHost(folder);
            host.Load(file);
            return host;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port, which is read back from the bound
            // endpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
