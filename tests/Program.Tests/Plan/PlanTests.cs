/*
 * Drives the plan plugin's window through its real menus, dialogs and controls, then checks the
 * grid lines, the saved XML plan file, the Excel export and the plans list. Each test gets a fresh
 * folder and plugin host from the constructor, and Dispose tears down timers, leftover forms and
 * the host. Modal dialogs are answered by Answer, which polls Application.OpenForms on a timer.
 * Because a modal dialog blocks the caller until it closes, the answer has to be queued before the
 * click or drop that opens the dialog. Drop builds intervals by passing a channel-tree source to a
 * grid line's SetInterval.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ClosedXML.Excel;
using Solrovan.Events;
using Solrovan.ManagedPlugins.Plan;
using Solrovan.PlanGrid;
using Solrovan.PlanGrid.Excel;
using Solrovan.PlanGrid.RetranslationPlanGrid;
using Xunit;

namespace Program.Tests.Plan
{
    /// <summary>
    /// The plan plugin's configuration: two outputs (Air 1 with reserve, Air 2 without) and two
    /// inputs.
    /// </summary>
    public static class PlanConfig
    {
        /// <summary>
        /// The configuration line that loads the plan plugin by type name; HostFixture.Start gets
        /// it followed by Lines, so it has to end with a newline.
        /// </summary>
        public const string Plugin = "plugin Plan-Solrovan.ManagedPlugins.Plan.RetranslationPlanPlugin Solrovan.ManagedPlugins.Plan.RetranslationPlanPlugin,Solrovan.ManagedPlugins\n";

        /// <summary>
        /// Writes the plugin settings as key-value lines, each ending in a newline. Only out00 gets
        /// a reserve key, and reserve false writes 0 rather than dropping the key.
        /// </summary>
        public static string Lines(string folder, bool reserve = true)
        {
            // The verbatim part keeps its line breaks and doubled quotes, so each setting sits on
            // its own line and user names with spaces stay quoted.
            return "PlansPath \"" + folder + "\"\n" + @"outs\count 2
outs\out00\name out1
outs\out00\user_name ""Air 1""
outs\out00\switch 1
outs\out00\reserve " + (reserve ? 1 : 0) + @"
outs\out01\name out2
outs\out01\user_name ""Air 2""
outs\out01\switch 1
srcs\count 2
srcs\src00\name studio1
srcs\src00\user_name ""Studio 1""
srcs\src01\name studio2
srcs\src01\user_name ""Studio 2""
";
        }

        /// <summary>
        /// The plan description that the plugin builds from the same lines.
        /// </summary>
        public static SwitchPlanInfo Info(string folder, bool reserve = true)
        {
            // Rebuilds the same settings as an event, the input SwitchPlanInfo.CreateFromEvent
            // reads, so a saved plan can be loaded without the running plugin.
            IEvent config = EventManager.CreateDigiEvent();
            foreach (string line in Lines(folder, reserve).Split('\n'))
            {
                string[] strings = PluginHost.SplitLine(line);
                // Only lines that split into exactly a key and a value become settings.
                if (strings.Length == 2)
                    config.SetValue(strings[0], strings[1]);
            }
            return SwitchPlanInfo.CreateFromEvent(config);
        }
    }

    /// <summary>
    /// The switch plan window as Program.exe loads it, driven through its menus and dialogs.
    /// </summary>
    public class PlanTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test instance (xUnit creates one instance per test), so plans
        /// saved by one test never appear in another test's plans list.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "Program.Tests", Guid.NewGuid().ToString("N"));
        private readonly PluginHost Host;
        private readonly RetranslationPlanPlugin Plan;
        /// <summary>
        /// The top-level form that hosts the plugin; Dispose leaves it out of the sweep of open
        /// forms and disposes it separately.
        /// </summary>
        private readonly Form Window = new Form { Width = 1000, Height = 600 };
        /// <summary>
        /// Every timer that Answer starts, so Dispose can remove those whose dialog never appeared
        /// before they fire into the next test.
        /// </summary>
        private readonly List<Timer> Timers = new List<Timer>();

        public PlanTests()
        {
            Host = HostFixture.Start(PlanConfig.Plugin + PlanConfig.Lines(Folder));
            // The configuration names a single plugin, so Plugins[0] is the plan plugin.
            Plan = (RetranslationPlanPlugin)Host.Plugins[0].Plugin;
            Plan.CreateChildWnd(Window);
            Plan.Dock = DockStyle.Fill;
            // Showing the window matters for Named: WinForms reports Visible as false for every
            // control whose parent form is hidden, so nothing would match.
            Window.Show();
        }

        public void Dispose()
        {
            // Timers go first, so none of them ticks while forms are being disposed.
            foreach (Timer timer in Timers)
                timer.Dispose();
            // ToList takes a snapshot, because disposing a form removes it from
            // Application.OpenForms while it is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Window).ToList())
                form.Dispose();
            Window.Dispose();
            // The host is shut down last, after every form that could still use the plugin is
            // gone.
            Host.Shutdown();
        }

        /// <summary>
        /// Depth-first, pre-order walk of every control below root, not including root itself, so
        /// First returns the outermost match in Controls order.
        /// </summary>
        private static IEnumerable<T> Find<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T found in Find<T>(child))
                    yield return found;
            }
        }

        private static T Named<T>(Control root, string name) where T : Control
        {
            // Also requires Visible, so a control inside a hidden container is never picked; First
            // throws when nothing matches.
            return Find<T>(root).First(c => c.Name == name && c.Visible);
        }

        /// <summary>
        /// Walks the menu strip by item text, one level per string: ("Plan", "Save") finds Plan
        /// among the top items and then Save in its drop-down. Returns the last item found; a path
        /// that continues past a non-menu item gets null items and throws.
        /// </summary>
        private ToolStripItem Menu(params string[] path)
        {
            ToolStripItemCollection items = Find<MenuStrip>(Plan).First().Items;
            ToolStripItem item = null;
            foreach (string text in path)
            {
                item = items.Cast<ToolStripItem>().First(i => i.Text == text);
                items = (item as ToolStripMenuItem)?.DropDownItems;
            }
            return item;
        }

        /// <summary>
        /// Answers the next dialog of type T (that matches, if given) once it is shown.
        /// </summary>
        private void Answer<T>(Action<T> answer, Func<T, bool> matches = null) where T : Form
        {
            // Polls every 100 ms. Tick runs on the UI thread through the modal dialog's own
            // message loop, so it can find and operate a dialog that a blocking ShowDialog opened.
            Timer timer = new Timer { Interval = 100 };
            Timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                // Only a visible modal form counts, so the main window and modeless forms are
                // never answered; matches narrows a general type such as Form, for example to a
                // box with a given caption.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && (matches == null || matches(f)));
                if (form == null)
                    return;
                // Disposed before the answer runs, so an answer that opens a nested dialog cannot
                // be reentered by this timer; each call answers exactly one dialog.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// The date checkbox is unticked when no date is given, and the picker is only set when a
        /// date is given; AcceptButton then closes the dialog.
        /// </summary>
        private static void NamePlan(frmInputName form, string name, bool active, DateTime? date)
        {
            Named<TextBox>(form, "txtName").Text = name;
            Named<CheckBox>(form, "chkActive").Checked = active;
            Named<CheckBox>(form, "chkDate").Checked = date.HasValue;
            if (date.HasValue)
                Named<DateTimePicker>(form, "dtpDate").Value = date.Value;
            form.AcceptButton.PerformClick();
        }

        private PlanGridLine Line(DayType day, string output)
        {
            // GetDayPlan returns null once the plan is closed, so Line can only be used while the
            // day's grid is open.
            return PlansControl.GetDayPlan(day).GetLine(output);
        }

        private PlansByDay PlansControl
        {
            get { return Find<PlansByDay>(Plan).First(); }
        }

        /// <summary>
        /// Drops a source of the channel tree on a line at the given time, as a drag does, and
        /// answers the interval dialog.
        /// </summary>
        private void Drop(DayType day, string output, int axis, int source, TimeSpan begin, Action<frmSetInterval> answer)
        {
            // Tree nodes: the first level is an axis and the second a source, whose Tag holds its
            // ISourceInfo. In these tests axis 0 makes input intervals and axis 1 makes reserve
            // intervals.
            TreeView channels = Find<TreeView>(Find<PlaneChannelsTree>(Plan).First()).First();
            ISourceInfo info = (ISourceInfo)channels.Nodes[axis].Nodes[source].Tag;
            // Queued before SetInterval, because that call opens the interval dialog modally and
            // returns only after the timer has answered it.
            Answer(answer);
            Line(day, output).SetInterval(begin, new LineIntervalData(info.ParentAxis.Type, TimeSpan.MinValue,
                info.UserName, null, info.BackgroundColor, info), true, true);
        }

        /// <summary>
        /// Chooses the input by its display text. The comment box is the txtComment inside a
        /// ReservedChannel, and this lookup does not check Visible.
        /// </summary>
        private static void PickInput(frmSetInterval form, string input, string comment)
        {
            ComboBox channel = Named<ComboBox>(form, "cmbChannel");
            channel.SelectedItem = channel.Items.Cast<object>().First(i => i.ToString() == input);
            Find<TextBox>(form).First(t => t.Name == "txtComment" && t.Parent is ReservedChannel).Text = comment;
            form.AcceptButton.PerformClick();
        }

        /// <summary>
        /// A Monday plan: Air 1 takes Studio 2 at 08:00 (picked in the dialog over the dropped
        /// Studio 1) and disables reserve at 00:00; saved as "Week" from 2024-01-01.
        /// </summary>
        private string MakeWeekPlan(bool active = true)
        {
            // The Monday grid is opened first, because Line needs that day's plan to exist.
            Menu("Days", "Monday").PerformClick();
            Drop(DayType.Monday, "out1", 0, 0, new TimeSpan(8, 0, 0), f => PickInput(f, "Studio 2", "News"));
            Drop(DayType.Monday, "out1", 1, 0, TimeSpan.Zero, f =>
            {
                Named<CheckBox>(f, "chkReserved").Checked = false;
                f.AcceptButton.PerformClick();
            });
            // Saving a plan that has no name asks for one, so the answer is queued before the
            // click; the file is then named after the plan, Week.plan.
            Answer<frmInputName>(f => NamePlan(f, "Week", active, new DateTime(2024, 1, 1)));
            Menu("Plan", "Save").PerformClick();
            return Path.Combine(Folder, "Week.plan");
        }

        [Fact]
        public void PlanMadeInTheGridIsSavedWithItsIntervals()
        {
            // The second Save has no answer queued, so a name dialog would block the test; passing
            // means the save goes to the same file without asking.
            string file = MakeWeekPlan();

            LineIntervalData input = Line(DayType.Monday, "out1").IntervalsList["input"].Values.Single();
            Assert.Equal("Studio 2", input.UserName);
            Assert.Equal("Disable reserve", Line(DayType.Monday, "out1").IntervalsList["reserve"].Values.Single().UserName);

            // An edit after the save goes to the same file without asking for a name.
            Drop(DayType.Monday, "out2", 0, 0, new TimeSpan(20, 0, 0), f => f.AcceptButton.PerformClick());
            Menu("Plan", "Save").PerformClick();

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal("True", doc.DocumentElement.GetAttribute("active"));
            // The file stores the source's internal name, studio2, while the grid shows the user
            // name Studio 2.
            Assert.Equal("studio2", ((XmlElement)doc.SelectSingleNode("plan/day[@type='Monday']/line[@uid='out1']/interval[@axis='input']")).GetAttribute("source"));
            Assert.Equal("News", ((XmlElement)doc.SelectSingleNode("plan/day/line[@uid='out1']/interval[@axis='input']")).GetAttribute("comment"));
            // Saved as reserve False because that interval's dialog unticked chkReserved.
            Assert.Equal("False", ((XmlElement)doc.SelectSingleNode("plan/day/line[@uid='out1']/interval[@axis='reserve']")).GetAttribute("reserve"));
            Assert.Equal("20:00:00", ((XmlElement)doc.SelectSingleNode("plan/day/line[@uid='out2']/interval")).GetAttribute("begin"));
        }

        [Fact]
        public void IntervalTreeDropsTheRemovedIntervalAndOpensTheRowMenu()
        {
            Menu("Days", "Monday").PerformClick();
            Drop(DayType.Monday, "out1", 0, 0, new TimeSpan(8, 0, 0), f => f.AcceptButton.PerformClick());
            Drop(DayType.Monday, "out1", 0, 1, new TimeSpan(12, 0, 0), f => f.AcceptButton.PerformClick());
            PlanGridLine line = Line(DayType.Monday, "out1");
            line.RemoveInterval(line.IntervalsList["input"].Values[1]);

            TreeView tree = Find<TreeView>(PlansControl.GetDayPlan(DayType.Monday)).First(t => t.Name == "treePlanData");
            // Nodes[0].Nodes[0] is taken here as the input axis of the first line.
            TreeNode input = tree.Nodes[0].Nodes[0];
            Assert.Equal(new[] { "[08:00:00] Studio 1" }, input.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // A right click on an interval opens its row's menu.
            tree.ExpandAll();
            // The bounds are read after ExpandAll, so the child node has been laid out with real
            // bounds to click inside.
            Rectangle bounds = input.Nodes[0].Bounds;
            // OnMouseClick is protected, so reflection calls it with a right click 2 px inside the
            // node.
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + 2, 0) });
            ContextMenuStrip menu = (ContextMenuStrip)typeof(PlanGridLine).GetField("cmnuPeriod", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(line);
            Assert.True(menu.Visible);
            menu.Close();
        }

        [Fact]
        public void PlansListActivatesAndOpensASavedPlan()
        {
            string file = MakeWeekPlan(false);
            Menu("Plan", "Close").PerformClick();
            Assert.Null(PlansControl.GetDayPlan(DayType.Monday));

            Answer<frmPlansList>(list =>
            {
                ListViewItem row = Find<ListView>(list).First().Items.Cast<ListViewItem>().Single();
                // Each list row holds the start date as yyyy.MM.dd and then the name.
                Assert.Equal(new[] { "2024.01.01", "Week" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Equal(0, row.ImageIndex);
                row.Focused = true;
                row.Selected = true;
                // Edit opens the name dialog, so its answer is queued inside this answer, before
                // the click.
                Answer<frmInputName>(f => NamePlan(f, "Week", true, new DateTime(2024, 1, 1)));
                Named<Button>(list, "btnEdit").PerformClick();
                Assert.Equal(1, row.ImageIndex);
                Named<Button>(list, "btnOpen").PerformClick();
            });
            Menu("Plan", "Plans list...").PerformClick();

            Assert.Equal("Studio 2", Line(DayType.Monday, "out1").IntervalsList["input"].Values.Single().UserName);
            string name; bool active; DateTime date;
            RetranslationPlan.GetPlanItem(file, out name, out active, out date);
            Assert.True(active);

            // A failed second "Week (Copy)" keeps the first; Delete is off while the active plan is among the selected rows.
            Menu("Plan", "Close").PerformClick();
            // Read while the list is open and asserted after the menu click returns.
            bool delete_enabled = true;
            Answer<frmPlansList>(list =>
            {
                ListView view = Find<ListView>(list).First();
                // Selects every row with that name and clears none, so pick("Week") followed by
                // pick("Week (Copy)") leaves both rows selected.
                Action<string> pick = plan =>
                {
                    foreach (ListViewItem row in view.Items.Cast<ListViewItem>().Where(r => r.SubItems[1].Text == plan))
                        row.Focused = row.Selected = true;
                };
                ToolStripItem save_as = view.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Save as ...");
                pick("Week");
                // The first Save as accepts the name the dialog suggests, and the file check below
                // expects that to be Week (Copy).
                Answer<frmInputName>(f => f.AcceptButton.PerformClick());
                save_as.PerformClick();
                pick("Week");
                Answer<frmInputName>(f => f.AcceptButton.PerformClick());
                // The second Save as of the same name must bring up a box captioned Warning; OK
                // dismisses it.
                Answer<Form>(box => box.DialogResult = DialogResult.OK, box => box.Text == "Warning");
                save_as.PerformClick();
                pick("Week");
                pick("Week (Copy)");
                // Week was made active in the first part, so with it among the selected rows
                // Delete must be disabled.
                delete_enabled = Named<Button>(list, "btnDelete").Enabled;
                list.DialogResult = DialogResult.Cancel;
            });
            Menu("Plan", "Plans list...").PerformClick();
            Assert.True(File.Exists(Path.Combine(Folder, "Week (Copy).plan")));
            Assert.False(delete_enabled);
        }

        [Fact]
        public void PreviewShowsThePlanInForceOnTheChosenDate()
        {
            MakeWeekPlan();
            Menu("Plan", "Plan view...").PerformClick();
            // Single finds the preview right after the click, so Plan view opens it without
            // blocking; no Answer is needed.
            Form preview = Application.OpenForms.OfType<frmRetranslationPlanPreview>().Single();
            Find<DateTimePicker>(preview).First().Value = new DateTime(2024, 1, 8, 12, 0, 0);

            Assert.Equal("Plan view: Week", preview.Text);
            PlanGridLine line = Find<PlanGridLine>(preview).First(l => l.Name == "out1");
            Assert.Equal("Studio 2", line.IntervalsList["input"].Values.Single().UserName);

            // A date before the plan begins shows no plan.
            Find<DateTimePicker>(preview).First().Value = new DateTime(2023, 12, 25);
            Assert.Equal("Plan view: (no plan)", preview.Text);
        }

        [Fact]
        public void ExportWritesOneRowPerInterval()
        {
            string file = MakeWeekPlan();
            string xlsx = Path.Combine(Folder, "Week.xlsx");
            // Reloaded from the saved file with a description built from the same configuration
            // lines, apart from the running plugin.
            PlanData plan = RetranslationPlan.LoadPlan(file, PlanConfig.Info(Folder), null);
            using (frmToExcelProgress progress = new frmToExcelProgress())
            {
                progress.Show();
                plan.ExportToExcel(xlsx, progress);
            }

            using (XLWorkbook book = new XLWorkbook(xlsx))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                Assert.Equal("Week", sheet.Cell(1, 1).GetString());
                // Row 1 holds the title and rows 3 and 4 hold the input and reserve intervals, so
                // four rows in use means one row per interval.
                Assert.Equal(4, sheet.LastRowUsed().RowNumber());
                Assert.Equal(new[] { "Monday", "Air 1", "Inputs", "08:00:00", "Studio 2", "News" },
                    Enumerable.Range(1, 6).Select(c => sheet.Cell(3, c).GetString()));
                Assert.Equal("Disable reserve", sheet.Cell(4, 5).GetString());
            }
        }

        [Fact]
        public void CancellingTheNameOfAChangedPlanKeepsTheWindow()
        {
            Menu("Days", "Monday").PerformClick();
            Answer<Form>(question =>
            {
                Answer<frmInputName>(f => f.CancelButton.PerformClick());
                // Setting DialogResult closes the question; the name answer was queued first, so
                // its timer is already polling.
                question.DialogResult = DialogResult.Yes;
            });
            Assert.False(Plan.CanDestroyWindow());
            Assert.NotNull(PlansControl.GetDayPlan(DayType.Monday));
        }

        [Fact]
        public void RowHeightKeepsLinesInTheirRows()
        {
            Menu("Days", "Monday").PerformClick();
            // Changing the row height lays the lines out again; each must stay in the table row
            // given by its LineIndex.
            Plan.RowHeigth = 40;
            PlanGridLine line = Line(DayType.Monday, "out2");
            Assert.Equal(line.LineIndex, ((TableLayoutPanel)line.Parent).GetRow(line));
        }
    }
}
