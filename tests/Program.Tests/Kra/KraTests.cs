using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DuMan;
using AxiaCommutator;
using Kra;
using PluginHelpers;
using Solrovan.Events;
using Xunit;

namespace Program.Tests.Kra
{
    public class KraTests
    {
        /// <summary>
        /// Used both as the plugin name in test.cfg and as the profile file name kra.xml, which KRA
        /// reads at start and writes on save; the two must match.
        /// </summary>
        private const string KraId = "kra";

        /// <summary>
        /// A host with the commutator, DU_MAN and SMTP stand-ins and KRA, whose settings file is
        /// written first from the given values.
        /// </summary>
        private class KraHost : IDisposable
        {
            /// <summary>
            /// A new folder per host keeps tests apart. It holds test.cfg, kra.xml, logs and mail.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "Program.Tests", Guid.NewGuid().ToString("N"));
            public readonly string LogFolder, MailFolder;
            public readonly int SmtpPort = HostFixture.FreePort();
            public PluginHost Host;

            public KraHost(params string[] settings)
            {
                LogFolder = Directory.CreateDirectory(Path.Combine(Folder, "logs")).FullName;
                MailFolder = Path.Combine(Folder, "mail");
                ValueNode profile = new ValueNode(KraId, null);
                // settings are read as key, value pairs. For example ("Logger\\Folder", "{logs}")
                // sets Logger\Folder to the logs path once {logs} is replaced. An odd count throws
                // IndexOutOfRangeException on the last key.
                for (int i = 0; i < settings.Length; i += 2)
                    profile.SetValue(settings[i], settings[i + 1].Replace("{logs}", LogFolder).Replace("{port}", SmtpPort.ToString()));
                // Written before the host loads, so KRA finds the profile when it starts.
                profile.ToXml().Save(Path.Combine(Folder, KraId + ".xml"));
                // Two outputs, 1 and 2, are configured on different sources. Their fields appear
                // in the CSV in this order, from OutId through Abnormal. KRA is pointed at the
                // commutator by its plugin name, axia.
                File.WriteAllText(Path.Combine(Folder, "test.cfg"), $@"
plugin axia AxiaCommutator.AxiaCommutatorStandIn,AxiaCommutator
out 1 ""Program 1"" src_a ""Studio A"" 101 127.0.0.1 1 0 """"
out 2 ""Program 2"" src_b ""Studio B"" 102 127.0.0.1 2 0 """"
plugin DU_MAN DuMan.DuManStandIn,DuMan
plugin smtp SmtpListener.SmtpListenerStandIn,SmtpListener
port {SmtpPort}
folder ""{MailFolder}""
plugin {KraId} Kra.KRA_Control,Solrovan.ManagedPlugins
commutator axia
");
                Start();
            }

            /// <summary>
            /// A new host on the same folder reads kra.xml again, which lets a test check values
            /// after a restart.
            /// </summary>
            public void Start()
            {
                Host = new PluginHost(Folder);
                Host.Load(Path.Combine(Folder, "test.cfg"));
            }

            /// <summary>
            /// Single throws unless exactly one loaded plugin is a T.
            /// </summary>
            public T Plugin<T>() => Host.Plugins.Select(p => p.Plugin).OfType<T>().Single();

            /// <summary>
            /// Returns every line of every log file, headers included, with empty lines dropped.
            /// </summary>
            public string[] Log() => Directory.GetFiles(LogFolder, "*.csv").SelectMany(ReadShared).ToArray();

            // The plugin may be appending while the test reads, so the file is read without locking it.
            private static string[] ReadShared(string file)
            {
                using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return reader.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }

            public string[] Mails() => Directory.GetFiles(MailFolder, "*.eml").OrderBy(f => f).Select(File.ReadAllText).ToArray();

            public void Dispose()
            {
                // Shuts down the current Host, which after a restart is the one made by the second
                // Start.
                Host.Shutdown();
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 100 ms for up to 30 s. Each round pumps the message loop so that work
            // posted to the UI thread and Forms timers can run. The final check turns a timeout
            // into a failed assertion rather than a hang.
            while (!condition() && watch.Elapsed.TotalSeconds < 30)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(condition(), "timed out");
        }

        /// <summary>
        /// Runs the action and closes each message box it opens; returns the boxes' captions.
        /// </summary>
        private static List<string> ClosingMessageBoxes(Action action)
        {
            List<string> captions = new List<string>();
            // The timer ticks on the UI thread while a box opened by the action runs its own modal
            // loop, so it can close the box and let the action return. Any modal form is counted
            // by its caption.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        /// <summary>
        /// Searches all descendants; Single fails the test if the name is missing or appears more
        /// than once.
        /// </summary>
        private static T Find<T>(Control kra, string name) where T : Control => (T)kra.Controls.Find(name, true).Single();

        // The state that the DU_MAN page shows for the indicator, null while it shows none.
        private static string Shown(Control duMan, string id) =>
            Find<ListView>(duMan, "Indicators").Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == id)?.SubItems[1].Text;

        [Fact]
        public void OutputChangeIsLoggedToCsv()
        {
            // Logger\Prefix kra_ makes the log file name start with kra_, which the last assertion
            // checks.
            using (KraHost host = new KraHost("Logger\\Folder", "{logs}", "Logger\\Prefix", "kra_"))
            {
                // At start KRA logs one EvtSetup line per output, so two here, after the header.
                WaitFor(() => host.Log().Count(l => l.Contains(",EvtSetup,")) == 2);
                // Index 0 is output 1, as OutId 1 in the switch line shows, and a new rtpn counts
                // as a switch.
                host.Plugin<AxiaCommutatorStandIn>().SetValue(0, "src_rtpn", "103");
                // Header, two setup lines and one switch line give four.
                WaitFor(() => host.Log().Length == 4);
                // The header may begin with a byte-order mark, which TrimStart removes before
                // comparing.
                Assert.Equal("Time,Event,OutId,OutName,SrcName,SrcUserName,SrcRtpn,NodeIp,NodeOut,Reserve,Abnormal", host.Log()[0].TrimStart('\uFEFF'));
                // The fields come from output 1's config line, except that SrcRtpn is now 103
                // instead of 101.
                Assert.EndsWith(",EvtSwitch,1,Program 1,src_a,Studio A,103,127.0.0.1,1,0,", host.Log()[3]);
                Assert.StartsWith("kra_", Path.GetFileName(Directory.GetFiles(host.LogFolder).Single()));
            }
        }

        [Fact]
        public void IndicatorIsOnWhileEveryOutputIsOnReserve()
        {
            using (KraHost host = new KraHost("Indic\\IndicName", "ALARM", "Logger\\Folder", "{logs}"))
            using (Form duMan = new Form())
            {
                host.Plugin<DuManStandIn>().CreateChildWnd(duMan);
                duMan.Show();
                AxiaCommutatorStandIn commutator = host.Plugin<AxiaCommutatorStandIn>();
                // Three lines means the header plus two setup lines; the indicator starts off.
                WaitFor(() => host.Log().Length == 3 && Shown(duMan, "ALARM") == "off");
                commutator.SetValue(0, "reserve", "1");
                WaitFor(() => host.Log().Length == 4);
                // One output of two on reserve is not enough to turn the indicator on.
                Assert.Equal("off", Shown(duMan, "ALARM"));
                commutator.SetValue(1, "reserve", "1");
                // With both outputs on reserve, ALARM turns ON.
                WaitFor(() => Shown(duMan, "ALARM") == "ON");
                commutator.SetValue(1, "reserve", "0");
                // The indicator goes back to off as soon as one output leaves reserve.
                WaitFor(() => Shown(duMan, "ALARM") == "off");
            }
        }

        [Fact]
        public void MailGoesOutForTheChosenEventKindsOnly()
        {
            using (KraHost host = new KraHost("Emails\\EnabledEvents", "switch", "Emails\\EmailAddress", "ops@example.org",
                "Smtp\\Host", "127.0.0.1", "Smtp\\Port", "{port}", "Logger\\Folder", "{logs}"))
            {
                AxiaCommutatorStandIn commutator = host.Plugin<AxiaCommutatorStandIn>();
                WaitFor(() => host.Log().Length == 3);
                commutator.SetValue(1, "reserve", "1");
                commutator.SetValue(0, "src_rtpn", "103");
                // Both changes are logged, giving five lines, but only the rtpn change is a switch
                // that should be mailed.
                WaitFor(() => host.Log().Length == 5 && Directory.Exists(host.MailFolder) && host.Mails().Length == 1);
                // The extra wait gives a second, unwanted mail time to arrive, so that Single
                // below would catch it.
                Thread.Sleep(500);
                string mail = host.Mails().Single();
                Assert.Contains("To: ops@example.org", mail);
                // The subject is built from the output's id and name and the source's name and
                // user name, all taken from test.cfg.
                Assert.Contains("Subject: Output 1(Program 1) - input src_a(Studio A)", mail);
                // The body shows the changed field as new <<< old: 103 replacing 101.
                Assert.Contains("SrcRtpn = 103 <<< 101", mail);
            }
        }

        [Fact]
        public void SettingsTabsEditValidateCancelSaveAndSurviveRestart()
        {
            using (KraHost host = new KraHost())
            {
                using (Form form = new Form())
                {
                    KRA_Control kra = host.Plugin<KRA_Control>();
                    Assert.True(kra.CreateChildWnd(form));
                    form.Show();
                    Find<Button>(kra, "EditSettings").PerformClick();
                    // A log folder that does not exist must be refused on save. The refusal shows
                    // as one message box, and the log tab stays enabled.
                    Find<TextBox>(kra, "LogFolderPath").Text = Path.Combine(host.LogFolder, "missing");
                    Find<TextBox>(kra, "EmailEdit").Text = "ops@example.org";
                    Find<TextBox>(kra, "SmtpServer").Text = "127.0.0.1";
                    Find<TextBox>(kra, "SmtpPort").Text = "2525";
                    // Index 2 is checked here and must come back as the only checked index after
                    // the restart.
                    Find<CheckedListBox>(kra, "EmailEventList").SetItemChecked(2, true);
                    Assert.Single(ClosingMessageBoxes(Find<Button>(kra, "SaveSettings").PerformClick));
                    Assert.True(Find<TabPage>(kra, "LogPage").Enabled);

                    Find<TextBox>(kra, "LogFolderPath").Text = host.LogFolder;
                    // With a folder that exists, the save goes through with no box and the tab is
                    // locked again.
                    Assert.Empty(ClosingMessageBoxes(Find<Button>(kra, "SaveSettings").PerformClick));
                    Assert.False(Find<TabPage>(kra, "LogPage").Enabled);
                    // Saved at once, so a kill before Shutdown keeps them.
                    Assert.Contains("ops@example.org", File.ReadAllText(Path.Combine(host.Folder, KraId + ".xml")));

                    Find<Button>(kra, "EditSettings").PerformClick();
                    Find<TextBox>(kra, "EmailEdit").Text = "other@example.org";
                    // Pressing Edit a second time cancels: the typed address is dropped and the
                    // saved one is shown again.
                    Find<Button>(kra, "EditSettings").PerformClick();
                    Assert.Equal("ops@example.org", Find<TextBox>(kra, "EmailEdit").Text);
                    kra.DestroyWindow();
                }

                host.Host.Shutdown();
                // A new host on the same folder shows that every value comes back from kra.xml.
                host.Start();
                using (Form form = new Form())
                {
                    KRA_Control kra = host.Plugin<KRA_Control>();
                    kra.CreateChildWnd(form);
                    form.Show();
                    Assert.Equal(host.LogFolder, Find<TextBox>(kra, "LogFolderPath").Text);
                    Assert.Equal("ops@example.org", Find<TextBox>(kra, "EmailEdit").Text);
                    Assert.Equal("127.0.0.1", Find<TextBox>(kra, "SmtpServer").Text);
                    Assert.Equal("2525", Find<TextBox>(kra, "SmtpPort").Text);
                    Assert.Equal(new[] { 2 }, Find<CheckedListBox>(kra, "EmailEventList").CheckedIndices.Cast<int>());
                    kra.DestroyWindow();
                }
            }
        }

        [Fact]
        public void SmtpTabSendsTheTestMail()
        {
            using (KraHost host = new KraHost())
            using (Form form = new Form())
            {
                KRA_Control kra = host.Plugin<KRA_Control>();
                kra.CreateChildWnd(form);
                form.Show();
                Find<Button>(kra, "EditSettings").PerformClick();
                Find<TextBox>(kra, "SmtpServer").Text = "127.0.0.1";
                // The fields are never saved, and the profile has no Smtp values, so the send must
                // use the values on screen.
                Find<TextBox>(kra, "SmtpPort").Text = host.SmtpPort.ToString();
                Find<TextBox>(kra, "TestMailAddress").Text = "test@example.org";
                Find<TabControl>(kra, "Tabber").SelectedTab = Find<TabPage>(kra, "SmtpPage");
                // One box reports the result, and the timer closes it.
                Assert.Single(ClosingMessageBoxes(Find<Button>(kra, "SendTextEmail").PerformClick));
                Assert.Contains("Subject: Test mail", host.Mails().Single());
                kra.DestroyWindow();
            }
        }

        /// <summary>
        /// Builds a commutator notification with a delta flag, an output count and, for each
        /// output, an id, reserve and abnormal under keys numbered from 00. For example, the second
        /// output's reserve goes under outs\out01\reserve.
        /// </summary>
        private static IEvent Notify(bool delta, params string[][] outs)
        {
            IEvent notify = EventManager.CreateDigiEvent();
            notify.SetValue("delta", delta ? 1 : 0);
            notify.SetValue("outs\\count", outs.Length);
            for (int i = 0; i < outs.Length; i++)
            {
                notify.SetValue("outs\\out" + i.ToString("00") + "\\id", outs[i][0]);
                notify.SetValue("outs\\out" + i.ToString("00") + "\\reserve", outs[i][1]);
                notify.SetValue("outs\\out" + i.ToString("00") + "\\abnormal", outs[i][2]);
            }
            return notify;
        }

        /// <summary>
        /// Parses the event into a fresh state and diffs it against the current one. It then
        /// applies the diff and recomputes the totals, which the tests read afterwards.
        /// </summary>
        private static CommStateDiffType Apply(CommutatorStateType state, IEvent notify)
        {
            CommutatorStateType newer = new CommutatorStateType();
            newer.FillFromEvent(notify);
            CommStateDiffType diff = state.FindDifference(newer);
            state.ApplyDiff(diff);
            state.SetCalculatedStates();
            return diff;
        }

        [Fact]
        public void TotalReserveAndFailureNeedEveryOutput()
        {
            CommutatorStateType state = new CommutatorStateType();
            // From an empty state, the first full event adds both outputs as two diffs. Only
            // output 1 is on reserve, so TotalReserve stays false.
            Assert.Equal(2, Apply(state, Notify(false, new[] { "1", "1", "" }, new[] { "2", "0", "lost" })).OutDiffs.Count);
            Assert.False(state.TotalReserve);
            Assert.False(state.IsTotalAbnormal);

            // A delta names only what changed; output 1 stays as it was.
            Diff<string, OutState> changed = Apply(state, Notify(true, new[] { "2", "1", "lost" })).OutDiffs.Single();
            // Previous is output 2 before the delta, not yet on reserve. With both outputs now on
            // reserve, TotalReserve turns true.
            Assert.False(changed.Previous.Info.Reserve);
            Assert.True(state.TotalReserve);

            // A full state drops the outputs it does not name.
            Diff<string, OutState> removed = Apply(state, Notify(false, new[] { "2", "0", "lost" })).OutDiffs.Single(d => d.Key == "1");
            // An output that is dropped has a diff whose New is null.
            Assert.Null(removed.New);
            Assert.False(state.TotalReserve);
            // TotalAbnormal lists faulty outputs as id: text; here only output 2 is listed.
            Assert.Equal("2: lost", state.TotalAbnormal);
        }

        private class Typical : TypicalPlugin
        {
            public Typical()
            {
                // Declares ip as the one known config key, left unset, so the test can see how
                // TypicalPlugin treats keys.
                ConfigParams["ip"] = null;
            }
        }

        [Fact]
        public void ConfigLinesAreAcceptedOrRefused()
        {
            KRA_Control kra = new KRA_Control();
            // KRA takes commutator with one value and refuses it with no value, and it refuses
            // keys it does not know, such as ip.
            Assert.True(kra.ProcessConfig(new[] { "commutator", "axia" }));
            Assert.False(kra.ProcessConfig(new[] { "commutator" }));
            Assert.False(kra.ProcessConfig(new[] { "ip", "1" }));

            Typical typical = new Typical();
            // The base class refuses an undeclared key, takes ip once, and refuses a second value
            // for ip once it is set.
            Assert.False(typical.ProcessConfig(new[] { "port", "1" }));
            Assert.True(typical.ProcessConfig(new[] { "ip", "1" }));
            Assert.False(typical.ProcessConfig(new[] { "ip", "2" }));
        }
    }
}
