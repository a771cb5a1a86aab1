/*
 * Tests the settings dialogs that MediaPlannerControl opens. Each test opens a dialog with Call
 * inside Run, sets its controls in the handler Run passes the form to, and applies them. It then
 * reads the result in a later Session, so it checks what a restarted planner loads. Changes that
 * would leak into other tests are undone at the end, either by the dialog's reset or by Forget
 * deleting the stored row. Session, Select and NewName are shared from PriceListTests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using storm.controls;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;
using static Program.Tests.MediaPlanner.PriceLists.PriceListTests;

namespace Program.Tests.MediaPlanner.PriceLists
{
    /// <summary>
    /// The planner's settings, impossible conflicts, columns order and managers, from
    /// MediaPlannerControl's Settings menu; what is changed is there again in a restarted planner.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void PlannerSettingsAreSavedAndShownAfterRestart()
        {
            // Each control is set away from its default, so each assert below can pass only if the
            // value was saved.
            Session(planner => Run(() => Call(planner, "ShowSettings"), form =>
            {
                // Index 2 of the period list is the item "3", the value read back as
                // MediaPlanDefaultPeriodView.
                Get<ComboBox>(form, "defaultPeriodList").SelectedIndex = 2;
                Get<CheckBox>(form, "TimeColumnVisibleCheck").Checked = false;
                Get<CheckBox>(form, "VerticalOccupationTimeColumnCheck").Checked = true;
                Get<TextBox>(form, "VerticalGridWidthTextEdit").Text = "150";
                Get<RadioButton>(form, "PlaySpotCheckBox").Checked = true;
                // Unticking item 1 of the four committed operations gives true, false, true, true.
                Get<CheckedListBox>(form, "CommitedOperationsCheckedList").SetItemChecked(1, false);
                // The first cell colour and the first status (on air) are selected.
                Get<ColorComboBox>(form, "selectColorComboBox").Color = Color.Red;
                Get<CheckBox>(form, "underlineCheckBox").CheckState = CheckState.Checked;
                Call(form, "ApplyBtn_Click", null, EventArgs.Empty);
            }));

            MediaPlannerComponentSettings settings = Session(p => p.Settings);
            Assert.Equal(3, settings.MediaPlanDefaultPeriodView);
            Assert.False(settings.GetHorizontalGridColumnByType(HorizontalGridColumn.TimeColumn).Visible);
            Assert.True(settings.GetVerticalGridColumnByType(VerticalGridColumn.OccupationTimeColumn).Visible);
            Assert.Equal(150, settings.AdvertisingVerticalGridCellWidth);
            Assert.Equal(DoubleClickActions.SpotPlayAction, settings.GetActiveDoubleClickAction());
            Assert.Equal(new[] { true, false, true, true }, settings.CommitedOperationGroup.Select(o => o.OperationUsed));
            Assert.Equal(Color.Red, settings.HGPartialCellColor);
            Assert.True(settings.OnAirMpStyle.Underline);
            // Only underline was set for the on-air style, so its colour stays the default.
            Assert.Equal(settings.DefaultOnAirMpStyle.Color, settings.OnAirMpStyle.Color);
            Session(planner => Run(() => Call(planner, "ShowSettings"), form =>
            {
                // The reopened dialog shows the saved values, not the defaults.
                Assert.Equal("3", Get<ComboBox>(form, "defaultPeriodList").SelectedItem);
                Assert.True(Get<RadioButton>(form, "PlaySpotCheckBox").Checked);
                Assert.Equal(Color.Red, Get<ColorComboBox>(form, "selectColorComboBox").Color);
                // Reset gives the defaults back, and the other tests find them.
                Call(form, "ResetSettingsButton_Click", null, EventArgs.Empty);
                // Apply after Reset stores the defaults that the last reads check: period 7, the
                // default partial-cell colour and AddSpotAction.
                Call(form, "ApplyBtn_Click", null, EventArgs.Empty);
            }));
            settings = Session(p => p.Settings);
            Assert.Equal(7, settings.MediaPlanDefaultPeriodView);
            Assert.Equal(settings.DefaultHGPartialCellColor, settings.HGPartialCellColor);
            Assert.Equal(DoubleClickActions.AddSpotAction, settings.GetActiveDoubleClickAction());
        }

        /// <summary>
        /// Drops a setting that a test stored, so that the other tests find its default.
        /// </summary>
        private static void Forget(string setting)
        {
            // Select is the call that runs SQL here, so RETURNING name gives it rows to return; a
            // name that is not stored deletes nothing.
            Session(p => p.DataAccessor.Select("DELETE FROM mp_settings WHERE name = @name RETURNING name", new Dictionary<string, object> { { "name", setting } }));
        }

        [Fact]
        public void ImpossibleConflictsAreSavedAndShownAfterRestart()
        {
            // Finds the SpotIsAbsent entry in the list bound to the conflicts grid; Single throws
            // unless it appears exactly once.
            Func<Form, NamedConflictValue> spotIsAbsent = form =>
                ((List<NamedConflictValue>)Get<DataGridView>(form, "DataGridVisibleConflicts").DataSource).Single(c => c.Conflict == Conflicts.SpotIsAbsent);
            Session(planner => Run(() => Call(planner, "ShowVisibleConflicts"), form =>
            {
                spotIsAbsent(form).Checked = true;
                Call(form, "ApplyButton_Click", null, EventArgs.Empty);
                form.Close();
            }));

            // Read from the settings that a new planner loads.
            Assert.True(Session(p => p.Settings.VisibleConflicts.Single(c => c.Conflict == Conflicts.SpotIsAbsent).Checked));
            bool shown = false;
            Session(planner => Run(() => Call(planner, "ShowVisibleConflicts"), form =>
            {
                // The flag as the reopened dialog shows it.
                shown = spotIsAbsent(form).Checked;
                form.Close();
            }));
            Assert.True(shown);
            // Deletes the stored setting, so the other tests get the default conflicts.
            Forget("ImpossibleConflicts");
        }

        [Fact]
        public void MediaPlanColumnsKeepTheOrderGivenAfterRestart()
        {
            Session(planner => Run(() => Call(planner, "SortMediaPlanColumns"), form =>
            {
                // The third column (network) is moved up once.
                Get<ListBox>(form, "sortedListBox").SelectedIndex = 2;
                // Moving index 2 up swaps it with index 1, so Network becomes the second column.
                Call(form, "UpButton_Click", null, EventArgs.Empty);
                form.DialogResult = DialogResult.OK;
            }));

            // Reads each column's DisplayIndex, keyed by its bound property, from a restarted
            // planner's grid.
            Dictionary<string, int> order = Session(p => Get<DataGridView>(p, "mediaPlansGrid").Columns.Cast<DataGridViewColumn>()
                .ToDictionary(c => c.DataPropertyName, c => c.DisplayIndex));
            Assert.Equal(new[] { "Name", "Network", "Covenantee" }, order.OrderBy(c => c.Value).Take(3).Select(c => c.Key));
            Forget("MediaPlanColumnsOrder");
        }

        [Fact]
        public void ManagersAreListedByTheirRoles()
        {
            List<User> users = Session(p => p.DataAccessor.GetUsers());
            List<int> counts = new List<int>();
            Session(planner => Run(() => Call(planner, "ShowManagers"), form =>
            {
                DataGridView grid = Get<DataGridView>(form, "managersDataGridView");
                // Setting Checked in code raises the radio button's change event, so the row count
                // read right after belongs to that filter; the expected counts below follow the
                // same order.
                foreach (string filter in new[] { "salesManagersRadioButton", "trafficManagersRadioButton", "seniorManagersRadioButton", "allRadioButton" })
                {
                    Get<RadioButton>(form, filter).Checked = true;
                    counts.Add(grid.Rows.Count);
                }
                form.Close();
            }));
            // Senior managers are the users with IsChiefManager, and the last filter shows every
            // user.
            Assert.Equal(new[] { users.Count(u => u.IsSalesManager), users.Count(u => u.IsTrafficManager), users.Count(u => u.IsChiefManager), users.Count }, counts);
        }

        [Fact]
        public void PlanManagersAreSavedAndNoneIsRefused()
        {
            int plan = 0;
            // Selects the test's plan, unticks every manager, lets tick choose, confirms with OK,
            // and returns the list Run collected.
            Func<MediaPlannerControl, Action<CheckedListBox>, List<string>> edit = (planner, tick) =>
            {
                Select(Get<DataGridView>(planner, "mediaPlansGrid"), mp => ((MediaPlan)mp).Id == plan);
                return Run(() => Call(planner, "EditMediaPlanManagers"), form =>
                {
                    CheckedListBox managers = ((ManagersEditor)form).LBox;
                    for (int i = 0; i < managers.Items.Count; i++)
                        managers.SetItemChecked(i, false);
                    tick(managers);
                    Call(form, "but_ok_Click", null, EventArgs.Empty);
                });
            };
            List<string> warnings = null;
            Session(planner =>
            {
                // A plan of the test's own with a unique name; RefreshAll reloads the grid so that
                // Select can find it.
                plan = (int)planner.DataAccessor.Select("INSERT INTO mp_mediaplans (name, begin_date, end_date) VALUES (@name, '2027-03-01', '2027-03-31') RETURNING id",
                    new Dictionary<string, object> { { "name", NewName("Managed plan") } }).Rows[0][0];
                planner.RefreshAll();
                // No manager ticked: the single warning kept here shows that the empty list was
                // refused.
                warnings = edit(planner, managers => { });
                // Every manager except one login is ticked, which stores owners 1 and 3.
                edit(planner, managers =>
                {
                    for (int i = 0; i < managers.Items.Count; i++)
                        managers.SetItemChecked(i, ((User)managers.Items[i]).Login != "ivanov");
                });
                return 0;
            });

            Assert.Single(warnings);
            Assert.Equal(new[] { 1, 3 }, Session(p => p.DataAccessor.GetMediaPlan(plan).Owners.OrderBy(id => id).ToArray()));
        }
    
        [Fact]
        public void ReportTemplateIsCopiedUnderANewNameAndRenamed()
        {
            string source = NewName("Template");
            // copy tells NameReportTemplate whether to copy or rename. The selection dialog picks
            // the template by its name, and the editor is then given newName.
            Action<MediaPlannerControl, bool, string, string> name = (planner, copy, template, newName) =>
                Run(() => Call(planner, "NameReportTemplate", copy), form =>
                {
                    if (form is SelectStringItemForm select)
                    {
                        ListBox templates = Get<ListBox>(select, "itemsListBox");
                        // FindIndex gives −1 when no item has the name, and a SelectedIndex of −1
                        // clears the selection.
                        templates.SelectedIndex = templates.Items.Cast<KeyValuePair<int, string>>().ToList().FindIndex(t => t.Value == template);
                        select.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        ((ReportEditor)form).ReportName = newName;
                        Call(form, "EditReportButton_Click", null, EventArgs.Empty);
                    }
                });
            Session(planner =>
            {
                planner.DataAccessor.Select("INSERT INTO mp_report_templates (name, file_name, application) VALUES (@name, 'MediaPlan.xslt', 'Excel') RETURNING id",
                    new Dictionary<string, object> { { "name", source } });
                // The copy is named with spaces around it; the next call finds it as source + "
                // copy", so the name is stored trimmed.
                name(planner, true, source, " " + source + " copy ");
                name(planner, false, source + " copy", source + " renamed");
                return 0;
            });

            // Only the source and the renamed copy start with source, so the copy's old name is
            // gone.
            Assert.Equal(new[] { source, source + " renamed" }, Session(p => p.DataAccessor.GetReportTemplates().Select(t => t.Name).Where(n => n.StartsWith(source)).OrderBy(n => n).ToArray()));
            // The renamed copy keeps the file of the template it was copied from.
            Assert.Equal("MediaPlan.xslt", Session(p => p.DataAccessor.Select("SELECT file_name FROM mp_report_templates WHERE name = @name",
                new Dictionary<string, object> { { "name", source + " renamed" } }).Rows[0][0]));
        }

        [Fact]
        public void ReportTemplateNameIsGivenAndNoOtherTemplatesButItsOwn()
        {
            BindingList<ReportTemplate> templates = new BindingList<ReportTemplate> { new ReportTemplate { Name = "Sales" }, new ReportTemplate { Name = "Plan" } };
            // Sets the name, clicks the editor's button with an empty handler for any dialog it
            // raises, and counts the name as accepted only when the editor's result is OK; using
            // disposes each editor.
            Func<ReportEditor, string, bool> accepted = (editor, name) =>
            {
                using (editor)
                {
                    editor.ReportName = name;
                    Run(() => Call(editor, "EditReportButton_Click", null, EventArgs.Empty), box => { });
                    return editor.DialogResult == DialogResult.OK;
                }
            };
            // Names are compared after trimming but with case. " Plan " matches Plan and is
            // refused, a blank name is refused, and "sales" is accepted.
            Assert.False(accepted(new ReportEditor(templates), "Sales"));
            Assert.False(accepted(new ReportEditor(templates), " Plan "));
            Assert.False(accepted(new ReportEditor(templates), "  "));
            Assert.True(accepted(new ReportEditor(templates), "sales"));
            // Renamed, a template may keep its own name but take no other's.
            Assert.True(accepted(new ReportEditor("Sales", templates), "Sales"));
            Assert.False(accepted(new ReportEditor("Sales", templates), "Plan"));
        }
    }
}
