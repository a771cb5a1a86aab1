using System;
using System.IO;
using System.Windows.Forms;

namespace Program
{
    public static class Program
    {
        /// <summary>
        /// Program.exe [config file]: loads the plugins the file names (sample.cfg beside the
        /// program by default) and shows them in the main window until it is closed.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string config = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.cfg");
            Application.EnableVisualStyles();
            PluginHost host = new PluginHost(PluginHost.DefaultSettingsFolder);
            host.Load(config);
            Application.Run(new MainForm(host));
        }
    }
}
