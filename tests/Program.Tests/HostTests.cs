/*
 * Checks two host behaviours. A config whose plugin lines fail in four different ways still starts
 * the one well-formed plugin, and the failures do not stop the load. An exception thrown by a
 * button's Click handler is shown through Program.ShowThreadException in a ThreadExceptionDialog,
 * and the window keeps running once the dialog is answered with Ignore. The second test delivers
 * the click through Mono's message dispatch and polls from a Forms timer.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    public class HostTests
    {
        [Fact]
        public void PluginThatFailsIsLeftOutWhileTheOthersStart()
        {
            // A mistyped type, a blank after the comma, a throw in ProcessConfig (ip without a
            // value) and one in ConfigFinished (Sound4 without an address).
            PluginHost host = HostFixture.Start(@"
plugin typo Player.PlayerStandin,Player
elem_type 3
plugin blank Player.PlayerStandIn, Player
plugin noip Solrovan.ProStreamPlugin,ProStream
ip
plugin noaddress Solrovan.ProStreamPlugin,ProStream
type sound4
plugin player Player.PlayerStandIn,Player
elem_type 3
");
            try
            {
                // Site.UniqueId is the name given after plugin, so the expected sequence holds
                // only player; any broken line that got through would add its own name.
                Assert.Equal(new[] { "player" }, host.Plugins.Select(p => p.Site.UniqueId));
            }
            finally
            {
                // In finally, so the started plugin is shut down even when the assertion fails.
                host.Shutdown();
            }
        }

        [Fact]
        public void ExceptionThrownInAWindowIsShownAndTheWindowGoesOnWhenContinued()
        {
            // Application.ThreadException is static, so the handler is removed in finally to keep
            // it out of later tests in the same process.
            Application.ThreadException += Program.ShowThreadException;
            try
            {
                Form window = new Form();
                Button apply = new Button();
                apply.Click += (s, e) => { throw new FormatException("2x0"); };
                window.Controls.Add(apply);
                bool shown = false, goesOn = false;
                // A Forms timer ticks on the UI thread, and it keeps ticking while the modal
                // window and the dialog run their own loops, so it can find and answer the dialog.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // The first tick that finds the dialog answers it with Ignore. The first tick
                    // after that, with shown already true, records whether the window is still
                    // visible and then closes it, which ends ShowDialog.
                    ThreadExceptionDialog box = Application.OpenForms.OfType<ThreadExceptionDialog>().FirstOrDefault();
                    if (box != null)
                    {
                        shown = true;
                        box.DialogResult = DialogResult.Ignore;
                    }
                    else if (shown)
                    {
                        goesOn = window.Visible;
                        window.Close();
                    }
                };
                // Posting the click with BeginInvoke from Shown means both messages are dispatched
                // from inside ShowDialog's loop, after the window is on screen.
                window.Shown += (s, e) => window.BeginInvoke((Action)(() =>
                {
                    // A press with button mask 1, the left button, followed by a release with 0
                    // makes the click that raises apply.Click.
                    Send(apply, "WM_LBUTTONDOWN", 1);
                    Send(apply, "WM_LBUTTONUP", 0);
                }));
                timer.Start();
                window.ShowDialog();
                timer.Dispose();
                Assert.True(shown);
                // goesOn is true only if the window was still visible after Ignore, so the
                // exception did not end it.
                Assert.True(goesOn);
            }
            finally
            {
                Application.ThreadException -= Program.ShowThreadException;
            }
        }

        /// <summary>
        /// A mouse message to the control through Mono's dispatch, which hands an exception that
        /// a handler throws to Application.ThreadException, as a click does.
        /// </summary>
        private static void Send(Control control, string message, int buttons)
        {
            // Msg is a non-public enum of the Forms assembly, so the message is parsed from its
            // name. SendMessage is looked up by its exact signature (handle, Msg, wParam, lParam)
            // among static methods of any visibility, and the button mask goes in wParam.
            Assembly forms = typeof(Control).Assembly;
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            forms.GetType("System.Windows.Forms.XplatUI")
                .GetMethod("SendMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { control.Handle, Enum.Parse(msg, message), (IntPtr)buttons, (IntPtr)0x50005 });
        }
    }
}
