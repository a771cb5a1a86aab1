/*
 * Opens the schedule command for plan 1 and checks the two grids it builds: blocks by day in
 * HorizontalGrid and the spots of the chosen day in VerticalGrid. Tests change the day with
 * ChooseDay, move spots through MoveSpots with DragDropData, and run commands through
 * ApplyToManySpots and ReplaceSelectedSpot. The database is then read to confirm what was stored.
 * Dialogs that the commands open come back to the same callback and are told apart by their form
 * type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner.Common.Misc;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.ObjectModel.GridCells;
using MediaPlanner.Utilities;
using SourceGrid;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;
using static Program.Tests.MediaPlanner.Spots.ScheduleFixture;

namespace Program.Tests.MediaPlanner.Spots
{
    /// <summary>
    /// The advertising schedule of the seeded Moscow schedule, the week of 11 January 2027, opened
    /// for the spring plan (Id 1): its blocks, its spots, moving them, and the commands on them.
    /// </summary>
    public class ScheduleTests
    {
        /// <summary>
        /// This is the toolbar command that every test here passes to Click.
        /// </summary>
        private const string Schedule = "Schedule";

        [Fact]
        public void ScheduleShowsTheBlocksByDayAndTheSpotsOfTheChosenDay()
        {
            bool shown = false;
            Click(Schedule, 1, (planner, form) =>
            {
                Grid blocks = Get<Grid>(form, "HorizontalGrid"), spots = Get<Grid>(form, "VerticalGrid");
                // Three header rows, the 08:00, 09:00, 12:00 and 18:00 blocks, a footer; four static columns and seven days.
                Assert.Equal(3 + 4 + 1, blocks.RowsCount);
                Assert.Equal(4 + 7, blocks.ColumnsCount);
                // Row 3 is the first block row, after the three header rows. Column 4 is the first
                // day, after the four static columns.
                Assert.Equal("08:00", blocks[3, 0].DisplayText);
                Assert.Equal("2", blocks[3, 4].DisplayText);
                Assert.Equal("8", blocks[6, 4].DisplayText);
                // A block with no spots on that day holds a cell that is not a HorizontalGridCell.
                Assert.Null(blocks[4, 4] as HorizontalGridCell);
                Assert.Contains("Northwind: spring prices", spots[3, 0].DisplayText);
                Assert.Contains("Northwind presents", spots[3, 1].DisplayText);
                // The evening block of the 11th overflows: its 4:15 of spots leave nothing of its 3:00.
                Assert.Contains(Conflicts.MaxBlockLengthOverflow, ((VerticalGridCell)spots[6, 7]).Conflicts);

                // Day index 1 is the second day of the view, and VerticalGrid redraws for it.
                ChooseDay(form, 1);
                Assert.Equal("12.01.2027", Get<AdvertisingGridView>(form, "advertisingGridView").GetDay(1).ToString("dd.MM.yyyy"));
                Assert.Null(spots[4, 0] as VerticalGridCell);
                Assert.Contains("Northwind: spring prices", spots[5, 0].DisplayText);
                // The plans grid lists, in its second column, the plans with spots on the chosen
                // day.
                Assert.Equal(new[] { "Northwind national", "Northwind spring prices" },
                    Get<DataGridView>(form, "AdvertisingMediaplansGrid").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                shown = true;
                form.Close();
            });
            Assert.True(shown);
        }

        [Fact]
        public void ScheduleOpensOnTheDaysShownAtFirstAndColoursSpotsByStatusOnlyWhenTicked()
        {
            bool shown = false;
            Click(Schedule, 1, (planner, form) =>
            {
                // The settings set below give a five-day view, so there are 4 + 5 columns instead
                // of 4 + 7.
                Assert.Equal(4 + 5, Get<Grid>(form, "HorizontalGrid").ColumnsCount);
                ChooseDay(form, 1);
                // Northwind: spring prices on the 12th, of the approved spring plan, with no conflict.
                Func<Color> springPrices = () => Get<Grid>(form, "VerticalGrid")[3, 0].View.BackColor;
                Color approved = planner.Settings.UserAttributeSettings[MediaPlanStatus.Approved];
                Assert.Equal(approved, springPrices());
                planner.Settings.BackgroundColorFromAttribute = false;
                // ShowSchedule is called again so the changed setting takes effect in the grid.
                Call(form, "ShowSchedule");
                Assert.NotEqual(approved, springPrices());
                shown = true;
                form.Close();
            }, settings =>
            {
                // The extra callback sets the view length and turns on colouring by status for
                // this test only.
                settings.MediaPlanDefaultPeriodView = 5;
                settings.BackgroundColorFromAttribute = true;
            });
            Assert.True(shown);
        }

        [Fact]
        public void SpotDraggedToAnotherBlockIsStoredWithItsConflictsButNotToAClosedDay()
        {
            List<string> messages = Click(Schedule, 1, (planner, form) =>
            {
                ChooseDay(form, 1);
                Position noon;
                VerticalGridCell cell = SpotCell(form, 5, out noon);
                AdvertisingGridView view = Get<AdvertisingGridView>(form, "advertisingGridView");
                // DragDropData carries the dragged spots together with the position they come
                // from, as a real drag does.
                DragDropData data = new DragDropData(new List<ReferenceSet<Phonogram>.ReferenceItem> { cell.Spot }, noon);
                Later(form, () =>
                {
                    // Block (2, 3) lies on a closed day. The move is refused, and this raises the
                    // only message the test expects.
                    Assert.False((bool)Call(form, "MoveSpots", data, view.GetBlock(2, 3)));

                    // Block (1, 3) accepts the spot, which lands in row 6 beside another spot of
                    // the same client and is flagged for it.
                    Assert.True((bool)Call(form, "MoveSpots", data, view.GetBlock(1, 3)));
                    Position evening;
                    Assert.Contains(Conflicts.MoreThenOneSpotInBlockForClient, SpotCell(form, 5, out evening).Conflicts);
                    Assert.Equal(6, evening.Row);

                    // A position that the traffic department holds does not move.
                    VerticalGridCell held = SpotCell(form, 4, out Position morning);
                    // Placement change marks the position as held, and MoveSpots then refuses it
                    // without any message.
                    held.Spot.PublicParams.Placement = PositionAttribute.PlacementType.change;
                    Assert.False((bool)Call(form, "MoveSpots", new DragDropData(new List<ReferenceSet<Phonogram>.ReferenceItem> { held.Spot }, morning), view.GetBlock(1, 3)));
                    form.Close();
                });
            });
            Assert.Equal(new[] { "Str_CanNotAddSpotToClosedDay" }, messages);
            // The database confirms that position 5 moved to block 6 while the held position 4
            // stayed in block 4.
            Assert.Equal(6, (int)Query("SELECT block_id FROM mp_positions WHERE id = 5").Rows[0][0]);
            Assert.Equal(4, (int)Query("SELECT block_id FROM mp_positions WHERE id = 4").Rows[0][0]);
        }

        [Fact]
        public void CommandAppliedToTheSpotsOfTheTickedPlans()
        {
            Click(Schedule, 1, (planner, form) =>
            {
                if (form is MultiplySpotOperations)
                {
                    CheckedListBox plans = Get<CheckedListBox>(form, "checkedListBox");
                    // Ticking only the first plan limits the command to that plan's spots.
                    Assert.Equal(new[] { "Northwind national", "Northwind spring prices" }, plans.Items.Cast<string>());
                    plans.SetItemChecked(0, true);
                    Call(form, "executeButton_Click", null, EventArgs.Empty);
                    return;
                }
                Later(form, () =>
                {
                    // ApplyToManySpots opens MultiplySpotOperations, which is answered in the
                    // branch above.
                    Call(form, "ApplyToManySpots", new OperationType(ShortCutType.BonusedSpot));
                    form.Close();
                });
            });
            DataTable bonus = Query("SELECT id, bonus FROM mp_positions WHERE id IN (1, 1101, 1102, 1103) ORDER BY id");
            // Position 1 stays unbonused. Positions 1101 to 1103, those of the ticked plan, are
            // bonused.
            Assert.Equal(new[] { false, true, true, true }, bonus.Rows.Cast<DataRow>().Select(r => (bool)r["bonus"]));
        }

        [Fact]
        public void FederalSpotReplacedByALocalOneInTheSchedule()
        {
            Click(Schedule, 1101, (planner, form) =>
            {
                if (form is ReplaceSpot)
                {
                    Assert.True(Get<RadioButton>(form, "FederalSpotCheck").Checked);
                    Later(form, () =>
                    {
                        // ChangeLocalSpot opens PhonogramForm2, which is answered in the branch
                        // below. Its name then shows in LocalSpotName.
                        Call(form, "ChangeLocalSpot_Click", null, EventArgs.Empty);
                        Assert.Equal("Northwind Moscow", Get<TextBox>(form, "LocalSpotName").Text);
                        Get<RadioButton>(form, "LocalSpotCheck").Checked = true;
                        Call(form, "Apply_Click", null, EventArgs.Empty);
                        form.DialogResult = DialogResult.OK;
                    });
                }
                else if (form is PhonogramForm2)
                {
                    Get<TextBox>(form, "SponsoringName").Text = "Northwind Moscow";
                    // Slot 1 reuses the first external recording of spot 1101, and slot 2 adds a 4
                    // s text item.
                    FillSlot(form, 1, planner.DataAccessor.GetSimpleSpot(1101).InnerPhonograms.Items.OfType<ExternalPhonogram>().First());
                    FillSlot(form, 2, new TextPhonogram { Text = "In Moscow on 101.1", Duration = 4 });
                    Call(form, "okButton_Click", null, EventArgs.Empty);
                }
                else
                {
                    Position position;
                    SpotCell(form, 1101, out position);
                    // ReplaceSelectedSpot acts on the focused position, so the spot's cell is
                    // focused first.
                    Get<Grid>(form, "VerticalGrid").Selection.Focus(position);
                    Later(form, () =>
                    {
                        Call(form, "ReplaceSelectedSpot");
                        form.Close();
                    });
                }
            });
            DataRow replacement = Query("SELECT r.local_spot_used, r.schedule_id, ph.text, ph.mediaplan_id, ph.duration FROM mp_spot_replacements r " +
                "JOIN mp_phonograms ph ON ph.id = r.new_spot_id WHERE r.spot_id = 1101").Rows.Cast<DataRow>().Single();
            Assert.True((bool)replacement["local_spot_used"]);
            Assert.Equal(1, (int)replacement["schedule_id"]);
            Assert.Equal("Northwind Moscow", (string)replacement["text"]);
            Assert.Equal(1101, (int)replacement["mediaplan_id"]);
            // The new spot is stored under plan 1101 with a 14 s total.
            Assert.Equal(14, (int)replacement["duration"]);
            // Replacement rows are counted across all of schedule 1.
            Assert.Equal(3L, (long)Query("SELECT COUNT(*) FROM mp_position_replacement WHERE schedule_id = 1").Rows[0][0]);
        }
    }
}
