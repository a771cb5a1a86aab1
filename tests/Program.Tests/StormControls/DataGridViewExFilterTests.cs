/*
 * Builds a five-row table bound to a DataGridViewEx through a BindingSource, then drives each kind
 * of header filter (popup mask, date and range controls, text patterns, status sets and saved
 * binary filters) and checks how many rows the source still shows. xUnit creates a new instance
 * for every test, so each test starts with a fresh grid and no leftover filters. Every expected
 * count is worked out from the fixed rows added in the constructor.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using storm.controls;
using Xunit;

namespace Program.Tests.StormControls
{
    /// <summary>
    /// The header filters as DataGridViewEx turns them into its BindingSource's filter.
    /// </summary>
    public class DataGridViewExFilterTests
    {
        private readonly DataGridViewEx grid = new DataGridViewEx();
        private readonly BindingSource source;

        public DataGridViewExFilterTests()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Client", typeof(string));
            table.Columns.Add("Status", typeof(int));
            table.Columns.Add("OnAir", typeof(DateTime));
            table.Columns.Add("Price", typeof(decimal));
            table.Rows.Add("Morning coffee", "Beanery", 1, new DateTime(2024, 3, 1, 8, 15, 0), 120.5m);
            table.Rows.Add("Summer tyres", "Wheelhouse", 2, new DateTime(2024, 3, 2, 12, 0, 0), 300m);
            table.Rows.Add("Coffee to go", "Beanery", 2, new DateTime(2024, 3, 5, 17, 30, 0), 95m);
            table.Rows.Add("Spring sale", "Mall West", 3, new DateTime(2024, 3, 5, 9, 45, 0), 410.25m);
            // The null client is the blank row that a null Client filter brings back.
            table.Rows.Add("Night news", null, 1, new DateTime(2024, 3, 9, 23, 0, 0), 60m);

            // With auto-generation off, only the Ex columns added below exist, and the cast in
            // Header relies on their header cells.
            grid.AutoGenerateColumns = false;
            foreach (DataColumn column in table.Columns)
                grid.Columns.Add(new DataGridViewTextBoxColumnEx { Name = column.ColumnName, DataPropertyName = column.ColumnName });
            source = new BindingSource(table, null);
            grid.DataSource = source;
        }

        private DataGridViewHeaderCellEx Header(string column)
        {
            return (DataGridViewHeaderCellEx)grid.Columns[column].HeaderCell;
        }

        [Fact]
        public void MaskKeepsRowsContainingItsText()
        {
            FilterSelectionControl popup = new FilterSelectionControl();
            MaskSelectionField field = (MaskSelectionField)popup.Control;

            // "coffee" matches "Morning coffee" and "Coffee to go" regardless of case, so 2 of the
            // 5 rows remain.
            field.MaskString = "coffee";
            popup.Fill(grid, Header("Title"));
            Assert.Equal(2, source.Count);

            // An empty mask drops the filter, so all five rows come back and FilterSet is false.
            field.MaskString = "";
            popup.Fill(grid, Header("Title"));
            Assert.Equal(5, source.Count);
            Assert.False(grid.FilterSet);
        }

        [Fact]
        public void TextIsALikePatternAndBlanksJoinIt()
        {
            // "Bean*" matches only the two Beanery rows.
            grid.AddExternalFilter("Client", "Bean*");
            Assert.Equal(2, source.Count);

            // Adding null for the same column brings back the blank-client row as well: 2 + 1 = 3.
            grid.AddExternalFilter("Client", null);
            Assert.Equal(3, source.Count);
        }

        [Fact]
        public void DateRangeKeepsTheChosenDays()
        {
            DateSelectionControl popup = new DateSelectionControl();
            DateSelectionField field = (DateSelectionField)popup.Control;
            // Begin and end are the same day, yet both rows on that day pass despite their
            // different times, so the range covers the whole day.
            field.BeginSelectionDate = new DateTime(2024, 3, 5);
            field.EndSelectionDate = new DateTime(2024, 3, 5);

            popup.Fill(grid, Header("OnAir"));

            Assert.Equal(2, source.Count);
        }

        [Fact]
        public void RangeUnderRussianCultureKeepsRowsWithinAndOtherColumnsStillApply()
        {
            // The current culture is saved here so that the finally block can restore it for other
            // tests.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // ru-RU writes decimals with a comma, and the range still has to reach the filter as
            // numbers.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                FilterRangeControl popup = new FilterRangeControl();
                RangeSelectionField field = (RangeSelectionField)popup.Control;
                field.BeginGap = 100.5m;
                field.EndGap = 350m;

                // Only 120.5 and 300 lie within 100.5 to 350; the prices 95, 410.25 and 60 fall
                // outside it.
                popup.Fill(grid, Header("Price"));
                Assert.Equal(2, source.Count);

                // The client filter stacks on the price range, and only the Beanery row priced at
                // 120.5 passes both.
                grid.AddExternalFilter("Client", "Bean*");
                Assert.Equal(1, source.Count);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExternalStatusFilterKeepsAnyOfItsValues()
        {
            ExternalStatusFilter filter = new ExternalStatusFilter();
            // Statuses 1 and 3 keep "Morning coffee", "Night news" and "Spring sale", which makes
            // 3 rows.
            filter.AddExternalFilter("Status", 1);
            filter.AddExternalFilter("Status", 3);
            grid.AddExternalFilter("Status", filter);
            Assert.Equal(3, source.Count);

            // After 3 is removed, UpdateExternalFilters applies the filter again and leaves the
            // two status-1 rows.
            filter.RemoveExternalFilter("Status", 3);
            grid.UpdateExternalFilters("Status", filter);
            Assert.Equal(2, source.Count);
        }

        [Fact]
        public void SavedFiltersComeBackAndNoneClearsThem()
        {
            grid.AddExternalFilter("Client", "Bean*");
            // The snapshot is taken while the Bean* filter is active.
            byte[] saved = grid.GetBinaryFromFilter();

            // Passing null clears every filter, so all 5 rows show.
            grid.SetFilterFromBinary(null);
            Assert.Equal(5, source.Count);

            // Restoring the snapshot brings back the two Beanery rows.
            grid.SetFilterFromBinary(saved);
            Assert.Equal(2, source.Count);
        }
    }
}
