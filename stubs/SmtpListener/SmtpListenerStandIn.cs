// Stand-in for a mail server on this machine. Loaded by the host like a plugin, it takes SMTP on
// 127.0.0.1:<port> and writes each mail it receives, as sent, to a .eml file in its folder:
//   port <number>, folder <path> (by default Program-mail in the temporary folder)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace SmtpListener
{
    public class SmtpListenerStandIn : IBasePlugin, IConfigMember, IConfigPart
    {
        private int Port;
        private string Folder = Path.Combine(Path.GetTempPath(), "Program-mail");
        private TcpListener Listener;
        private int Received;

        public void SetSite(IPluginSite site)
        {
        }

        public bool ProcessConfig(string[] strings)
        {
            if (strings.Length != 2)
                return false;
            if (strings[0] == "port")
                return int.TryParse(strings[1], out Port);
            if (strings[0] != "folder")
                return false;
            Folder = strings[1];
            return true;
        }

        public void ConfigFinished()
        {
            Directory.CreateDirectory(Folder);
            Listener = new TcpListener(IPAddress.Loopback, Port);
            Listener.Start();
            new Thread(Accept) { Name = "SmtpListenerThread", IsBackground = true }.Start();
        }

        public void Shutdown()
        {
            Listener?.Stop();
        }

        private void Accept()
        {
            try
            {
                // Serves one connection at a time, so a second client waits until the first has
                // quit or dropped.
                while (true)
                    using (TcpClient client = Listener.AcceptTcpClient())
                        try
                        {
                            Talk(client.GetStream());
                        }
                        catch (IOException)
                        {
                        }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Talk(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            writer.WriteLine("220 localhost SMTP stand-in");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
                if (command == "QUIT")
                {
                    writer.WriteLine("221 Bye");
                    return;
                }
                if (command != "DATA")
                {
                    // Envelope commands are answered 250 without their arguments being read, so
                    // senders and recipients are never kept. DATA is accepted before any MAIL or
                    // RCPT, where an SMTP server as RFC 5321 describes replies 503.
                    writer.WriteLine(command == "EHLO" || command == "HELO" || command == "MAIL" || command == "RCPT" || command == "RSET" || command == "NOOP" ? "250 OK" : "502 Not implemented");
                    continue;
                }
                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                StringBuilder mail = new StringBuilder();
                while ((line = reader.ReadLine()) != null && line != ".")
                    mail.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                string file = Path.Combine(Folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref Received) + ".eml");
                File.WriteAllText(file, mail.ToString());
                DebugLog.DoDbgLog(DbgProfile.MAIN, "SmtpListener", "Mail received: " + file, EVT_LOG_TYPE.INFO);
                writer.WriteLine("250 OK");
            }
        }
    }
}
