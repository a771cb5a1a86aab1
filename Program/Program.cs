using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Solrovan.Sys;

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
            Application.ThreadException += ShowThreadException;
            PluginHost host = new PluginHost(PluginHost.DefaultSettingsFolder);
            host.Load(config);
            Application.Run(new MainForm(host));
        }

        /// <summary>
        /// An exception that a window's handler throws is logged and shown as .NET shows it when
        /// no handler is set: Continue goes on, Quit ends the program. Mono's default destroys the
        /// windows and leaves the program running without them.
        /// </summary>
        public static void ShowThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DebugLog.DoDbgLog(DbgProfile.MAIN, "Host", "Unhandled exception: " + e.Exception, EVT_LOG_TYPE.ERROR);
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
                if (dialog.ShowDialog() == DialogResult.Abort)
                {
                    // Mono's modal loop takes the quit message that Exit posts, and the main loop runs on.
                    Application.Exit();
                    Environment.Exit(0);
                }
        }
    }
}
