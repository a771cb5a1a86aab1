/*
 * Drives the price-list screens of a started planner the way a user would: each test opens a
 * Session, answers dialogs in the handler passed to Run, and invokes the named click handlers with
 * Call. It then reads the saved result through DataAccessor in a fresh Session, so every assertion
 * sees what a restarted planner loads. NewName gives each list, network or plan its own name, so
 * reruns and seeded rows never collide. Select moves a grid's current row to the bound item a test
 * means, while NewScale and WithPriceLists set up the lists and the manager form that the tests
 * work on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MediaPlanner;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.StepTariffingGrid;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;

namespace Program.Tests.MediaPlanner.PriceLists
{
    /// <summary>
    /// The price lists, worked from MediaPlannerControl's Settings menu on the seeded test
    /// database; each change is read again by a restarted planner. Each test makes the lists it
    /// changes, so that the seeded ones stay as they are.
    /// </summary>
    public class PriceListTests
    {
        /// <summary>
        /// Starts a planner as admin, hands it to work, and shuts the host down in the finally
        /// block, so even a failing assertion inside work leaves no planner running. The value work
        /// returns is handed back after shutdown; this is how tests carry a result out of one
        /// planner and compare it with a later one.
        /// </summary>
        internal static T Session<T>(Func<MediaPlannerControl, T> work)
        {
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                return work(planner);
            }
            finally
            {
                host.Shutdown();
            }
        }

        internal static void Select(DataGridView grid, Func<object, bool> match)
        {
            // First throws when no row's bound item matches, so a missing list fails the test here
            // instead of acting on a wrong row. The match is given the row's DataBoundItem, not
            // the row itself.
            MediaPlannerControl.SetCurrentGridRow(grid, grid.Rows.Cast<DataGridViewRow>().First(r => match(r.DataBoundItem)).Index);
        }

        internal static string NewName(string prefix)
        {
            // The "N" format is 32 hex digits with no hyphens, and six of them give names such as
            // "Spring list 3f9a1c". The tests rely on these names being unique, because Stored
            // uses SingleOrDefault.
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        private static TariffScale NewScale(MediaPlannerControl planner, string name, int networkId, bool isDefault)
        {
            TariffScale scale = new TariffScale(planner.DataAccessor)
            {
                Name = name,
                Network = new Network { Id = networkId },
                BeginDate = new DateTime(2027, 1, 1),
                DefaultScale = isDefault
            };
            // AddTariffScale returns the new id, which is written back so that later lookups and
            // grid matches by Id find this list.
            scale.Id = planner.DataAccessor.AddTariffScale(scale);
            return scale;
        }

        private static int Insert(MediaPlannerControl planner, string sql, string name, int network = 0)
        {
            // Appends RETURNING id to the INSERT and reads the one cell of the first row, so the
            // caller gets the new key. Both parameters are always passed, whether or not the
            // statement names @network.
            return (int)planner.DataAccessor.Select(sql + " RETURNING id", new Dictionary<string, object> { { "name", name }, { "network", network } }).Rows[0][0];
        }

        /// <summary>
        /// Opens the price-list manager from the control (and closes it), then works one shown
        /// modeless, so that the dialogs it opens are modal ones that Run answers.
        /// </summary>
        private static void WithPriceLists(MediaPlannerControl planner, Action<TariffScaleSelectForm> work)
        {
            // Opens the manager through the control's own command first, so the menu path is
            // covered, and closes it as soon as Run hands it over.
            Run(() => Call(planner, "ShowPriceLists"), form => form.Close());
            using (TariffScaleSelectForm select = new TariffScaleSelectForm(planner))
            {
                // Shown modeless, the form keeps the test in control between clicks; using
                // disposes it when work returns or throws.
                select.Show();
                work(select);
            }
        }

        private static TariffScale Stored(string name)
        {
            // Reads in a separate Session, so the result is what a newly started planner loads.
            // SingleOrDefault gives null when no list has the name, which is how a deletion is
            // checked.
            return Session(p => p.DataAccessor.GetTariffScales(true).SingleOrDefault(s => s.Name == name));
        }

        [Fact]
        public void PriceListIsCreatedCopiedAndDeletedWhenUnused()
        {
            string name = NewName("Spring list");
            // Starts true, so the assertion below fails unless the button state was actually read.
            bool usedDeletable = true;
            Action<Form> dialogs = form =>
            {
                if (form is TariffScaleCreateForm create)
                {
                    // An empty name box means the dialog creates a new list. A filled one is the
                    // copy dialog, prefilled with the source name, so the copy gets that name plus
                    // " copy".
                    Get<TextBox>(create, "nameTextBox").Text = Get<TextBox>(create, "nameTextBox").Text.Length == 0 ? name : name + " copy";
                    Get<ComboBox>(create, "networkComboBox").SelectedIndex = 0;
                    // This begin date is the one asserted on the copy.
                    Get<DateTimePicker>(create, "beginDatePicker").Value = new DateTime(2027, 2, 1);
                    Call(create, "OkButton_Click", null, EventArgs.Empty);
                }
                else
                {
                    // Any other form is the editor that follows create or copy; the exchange rate
                    // of 2 set here is what the copy is checked for.
                    Get<TextBox>(form, "exchangeRateTextBox").Text = "2";
                    Call(form, "saveButton_Click", null, EventArgs.Empty);
                }
            };
            Session(planner =>
            {
                WithPriceLists(planner, select =>
                {
                    DataGridView grid = Get<DataGridView>(select, "tariffScalesGrid");
                    Run(() => Call(select, "createButton_Click", null, EventArgs.Empty), dialogs);
                    Select(grid, s => ((TariffScale)s).Name == name);
                    // Copies the list selected above; the " copy" list that Stored later finds
                    // shows that toolStripButton1 is the copy command.
                    Run(() => Call(select, "toolStripButton1_Click", null, EventArgs.Empty), dialogs);
                    // List 1 is a seeded list in use, and the remove button's Enabled state is
                    // captured while it is selected.
                    Select(grid, s => ((TariffScale)s).Id == 1);
                    usedDeletable = Get<ToolStripButton>(select, "removeScaleToolStripButton").Enabled;
                    Select(grid, s => ((TariffScale)s).Name == name);
                    // Deletes the new, unused list; the handler changes nothing in the
                    // confirmation it is given.
                    Run(() => Call(select, "deleteButton_Click", null, EventArgs.Empty), form => { });
                });
                return 0;
            });

            // The remove command is disabled for a list in use, and the unused one is gone.
            Assert.False(usedDeletable);
            Assert.Null(Stored(name));
            TariffScale copy = Stored(name + " copy");
            Assert.Equal(2m, copy.ExchangeRate);
            Assert.Equal(new DateTime(2027, 2, 1), copy.BeginDate);
            // A new list has a discount of each kind; the copy has them too.
            Assert.Equal(Session(p => p.DataAccessor.GetDiscountTypes().Count), Session(p => p.DataAccessor.GetDiscountValues(copy).Count));
        }

        [Fact]
        public void NetworkDefaultMappingAndPaymentTypeAreSaved()
        {
            string network = NewName("Radio Beta");
            TariffScale first = null, second = null;
            int schedule = 0;
            Session(planner =>
            {
                // A network and schedule of the test's own keep the filter and mapping checks
                // clear of seeded data; the schedule is named after the network plus " city".
                int networkId = Insert(planner, "INSERT INTO mp_networks (name) VALUES (@name)", network);
                schedule = Insert(planner, "INSERT INTO mp_schedules (network_id, name) VALUES (@network, @name)", network + " city", networkId);
                // first starts as the network's default list and second does not.
                first = NewScale(planner, network + " A", networkId, true);
                second = NewScale(planner, network + " B", networkId, false);
                WithPriceLists(planner, select =>
                {
                    // The network filter shows the network's lists alone.
                    ComboBox networks = Get<ComboBox>(select, "channelsComboBox");
                    // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
                    // handler is called by hand to apply the filter.
                    networks.SelectedItem = ((List<Network>)networks.DataSource).Single(n => n.Name == network);
                    Call(select, "schedulesComboBox_SelectionChangeCommitted", null, EventArgs.Empty);
                    DataGridView grid = Get<DataGridView>(select, "tariffScalesGrid");
                    // Both sides are sorted, because only which lists are shown is checked here,
                    // not their row order.
                    Assert.Equal(new[] { first.Id, second.Id }.OrderBy(i => i), grid.Rows.Cast<DataGridViewRow>().Select(r => ((TariffScale)r.DataBoundItem).Id).OrderBy(i => i));
                    Select(grid, s => ((TariffScale)s).Id == second.Id);
                    // Making second the default must take the flag away from first, as the asserts
                    // below show.
                    Call(select, "defaultScaleToolStripButton_Click", null, EventArgs.Empty);
                    // Selected again before the next command, so that command acts on the second
                    // list whatever the click did to the current row.
                    Select(grid, s => ((TariffScale)s).Id == second.Id);
                    Run(() => Call(select, "SelectDefaultPaymentTypeToolStripButton_Click", null, EventArgs.Empty), form =>
                    {
                        Get<ListBox>(form, "itemsListBox").SelectedIndex = 2;
                        form.DialogResult = DialogResult.OK;
                    });
                    Run(() => Call(select, "mappingScheduleStripButton_Click", null, EventArgs.Empty), form =>
                    {
                        DataGridView rows = Get<DataGridView>(form, "mapGrid");
                        // The mapping grid shows schedule names in column 0 and takes a list name
                        // in column 1; only the new schedule's row is changed.
                        rows.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == network + " city").Cells[1].Value = first.Name;
                        Call(form, "OkButton_Click", null, EventArgs.Empty);
                    });
                });
                return 0;
            });

            // first lost its default flag when second took it.
            Assert.False(Stored(first.Name).DefaultScale);
            TariffScale stored = Stored(second.Name);
            Assert.True(stored.DefaultScale);
            // Sorted by name, the third payment type is "Cash" (Id 2).
            Assert.Equal(2, stored.DefaultPaymentTypeId);
            // The mapping shows up twice: as the first list's DefaultSchedule and as a row pairing
            // the schedule id with the first list's id.
            Assert.Equal(network + " city", Stored(first.Name).DefaultSchedule);
            Assert.Contains(Session(p => p.DataAccessor.GetScheduleTariffScale()), m => m.ScheduleId == schedule && m.TariffScaleId == first.Id);
        }

        [Fact]
        public void PriceListEditSavesDatesRateBonusDiscountsAndSpotTypes()
        {
            string name = NewName("Summer list");
            TariffScale scale = null;
            Session(planner =>
            {
                scale = NewScale(planner, name, 1, false);
                // The form is given the list read again by id, not the object NewScale built, so
                // it edits what was stored.
                using (TariffScaleForm edit = new TariffScaleForm(new TariffScale(scale.Id, planner.DataAccessor), planner))
                {
                    edit.Show();
                    // Unticking unlimited is what makes the end date below count.
                    Get<CheckBox>(edit, "unlimitedTariffScaleCheckBox").Checked = false;
                    Get<DateTimePicker>(edit, "endDatePicker").Value = new DateTime(2027, 6, 30);
                    Get<TextBox>(edit, "exchangeRateTextBox").Text = "1.5";
                    Get<TextBox>(edit, "maxDiscountRateTextBox").Text = "20";
                    // The bonus limit is text, so "20%" is stored and read back exactly as given.
                    Get<TextBox>(edit, "maxBonusSpotsTextBox").Text = "20%";
                    Run(() => Call(edit, "CreateDiscountButton_Click", null, EventArgs.Empty), form =>
                    {
                        Get<TextBox>(form, "nameTextBox").Text = "Loyalty";
                        Get<TextBox>(form, "defaultTextBox").Text = "5";
                        Get<TextBox>(form, "maxTextBox").Text = "10";
                        Call(form, "OkButton_Click", null, EventArgs.Empty);
                    });
                    // AddNewSpotTypePage asks for spot types in a checklist. Ticking Announcement
                    // adds a tab with that text, whose first control is the TarificationControl
                    // found next.
                    Run(() => Call(edit, "AddNewSpotTypePage"), form =>
                    {
                        CheckedListBox list = Get<CheckedListBox>(form, "itemsListBox");
                        list.SetItemChecked(list.Items.IndexOf("Announcement"), true);
                        form.DialogResult = DialogResult.OK;
                    });
                    TarificationControl announcement = (TarificationControl)Get<TabControl>(edit, "SpotTypesTabControl").TabPages
                        .Cast<TabPage>().Single(p => p.Text == "Announcement").Controls[0];
                    // The enum value is used as the item index, so the combo's items must be in
                    // TarificationType order.
                    Get<ComboBox>(announcement, "tarificationTypeComboBox").SelectedIndex = (int)TarificationType.PerShow;
                    Call(announcement, "AddBaseCost");
                    // AddBaseCost adds one row to the bound list, and its cost is set through that
                    // list; it is the only base cost the asserts expect.
                    Get<BindingList<BaseCost>>(announcement, "baseCosts")[0].Cost = 700m;
                    // Everything above is stored only by this save.
                    Call(edit, "saveButton_Click", null, EventArgs.Empty);
                }
                return 0;
            });

            TariffScale stored = Stored(name);
            Assert.Equal(new DateTime(2027, 6, 30), stored.EndDate);
            Assert.Equal(1.5m, stored.ExchangeRate);
            Assert.Equal(20m, stored.MaxDiscountPercent);
            Assert.Equal("20%", stored.MaxBonusSpots);
            DiscountValue loyalty = Session(p => p.DataAccessor.GetDiscountValues(stored).Single(d => d.Name == "Loyalty"));
            Assert.Equal(5, loyalty.DefaultValue);
            Assert.Equal(10, loyalty.MaxValue);
            BaseCost cost = Session(p => p.DataAccessor.GetBaseCosts(stored).Single());
            Assert.Equal("Announcement", cost.ShowType.Name);
            Assert.Equal(TarificationType.PerShow, cost.TarificationType);
            Assert.Equal(700m, cost.Cost);
            // An edit is logged as a change of the price list, not as its creation.
            Assert.Equal("ChangeTariffScale", Session(p => (string)p.DataAccessor.Select(
                "SELECT action FROM mp_log WHERE text LIKE @text ORDER BY id DESC LIMIT 1", new Dictionary<string, object> { { "text", "%Edit tariff scale%" + name + "%" } }).Rows[0][0]));
        }

        [Fact]
        public void StepsAreAddedDraggedEditedAndRemovedInTheStepScale()
        {
            string name = NewName("Step list");
            TariffScale scale = null;
            List<string> afterEach = new List<string>();
            Session(planner =>
            {
                scale = NewScale(planner, name, 1, false);
                // The spot type gets one PerStep base cost and an empty step list, so the recorded
                // steps begin with the ones Add makes.
                planner.DataAccessor.SetTariffication(scale, planner.DataAccessor.GetSpotShowTypes()[0],
                    new List<BaseCost> { new BaseCost { TarificationType = TarificationType.PerStep, Cost = 1000m } }, new List<StepTariffingItem>());
                using (TariffScaleForm edit = new TariffScaleForm(new TariffScale(scale.Id, planner.DataAccessor), planner))
                {
                    edit.Show();
                    TarificationControl spot = (TarificationControl)Get<TabControl>(edit, "SpotTypesTabControl").TabPages[0].Controls[0];
                    StepScale steps = Get<StepScale>(spot, "stepScale");
                    // Records each state as min-max:ratio, for example "10-20:0.8", so the whole
                    // sequence can be compared at the end.
                    Action record = () => afterEach.Add(string.Join(" ", steps.GetStepTariffingItems().Select(s => s.MinDuration.ToString("0") + "-" + s.MaxDuration.ToString("0") + ":" + s.Ratio.ToString("0.0"))));
                    // Adding 10-20 at 0.8 leaves the rest at 1.0, giving 0-10, 10-20 and 20-32767.
                    Run(() => Call(steps, "Add_Click", null, EventArgs.Empty), form =>
                    {
                        TariffingItemForm step = (TariffingItemForm)form;
                        step.PeriodFrom = 10;
                        step.PeriodTo = 20;
                        step.Ratio = 0.8m;
                        Call(step, "OkButton_Click", null, EventArgs.Empty);
                    });
                    record();
                    // The mouse handlers are private and take (object, MouseEventArgs), so they
                    // are found by that signature and invoked with the scale as sender.
                    Action<string, MouseEventArgs> mouse = (handler, e) => typeof(StepScale).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance,
                        null, new[] { typeof(object), typeof(MouseEventArgs) }, null).Invoke(steps, new object[] { steps, e });
                    // The first bar's right edge (0-10 s at 5 px a second, from x 40) dragged 25 px right.
                    int axis = steps.Height - 60;
                    // Hovering with no button at x 90, which is 40 + 10 × 5, picks up the first
                    // bar's right edge. Moving to 115 with the left button held and then releasing
                    // sets that edge to (115 − 40) / 5 = 15 s, so the bars become 0-15 and 15-20.
                    mouse("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 90, axis - 10, 0));
                    mouse("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 115, axis - 10, 0));
                    mouse("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 115, axis - 10, 0));
                    record();
                    // The middle bar: its ratio edited, then removed.
                    mouse("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 125, axis - 10, 0));
                    // x 125 is (125 − 40) / 5 = 17 s, inside 15-20. The right click makes that bar
                    // the one Edit and Remove act on, and the context menu it opens is closed so
                    // the test can go on.
                    mouse("OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 125, axis - 10, 0));
                    Get<ContextMenuStrip>(steps, "ScaleContextMenu").Close();
                    Run(() => Call(steps, "Edit_Click", null, EventArgs.Empty), form =>
                    {
                        ((TariffingItemForm)form).Ratio = 0.9m;
                        Call(form, "OkButton_Click", null, EventArgs.Empty);
                    });
                    record();
                    // Removing the middle bar gives its span to the bar before it, leaving
                    // 0-20:1.0 and 20-32767:1.0.
                    Call(steps, "Remove_Click", null, EventArgs.Empty);
                    record();
                    // Only this save is stored. The steps added after it are discarded with the
                    // form, so the database keeps the maximums 20 and 32767.
                    Call(edit, "saveButton_Click", null, EventArgs.Empty);
                    // A step over the whole range, the dialog's default, replaces three or more steps.
                    foreach (short from in new short[] { 25, 0 })
                        Run(() => Call(steps, "Add_Click", null, EventArgs.Empty), form =>
                        {
                            ((TariffingItemForm)form).PeriodFrom = from;
                            ((TariffingItemForm)form).PeriodTo = from == 0 ? short.MaxValue : (short)30;
                            ((TariffingItemForm)form).Ratio = 0.5m;
                            Call(form, "OkButton_Click", null, EventArgs.Empty);
                        });
                    // Adding 25-30 first splits the scale further; the step over the whole range
                    // then leaves the single bar 0-32767:0.5.
                    record();
                }
                return 0;
            });

            Assert.Equal(new[] { "0-10:1.0 10-20:0.8 20-32767:1.0", "0-15:1.0 15-20:0.8 20-32767:1.0", "0-15:1.0 15-20:0.9 20-32767:1.0", "0-20:1.0 20-32767:1.0", "0-32767:0.5" }, afterEach);
            // GetSpotShowTypes()[0] is the same spot type the steps were set for.
            Assert.Equal(new[] { 20m, 32767m }, Session(p => p.DataAccessor.GetStepTariffingItems(scale, p.DataAccessor.GetSpotShowTypes()[0].Id).Select(s => s.MaxDuration).ToArray()));
        }

        [Fact]
        public void UsedPriceListIsSavedAsANamedCopyAndKeepsItsDiscounts()
        {
            string name = NewName("Copy of used");
            DiscountValue seasonal = null;
            List<string> messages = Session(planner =>
            {
                // Seasonal is added to seeded list 1, which is in use, with discount type 2.
                seasonal = new DiscountValue { Name = "Seasonal", Type = planner.DataAccessor.GetDiscountTypes().Single(t => t.Id == 2), TariffScale = new TariffScale(1, planner.DataAccessor) };
                seasonal.Id = planner.DataAccessor.AddDiscountValue(seasonal);
                // The editor works on list 1 itself; saving a list in use asks for a name and
                // stores a copy instead.
                TariffScale used = new TariffScale(1, planner.DataAccessor);
                // Run wraps the whole editor session, so the second handler answers the name
                // dialog the save opens, and the messages Run collects become the Session's
                // result.
                return Run(() =>
                {
                    using (TariffScaleForm edit = new TariffScaleForm(used, planner))
                    {
                        edit.Show();
                        // The discount grid's rows are bound to wrapper objects whose GetValue
                        // gives the DiscountValue that is compared with seasonal.
                        Select(Get<DataGridView>(edit, "discountsGrid"), d => d.GetType().GetMethod("GetValue").Invoke(d, null).Equals(seasonal));
                        Call(edit, "deleteDiscountBtn_Click", null, EventArgs.Empty);
                        Call(edit, "saveButton_Click", null, EventArgs.Empty);
                    }
                }, form =>
                {
                    Get<TextBox>(form, "valueTextBox").Text = name;
                    Call(form, "OkButton_Click", null, EventArgs.Empty);
                });
            });

            // The save raises exactly one message.
            Assert.Single(messages);
            // List 1 keeps Seasonal, because the deletion went into the copy alone.
            Assert.Contains(Session(p => p.DataAccessor.GetDiscountValues(new TariffScale(1, p.DataAccessor))), d => d.Id == seasonal.Id);
            TariffScale copy = Stored(name);
            Assert.DoesNotContain(Session(p => p.DataAccessor.GetDiscountValues(copy)), d => d.Name == "Seasonal");
            // The copy keeps the list's other discounts, such as Volume discount.
            Assert.Contains(Session(p => p.DataAccessor.GetDiscountValues(copy)), d => d.Name == "Volume discount");
        }
    }
}
