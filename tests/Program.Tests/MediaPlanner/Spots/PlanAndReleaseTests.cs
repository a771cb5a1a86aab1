/*
 * Drives the planner's toolbar commands end to end on the seeded data and checks what reaches the
 * database. Each test passes Click a command name, an Id and a callback that branches on the type
 * of form it receives. The callback fills fields, invokes private handlers by name through Call,
 * and closes or answers the form. Work that must wait for a form to be up goes through Later.
 * After Click returns, Query reads the tables to check what the command stored. WriteWav also
 * serves ScheduleRulesTests, which needs real recordings on disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FilesControl;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;
using static Program.Tests.MediaPlanner.Spots.ScheduleFixture;

namespace Program.Tests.MediaPlanner.Spots
{
    /// <summary>
    /// A plan's composite spot edited, a plan moved, the release check of 11 January and the file
    /// control of its week, each from MediaPlannerControl's toolbar on the seeded data.
    /// </summary>
    public class PlanAndReleaseTests
    {
        [Fact]
        public void CompositeSpotEditedInItsPlanIsSaved()
        {
            // PhonogramForm2 is the composite spot editor. Any other form is the one the command
            // opened, and there EditSpot is invoked through Later to reach the editor.
            Click("Open plan", 1101, (planner, form) =>
            {
                if (form is PhonogramForm2)
                {
                    Assert.Equal("Northwind presents", Get<TextBox>(form, "SponsoringName").Text);
                    Assert.Equal("Jingle 10s", Get<TextBox>(Get<InnerPhonogramInputControl>(form, "innerPhonogramInputControl1"), "content").Text);
                    // A duration still being typed doesn't stop the text from being edited.
                    InnerPhonogramInputControl weather = Get<InnerPhonogramInputControl>(form, "innerPhonogramInputControl3");
                    Get<TextBox>(weather, "content").Text = "Weather";
                    Get<TextBox>(weather, "durationTextBox").Text = "6x";
                    Get<TextBox>(weather, "content").Text = "Weather by";
                    // FillSlot then puts a well-formed 6 s text item in slot 3, so the saved items
                    // carry a valid duration whatever the half-typed box held.
                    FillSlot(form, 3, new TextPhonogram { Text = "Weather by Northwind", Duration = 6 });
                    // The return keeps the editor from falling through to the EditSpot branch
                    // meant for the outer form.
                    Call(form, "okButton_Click", null, EventArgs.Empty);
                    return;
                }
                Later(form, () =>
                {
                    Call(form, "EditSpot");
                    form.Close();
                });
            });
            // Ordering by number makes row indexes follow slot order. The first item is an
            // external recording, so only its external_id is checked; the next two are text items.
            DataTable items = Query("SELECT external_id, text, duration FROM mp_phonogram_items WHERE phonogram_id = 1101 ORDER BY number");
            Assert.Equal(4, items.Rows.Count);
            Assert.Equal(1102, (int)items.Rows[0]["external_id"]);
            Assert.Equal("Northwind presents the news", (string)items.Rows[1]["text"]);
            Assert.Equal("Weather by Northwind", (string)items.Rows[2]["text"]);
            // The spot's own duration row is checked apart from its items, so a save that writes
            // the items but not the total fails here.
            Assert.Equal(21, (int)Query("SELECT duration FROM mp_phonograms WHERE id = 1101").Rows[0][0]);
        }

        [Fact]
        public void PlanMovedToAnotherScheduleTakesTheBlocksAtItsTimes()
        {
            // Click returns the messages raised during the command. The move must raise exactly
            // one warning.
            List<string> messages = Click("Move plan", 3, (planner, form) =>
            {
                ComboBox schedules = Get<ComboBox>(form, "schedulesComboBox");
                // The target schedule is picked by name rather than by index, so the order of the
                // combo's items does not matter.
                schedules.SelectedItem = schedules.Items.Cast<Schedule>().Single(s => s.Name == "Moscow 101.1");
                Get<DateTimePicker>(form, "MoveDateTimePicker").Value = new DateTime(2027, 1, 12);
                Call(form, "okButton_Click", null, EventArgs.Empty);
            });
            // The 09:00 block has its like on the 12th in Moscow; the 19:00 one has not.
            Assert.Equal(new[] { "Str_MoveMediaPlanWarning: 1" }, messages);
            DataRow plan = Query("SELECT schedule_id, begin_date, end_date, covenantee_id FROM mp_mediaplans WHERE id = 3").Rows[0];
            Assert.Equal(1, (int)plan["schedule_id"]);
            Assert.Equal(new DateTime(2027, 1, 12), (DateTime)plan["begin_date"]);
            // The plan keeps its seven-day length: a start moved to the 12th gives an end on the
            // 18th.
            Assert.Equal(new DateTime(2027, 1, 18), (DateTime)plan["end_date"]);
            Assert.Equal(2, (int)plan["covenantee_id"]);
            // Only the position whose block had a match at the same time remains, now in block
            // 1101. This agrees with the count of 1 in the warning.
            Assert.Equal(new[] { 1101 }, Query("SELECT pos.block_id FROM mp_positions pos JOIN mp_phonograms ph ON ph.id = pos.phonogram_id WHERE ph.mediaplan_id = 3")
                .Rows.Cast<DataRow>().Select(r => (int)r[0]));
        }

        /// <summary>
        /// The spring sale spot's recording on the 14th: the morning position played ten minutes
        /// late (matched by its Id), the noon one played 90 s into its block (matched within
        /// 180 s), the evening one not played, and a play at 15:00 outside the plan.
        /// </summary>
        [Fact]
        public void ReleasesMatchedToThePlayHistoryAreWritten()
        {
            // detailsShown lets the test fail if OnShowMoreInfo never opens the details window.
            int detailsShown = 0;
            Click("Releases", 1, (planner, form) =>
            {
                // The progress window is left alone and just returned from.
                if (form is Progress)
                    return;
                if (form is ReleasedInfo)
                {
                    List<ReleasedForm.DateReleased> dates = (List<ReleasedForm.DateReleased>)Get<DataGridView>(form, "infoGridView").DataSource;
                    // There is one entry per play. The three planned positions come in time order,
                    // with null for the unplayed evening one, followed by the unplanned 15:00
                    // play.
                    Assert.Equal(new DateTime?[] { new DateTime(2027, 1, 14, 8, 10, 0), new DateTime(2027, 1, 14, 12, 1, 30), null, new DateTime(2027, 1, 14, 15, 0, 0) },
                        dates.Select(d => d.ReleasedDate));
                    detailsShown++;
                    // Setting DialogResult closes the modal details window, so control goes back
                    // to OnShowMoreInfo's caller.
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                // The first schedule is chosen, and begin and end on the same day limit the search
                // to that one day.
                Get<ComboBox>(form, "SchedulesList").SelectedIndex = 0;
                Get<DateTimePicker>(form, "beginDateTimePicker").Value = new DateTime(2027, 1, 14);
                Get<DateTimePicker>(form, "endDateTimePicker").Value = new DateTime(2027, 1, 14);
                Later(form, () =>
                {
                    Call(form, "selectReleasedBtn_Click", null, EventArgs.Empty);
                    DataGridView grid = Get<DataGridView>(form, "releasedGridView");
                    DataGridViewRow sale = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["SpotId"].Value == 1105);
                    // The counters are read by column name in a fixed order. Three planned
                    // positions, two matched plays, one unmatched position and one extra play give
                    // 3, 2, 1, 1, 3.
                    Assert.Equal(new object[] { 3, 2, 1, 1, 3 }, new[] { "ScheduledCount", "Released", "ActualRelease", "UnScheduled", "Count" }.Select(c => sale.Cells[c].Value));
                    // OnShowMoreInfo works on the grid's current row, so the sale row is made
                    // current first.
                    grid.CurrentCell = sale.Cells["SpotName"];
                    Call(form, "OnShowMoreInfo", null, EventArgs.Empty);
                    // Apply is what writes the matched plays into mp_positions, checked below.
                    Call(form, "Apply_Click", null, EventArgs.Empty);
                });
            });
            Assert.Equal(1, detailsShown);
            // Ordering by id puts the rows in morning, noon and evening order.
            DataTable positions = Query("SELECT id, released, release_date FROM mp_positions WHERE id IN (1110, 1111, 1112) ORDER BY id");
            Assert.Equal(new object[] { true, true, false }, positions.Rows.Cast<DataRow>().Select(r => r["released"]));
            Assert.Equal(new DateTime(2027, 1, 14, 8, 10, 0), positions.Rows[0]["release_date"]);
            Assert.Equal(new DateTime(2027, 1, 14, 12, 1, 30), positions.Rows[1]["release_date"]);
            // The unplayed position keeps a NULL release date rather than a default time.
            Assert.Equal(DBNull.Value, positions.Rows[2]["release_date"]);
        }

        [Fact]
        public void FileControlListsTheSpotsWithBadFilesAndDropsThoseMended()
        {
            // The file sits in the temp folder and is overwritten on every run, because
            // File.Create truncates it.
            string file = Path.Combine(Path.GetTempPath(), "planner-northwind.wav");
            // The seeded recordings' files are named from the repository's folder, where the planner starts.
            Environment.CurrentDirectory = RepositoryFolder();
            // checkedAgain proves that the result form's branch ran through to its end.
            bool checkedAgain = false;
            Click("File control", 1, (planner, form) =>
            {
                if (form is SetPeriodFilesControl)
                {
                    // The period covers the seeded week, from the 11th to the 17th.
                    Get<DateTimePicker>(form, "dateTimeEnd").Value = new DateTime(2027, 1, 17);
                    Get<DateTimePicker>(form, "dateTimeBegin").Value = new DateTime(2027, 1, 11);
                    Later(form, () =>
                    {
                        // The check runs and the period form then closes. The results then come
                        // back to this same callback as a FileControlResult.
                        Call(form, "btnCheck_Click", null, EventArgs.Empty);
                        form.Close();
                    });
                }
                else if (form is FileControlResult)
                {
                    DataGridView grid = Get<DataGridView>(form, "gridView");
                    // The ids are sorted because the grid's row order is not relied on.
                    Assert.Equal(new[] { 1101, 1103 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["colDB_ID"].Value).OrderBy(id => id));
                    DataGridViewRow contoso = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["colDB_ID"].Value == 1103);
                    // The reason gives the file's measured length against the stored one.
                    Assert.Equal("Str_Duration: 10 <> 15", contoso.Cells["colReason"].Value);
                    // The spring spot's file is put in place, then the spot is opened (Shift+click) and checked again.
                    WriteWav(file, 30);
                    // The recording's row is pointed at the new 30 s file, so the check run from
                    // the opened spot finds it.
                    planner.DataAccessor.ExecuteUpdateQuery("mp_external_phonograms", "id = 1101", new Dictionary<string, object> { { "file_name", file } });
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["colDB_ID"].Value == 1101).Cells["colPH_Name"];
                    Later(form, () =>
                    {
                        Call(form, "OpenPhonogramOptionMenuItem_Click", null, EventArgs.Empty);
                        // After the spot is rechecked, only 1103 is left, because 1101's file now
                        // passes.
                        Assert.Equal(new[] { 1103 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["colDB_ID"].Value));
                        checkedAgain = true;
                        form.Close();
                    });
                }
                else
                    Call(form, "okButton_Click", null, EventArgs.Empty);
            });
            Assert.True(checkedAgain);
        }

        /// <summary>
        /// Walks up the parents of the base directory until one holds Program.sln, and returns that
        /// folder.
        /// </summary>
        private static string RepositoryFolder()
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "Program.sln")))
                folder = folder.Parent;
            return folder.FullName;
        }

        /// <summary>
        /// A silent WAV file that plays the seconds: 100 one-byte samples a second.
        /// </summary>
        public static void WriteWav(string file, int seconds)
        {
            // The bytes follow the RIFF/WAVE layout, and BinaryWriter writes the integers
            // little-endian as that layout needs.
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write("RIFF".ToCharArray());
                // The RIFF chunk size is the 36 header bytes after this field plus the data. For
                // 30 s that is 36 + 3000 = 3036.
                writer.Write(36 + seconds * 100);
                writer.Write("WAVEfmt ".ToCharArray());
                // The fmt chunk is 16 bytes long. The two shorts that follow are PCM format 1 and
                // one channel.
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                // The sample rate is 100 Hz and the byte rate is also 100, since each sample is
                // one byte.
                writer.Write(100);
                writer.Write(100);
                // The block is aligned to 1 byte with 8 bits per sample.
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write("data".ToCharArray());
                // The data size is seconds × 100 bytes. A value of 0 gives a valid header with no
                // samples.
                writer.Write(seconds * 100);
                // 128 is the midpoint, and so silence, of unsigned 8-bit PCM.
                writer.Write(Enumerable.Repeat((byte)128, seconds * 100).ToArray());
            }
        }
    }
}
