/*
 * Drives the router manual control end to end through its real forms: each test starts a plugin
 * host from the configuration text, shows the main window on the panel's tab, then works the grid,
 * toolbars and dialogs as a user would. Because the matrix answers on its own schedule, WaitFor
 * pumps the message loop until a condition holds. Answer runs a queue of steps against the modal
 * dialogs as they open, acting on each one from its own message loop. Router owns the window for
 * one test and is disposed at the end of it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MatrixTypes;
using Peakmeter;
using RouterManualControl;
using RouterManualControl.CmnSettings;
using RouterManualControl.CommonForms;
using RouterManualControl.CustomForms;
using RouterManualControl.Layout;
using Xunit;

namespace Program.Tests.RouterManual
{
    public class RouterManualControlTests
    {
        /// <summary>
        /// The {delay} placeholder is replaced by the Router constructor with its replyDelay
        /// argument. Three inputs and four outputs are declared. OUT4 is marked unroutable, and IN1
        /// is routed to OUT1, so grid rows 0 to 3 are On air, Record, PFL and Monitor, and row 0
        /// starts out carrying Studio 1. The preset P1 and the macro M1 give the macro tests one
        /// existing item. pfl_output names OUT3 as the PFL output.
        /// </summary>
        private const string Config = @"
plugin matrix RouterMatrix.RouterMatrixStandIn,RouterMatrix
reply_delay {delay}
input IN1 ""Studio 1""
input IN2 ""Studio 2""
input IN3 Phone
level IN1 -12 -14 -18 -20
output OUT1 ""On air""
output OUT2 Record
output OUT3 PFL
output OUT4 Monitor unroutable
route IN1 OUT1
preset P1 Morning IN1:OUT1
macro M1 ""Morning show"" P1
plugin RouterMatrixManager RouterManualControl.RouterMatrixManager,RouterManualControl
matrix matrix
pfl_output OUT3
plugin MainMenu.Service-RouterManualControl.CmnSettings.CmnPlugSettings RouterManualControl.CmnSettings.CmnPlugSettings,RouterManualControl
plugin RouterManualPanel RouterManualControl.RouterManualPanel,RouterManualControl
";

        /// <summary>
        /// The host with the matrix stand-in and the router plugins, its window shown on the main
        /// panel's page, once the panel shows the matrix's four outputs.
        /// </summary>
        private sealed class Router : IDisposable
        {
            /// <summary>
            /// Set once in the constructor: the host, its main window, the single RouterManualPanel
            /// plugin and the grid inside that panel.
            /// </summary>
            public readonly PluginHost Host;
            public readonly MainForm Window;
            public readonly RouterManualPanel Panel;
            public readonly DataGridView Grid;

            /// <summary>
            /// The steps run in order. The window must be shown before the panel's TabPage can be
            /// selected, and the wait for four rows covers the grid being filled after construction
            /// rather than at once.
            /// </summary>
            public Router(int replyDelay = 0)
            {
                // The delay is written into the configuration as a plain integer, 0 unless a test
                // asks for more, such as 300.
                Host = HostFixture.Start(Config.Replace("{delay}", replyDelay.ToString()));
                Window = new MainForm(Host);
                Window.Show();
                // Single makes the test fail if the configuration loads no RouterManualPanel, or
                // more than one.
                Panel = Host.Plugins.Select(p => p.Plugin).OfType<RouterManualPanel>().Single();
                // The cast expects the window to host the panel directly in a TabPage, and
                // selecting that page brings the panel onto the screen.
                Window.Controls.OfType<TabControl>().Single().SelectedTab = (TabPage)Panel.Parent;
                Grid = Panel.Controls.OfType<DataGridView>().Single();
                // Four rows are expected because the unroutable Monitor output is still listed in
                // the grid.
                WaitFor(() => Grid.Rows.Count == 4);
            }

            /// <summary>
            /// Read fresh on every call through the static RouterMatrixManager.MatrixManager
            /// instead of being cached in a field.
            /// </summary>
            public IMatrixControl Matrix => RouterMatrixManager.MatrixManager.ActiveMatrixControl;

            /// <summary>
            /// Matches toolbar items by their exact text, and fails if none or several match.
            /// </summary>
            public ToolStripItem Tool(string text) => Panel.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == text);

            /// <summary>
            /// Convert.ToString returns an empty string for a null cell value, so an output with no
            /// route reads as "".
            /// </summary>
            public string Cell(int row, int column) => Convert.ToString(Grid.Rows[row].Cells[column].Value);

            /// <summary>
            /// Uses reflection to call the protected OnCellDoubleClick for column 0 of the row,
            /// which raises CellDoubleClick without any mouse input.
            /// </summary>
            public void DoubleClick(int row) => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid, new object[] { new DataGridViewCellEventArgs(0, row) });

            /// <summary>
            /// Close raises the window's closing events before Dispose releases it.
            /// </summary>
            public void Dispose()
            {
                Window.Close();
                Window.Dispose();
            }
        }

        /// <summary>
        /// Every 20 ms it calls Application.DoEvents, so that replies and grid updates posted to
        /// the UI thread can run. After 15 s it stops. The final Assert checks the condition once
        /// more, so a condition that came true on the last pass still passes.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 15)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition(), "timed out");
        }

        /// <summary>
        /// Matches decides whether a modal form is the one this step expects, and Act then works on
        /// that form.
        /// </summary>
        private class Step
        {
            public Func<Form, bool> Matches;
            public Action<Form> Act;
        }

        /// <summary>
        /// Matching uses `is`, so a form derived from T matches as well.
        /// </summary>
        private static Step On<T>(Action<T> act) where T : Form => new Step { Matches = f => f is T, Act = f => act((T)f) };

        /// <summary>
        /// The form is recognised by its runtime type name, MessageBoxForm. The step hands the
        /// form's caption to the callback and then closes the box with OK.
        /// </summary>
        private static Step OnMessageBox(Action<string> caption) => new Step { Matches = f => f.GetType().Name == "MessageBoxForm",
            Act = f => { caption(f.Text); f.DialogResult = DialogResult.OK; } };

        /// <summary>
        /// Runs start, which opens a modal dialog, and answers the dialogs that follow in the
        /// order given: a step acts once a modal form of its kind is on top. A failed step, or one
        /// left waiting for 30 s, closes the dialogs and fails the test.
        /// </summary>
        private static void Answer(Action start, params Step[] steps)
        {
            // Steps are consumed strictly in order. A form that does not match the head of the
            // queue is left alone, which lets wait dialogs that no step expects close by
            // themselves.
            Queue<Step> pending = new Queue<Step>(steps);
            Exception failure = null;
            Stopwatch watch = Stopwatch.StartNew();
            // A WinForms timer ticks on the UI thread, and it keeps ticking inside the nested
            // message loop that ShowDialog runs. That is how it sees the dialogs opened by start
            // while start is still blocked.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms lists forms in the order they were opened, so the last visible
                    // modal form is the dialog on top.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // After a failure or a timeout, each tick cancels the top dialog, so nested
                    // dialogs are closed one tick at a time until start returns.
                    if (top != null && (failure != null || watch.Elapsed.TotalSeconds > 30))
                        top.DialogResult = DialogResult.Cancel;
                    else if (top != null && pending.Count > 0 && pending.Peek().Matches(top))
                    {
                        // The step is dequeued before it runs, so a later tick cannot match it a
                        // second time while it is still acting.
                        Step step = pending.Dequeue();
                        // BeginInvoke runs the action after the tick returns. If the action opens
                        // another modal dialog, it blocks in that dialog's loop while the timer
                        // keeps answering.
                        top.BeginInvoke((Action)(() =>
                        {
                            // Only the first exception is kept. Once it is set, the tick handler
                            // starts cancelling dialogs.
                            try { step.Act(top); }
                            catch (Exception ex) { failure = failure ?? ex; }
                        }));
                    }
                };
                timer.Start();
                // start blocks until its outermost dialog closes. The timer is disposed only after
                // that.
                start();
            }
            // A step's exception is thrown again here, wrapped, on the test's thread, because it
            // was caught inside the dialog's loop.
            if (failure != null)
                throw new Exception("A dialog step failed", failure);
            // Fails the test if dialogs closed before every step had found its form.
            Assert.Empty(pending);
        }

        /// <summary>
        /// Searches all descendants by name, and requires exactly one match.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// The combo holds MatrixPin items, and the one whose UserName matches is selected. The
        /// call fails unless exactly one item matches.
        /// </summary>
        private static void Select(ComboBox box, string userName) => box.SelectedItem = box.Items.Cast<MatrixPin>().Single(p => p.UserName == userName);

        [Fact]
        public void RouteEditorChangesTheRouteAndItsResetEntryRemovesIt()
        {
            // Row 1 has no route at the start, so the first edit creates a route and the second
            // one removes it.
            using (Router router = new Router())
            {
                // Row 1 is the Record output, which carries nothing yet.
                Answer(() => router.DoubleClick(1), On<EditCommutation>(editor =>
                {
                    // The input list holds the reset entry first, then the inputs ordered by name.
                    // The output list leaves out the unroutable Monitor.
                    ComboBox input = Find<ComboBox>(editor, "InputPinItemsComboBox");
                    Assert.Equal(new[] { "ResetSmall", "Phone", "Studio 1", "Studio 2" }, input.Items.Cast<MatrixPin>().Select(p => p.UserName));
                    Assert.DoesNotContain("Monitor", Find<ComboBox>(editor, "OutputPinItemsComboBox").Items.Cast<MatrixPin>().Select(p => p.UserName));
                    Select(input, "Studio 2");
                    // SelectedValue yields the pin's Id, IN2, while the list shows UserName.
                    Assert.Equal("IN2", input.SelectedValue);
                    Find<Button>(editor, "ApplyBtn").PerformClick();
                }));
                // The grid changes only after the matrix confirms the route, so the test waits
                // instead of asserting at once.
                WaitFor(() => router.Cell(1, 0) == "Studio 2");

                Answer(() => router.DoubleClick(1), On<EditCommutation>(editor =>
                {
                    ComboBox input = Find<ComboBox>(editor, "InputPinItemsComboBox");
                    // When opened on a routed output, the editor preselects the input that output
                    // carries now.
                    Assert.Equal("Studio 2", ((MatrixPin)input.SelectedItem).UserName);
                    // Index 0 is the ResetSmall entry, so applying it removes the route.
                    input.SelectedIndex = 0;
                    Find<Button>(editor, "ApplyBtn").PerformClick();
                }));
                WaitFor(() => router.Cell(1, 0) == "");
                // Checks the matrix itself, not just the grid, to show that OUT2 has no route
                // left.
                Assert.DoesNotContain(router.Matrix.Commutations, route => route.OutputPin.Id == "OUT2");
            }
        }

        [Fact]
        public void MacroIsCreatedChangedAndDeletedUnderTheWaitDialog()
        {
            // A reply delay of 300 keeps each wait dialog open across several 100 ms timer ticks,
            // so the wait step can see it.
            using (Router router = new Router(300))
            {
                List<string> waits = new List<string>();
                // Records the caption of each wait dialog, so the order of requests can be checked
                // at the end.
                Step wait = On<AsyncRequestForm>(form => waits.Add(form.Text));
                Func<MacrosSettings, DataGridView> grid = form => Find<DataGridView>(form, "MacrosGridView");
                Func<MacrosSettings, string, ToolStripItem> tool = (form, name) => Find<ToolStrip>(form, "toolStrip1").Items[name];
                // Order of dialogs: loading wait, list, add, editor, saving wait, list, edit,
                // editor, saving wait, list, remove, warning box, deleting wait, then the list
                // closed with Cancel.
                Answer(() => router.Tool("Macros").PerformClick(), wait,
                    On<MacrosSettings>(form => tool(form, "AddMarcosToolStripButton").PerformClick()),
                    On<MacrosEdit>(edit =>
                    {
                        edit.Controls.OfType<TextBox>().Single().Text = "Evening";
                        // Checks the first item in the list, so the new macro holds that one
                        // entry.
                        edit.Controls.OfType<CheckedListBox>().Single().SetItemChecked(0, true);
                        ((Button)edit.AcceptButton).PerformClick();
                    }), wait,
                    On<MacrosSettings>(form =>
                    {
                        Assert.Equal(new[] { "Evening", "Morning show" }, grid(form).Rows.Cast<DataGridViewRow>().Select(r => ((ICustomItem)r.DataBoundItem).UserName));
                        // Row 1 holds Morning show, the macro from the configuration.
                        DataGridViewHelper.SelectRow(grid(form), 1);
                        tool(form, "EditMacrosToolStripButton").PerformClick();
                    }),
                    On<MacrosEdit>(edit =>
                    {
                        edit.Controls.OfType<TextBox>().Single().Text = "Morning long";
                        ((Button)edit.AcceptButton).PerformClick();
                    }), wait,
                    On<MacrosSettings>(form =>
                    {
                        // Row 0 holds Evening here, and the final check shows that this is the row
                        // deleted.
                        DataGridViewHelper.SelectRow(grid(form), 0);
                        tool(form, "RemoveMacrosToolStripButton").PerformClick();
                    }), OnMessageBox(caption => Assert.Equal("Warning", caption)), wait,
                    On<MacrosSettings>(form => Find<Button>(form, "CancelBtn").PerformClick()));
                // One load, two saves (the create and the rename) and one delete, each under its
                // own wait dialog.
                Assert.Equal(new[] { "DataLoading", "DataSaving", "DataSaving", "DataDeleting" }, waits);

                List<string> names = null;
                // The loading wait dialog is not in the queue. The single step waits for the list
                // form and acts on it once it appears.
                Answer(() => router.Tool("Macros").PerformClick(), On<MacrosSettings>(form =>
                {
                    names = grid(form).Rows.Cast<DataGridViewRow>().Select(r => ((ICustomItem)r.DataBoundItem).UserName).ToList();
                    form.DialogResult = DialogResult.OK;
                }));
                // Only the renamed Morning long is left, so the rename and the delete both reached
                // the matrix.
                Assert.Equal(new[] { "Morning long" }, names);
            }
        }

        [Fact]
        public void ViewDirectionBackPutsOutputsFirst()
        {
            using (Router router = new Router())
            {
                Answer(() => router.Tool("View").PerformClick(), On<RouterManualUISettings>(view =>
                {
                    // The back view option changes the column order when it is saved.
                    Find<RadioButton>(view, "backViewCheckBtn").Checked = true;
                    Find<Button>(view, "SaveBtn").PerformClick();
                }));
                Assert.Equal("Output", router.Grid.Columns[0].HeaderText);
                // Row 0 now reads the output first and its input second, with Studio 1 coming from
                // the configured route IN1 to OUT1.
                Assert.Equal(new[] { "On air", "Studio 1" }, new[] { router.Cell(0, 0), router.Cell(0, 1) });
                Answer(() => router.Tool("View").PerformClick(), On<RouterManualUISettings>(view =>
                {
                    // Opening the dialog again shows the saved choice, and the second dialog is
                    // cancelled so nothing is saved.
                    Assert.True(Find<RadioButton>(view, "backViewCheckBtn").Checked);
                    view.DialogResult = DialogResult.Cancel;
                }));
            }
        }

        [Fact]
        public void PickedDateIsShownAndPickedAgain()
        {
            using (Router router = new Router())
            {
                // A date other than today, so the label has to change to match.
                DateTime date = DateTime.Today.AddDays(3);
                Answer(() => router.Tool("Date").PerformClick(), On<DateSelector>(selector =>
                {
                    selector.SelectedDateTime = date;
                    Find<Button>(selector, "SaveButton").PerformClick();
                }));
                // The panel shows the chosen date as a toolbar label in short date format.
                Assert.Contains(router.Panel.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripLabel>(), label => label.Text == date.ToShortDateString());
                Answer(() => router.Tool("Date").PerformClick(), On<DateSelector>(selector =>
                {
                    // The selector opens on the date picked last time.
                    Assert.Equal(date, selector.SelectedDateTime);
                    selector.DialogResult = DialogResult.Cancel;
                }));
            }
        }

        [Fact]
        public void IndicatorDrawsTheLevelsAndSwitchesPfl()
        {
            using (Router router = new Router())
            {
                // The first indicator belongs to IN1, Studio 1, the only input with a level line
                // in the configuration.
                IndicatorlViewCtrl studio1 = router.Panel.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<IndicatorlViewCtrl>().First();
                // Reads private fields of the indicator through reflection, because the test
                // checks its inner state.
                Func<string, object> field = name => typeof(IndicatorlViewCtrl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(studio1);
                MeterData meter = (MeterData)field("meterData");
                // Waits until both channels of the meter data are above -100, that is, until
                // levels have arrived.
                WaitFor(() => meter.LeftChannel.Bar > -100 && meter.RightChannel.Peak > -100);

                // Row 2 is the PFL output.
                ToolStripItem pfl = Find<ToolStrip>(studio1, "PflToolbar").Items[0];
                // Turning PFL on routes Studio 1 to row 2, the PFL output. Turning it off clears
                // the route again.
                pfl.PerformClick();
                WaitFor(() => (bool)field("pflIsActive") && router.Cell(2, 0) == "Studio 1");
                pfl.PerformClick();
                WaitFor(() => !(bool)field("pflIsActive") && router.Cell(2, 0) == "");
            }
        }

        [Fact]
        public void ServiceMenuActionOpensTheCommonSettingsOfThePflOutput()
        {
            using (Router router = new Router())
            {
                // The first item of the main window's menu strip holds the service entries, and
                // this plugin adds exactly one of them.
                ToolStripMenuItem service = (ToolStripMenuItem)router.Window.Controls.OfType<MenuStrip>().Single().Items[0];
                Answer(() => service.DropDownItems.Cast<ToolStripItem>().Single().PerformClick(), On<CmnPlugSettingsForm>(settings =>
                {
                    ComboBox output = settings.Controls.OfType<ComboBox>().Single();
                    // The form preselects the pfl_output from the configuration, OUT3, whose
                    // UserName is PFL.
                    Assert.Equal("PFL", ((MatrixPin)output.SelectedItem).UserName);
                    Select(output, "Record");
                    ((Button)settings.AcceptButton).PerformClick();
                }));
                // The choice is saved to the PFL setting held by
                // RouterMatrixManager.SettingsManager, as the id of the destination pin.
                Assert.Equal("OUT2", RouterMatrixManager.SettingsManager.Settings.CurrentPfl.DstPin.Id);

                // Sited under a MainHotKeys- name rather than the MainMenu.Service- name used in
                // the configuration, the same class offers no actions.
                CmnPlugSettings hotKeys = new CmnPlugSettings();
                hotKeys.SetSite(new PluginSite("MainHotKeys-RouterManualControl.CmnSettings.CmnPlugSettings", Path.GetTempPath()));
                Assert.Empty(hotKeys.GetActionsFor(null));
            }
        }

        [Fact]
        public void WaitDialogTakesOnlyTheReplyToItsOwnRequest()
        {
            // The delay keeps the reply to M2 in flight while the wait dialog for M3 is open.
            using (Router router = new Router(300))
            {
                ICustomItemManager macros = router.Matrix.MacrosManager;
                // Issued first, so its reply can reach the dialog before the reply it is waiting
                // for.
                macros.TrySaveItem(new MacrosItem { Id = "M2", UserName = "Other", State = ItemState.Creating });
                using (AsyncRequestForm wait = new AsyncRequestForm(macros, AsyncEventType.SaveData,
                    new MacrosItem { Id = "M3", UserName = "Mine", State = ItemState.Creating }))
                {
                    // The dialog closes with OK, and its result is M3, so the earlier reply for M2
                    // was passed over.
                    Assert.Equal(DialogResult.OK, wait.ShowDialog());
                    Assert.Equal("M3", ((ICustomItem)wait.ReplyResult.SpecifyResult).Id);
                }
            }
        }

        [Fact]
        public void RefusedRequestEndsInTheErrorMessageAndKeepsTheItems()
        {
            using (Router router = new Router())
            {
                ICustomItemManager macros = router.Matrix.MacrosManager;
                // Waits until the configured macro M1 has loaded, so the last check compares
                // against a full list.
                WaitFor(() => macros.Items.Collections().Count == 1);
                // M9 does not exist in the matrix, so the remove request is refused.
                List<ICustomItem> unknown = new List<ICustomItem> { new MacrosItem { Id = "M9", UserName = "Gone", State = ItemState.Removing } };
                using (AsyncRequestForm wait = new AsyncRequestForm(macros, AsyncEventType.RemoveData, unknown))
                {
                    // A refused request shows an Error message box, and once it is answered the
                    // dialog returns Cancel.
                    Answer(() => Assert.Equal(DialogResult.Cancel, wait.ShowDialog()), OnMessageBox(caption => Assert.Equal("Error", caption)));
                    // The reply is an ErrorResult whose text names the missing item.
                    Assert.Equal("No item M9", ((IReplyError)((ErrorResult)wait.ReplyResult).SpecifyResult).Text);
                }
                // The failed remove leaves the list untouched, with M1 still its only item.
                Assert.Equal("M1", macros.Items.Collections().Single().Id);
            }
        }
    }
}
