using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner;
using MediaPlanner.DataAccess;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.ObjectModel.GridCells;
using SourceGrid;
using static Program.Tests.MediaPlanner.PlannerFixture;

namespace Program.Tests.MediaPlanner.Spots
{
    /// <summary>
    /// Works the schedule's screens from MediaPlannerControl's toolbar, and reads the test
    /// database as it is after them.
    /// </summary>
    public static class ScheduleFixture
    {
        /// <summary>
        /// Starts the planner as admin, chooses the plan in its list and clicks the toolbar
        /// button; the handler gets each form that opens. Settings, if given, changes the
        /// planner's settings first.
        /// </summary>
        public static List<string> Click(string button, int mediaPlanId, Action<MediaPlannerControl, Form> handler, Action<MediaPlannerComponentSettings> settings = null)
        {
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                settings?.Invoke(planner.Settings);
                DataGridView plans = Get<DataGridView>(planner, "mediaPlansGrid");
                MediaPlannerControl.SetCurrentGridRow(plans, plans.Rows.Cast<DataGridViewRow>().First(r => ((MediaPlan)r.DataBoundItem).Id == mediaPlanId).Index);
                ToolStripItem item = Get<ToolStrip>(planner, "toolStrip").Items.Cast<ToolStripItem>().Single(i => i.Text == button);
                List<string> messages = Run(item.PerformClick, form => Guard(form, () => handler(planner, form)));
                if (failures.Count > 0)
                    throw new InvalidOperationException("A form's handler failed", failures[0]);
                return messages;
            }
            finally
            {
                failures.Clear();
                host.Shutdown();
            }
        }

        private static readonly List<Exception> failures = new List<Exception>();

        /// <summary>
        /// Runs the action; a failure is kept for the test and closes the form, so that nothing
        /// waits on it.
        /// </summary>
        private static void Guard(Form form, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                failures.Add(e is System.Reflection.TargetInvocationException ? e.InnerException : e);
                form.Close();
            }
        }

        /// <summary>
        /// Runs the action once the form's handler has returned: what opens another modal form
        /// must run so, for the handler to get that form too.
        /// </summary>
        public static void Later(Form form, Action action)
        {
            form.BeginInvoke((Action)(() => Guard(form, action)));
        }

        public static DataTable Query(string sql)
        {
            return new MediaPlanDBAccessor("Host=localhost;Database=mediaplanner_test;Username=mediaplanner;Password=mediaplanner").Select(sql, new Dictionary<string, object>());
        }

        /// <summary>
        /// The vertical grid's cell that shows the position.
        /// </summary>
        public static VerticalGridCell SpotCell(Form schedule, int positionId, out Position position)
        {
            Grid grid = Get<Grid>(schedule, "VerticalGrid");
            for (int r = 0; r < grid.RowsCount; r++)
                for (int c = 0; c < grid.ColumnsCount; c++)
                {
                    VerticalGridCell cell = grid[r, c] as VerticalGridCell;
                    if (cell != null && cell.Spot.Id == positionId)
                    {
                        position = new Position(r, c);
                        return cell;
                    }
                }
            throw new InvalidOperationException("No cell shows the position " + positionId);
        }

        /// <summary>
        /// Shows a day of the period in the vertical grid, as a click on its column does.
        /// </summary>
        public static void ChooseDay(Form schedule, int day)
        {
            Get<Grid>(schedule, "HorizontalGrid").Selection.Focus(new Position(3, 4 + day));
        }

        /// <summary>
        /// Fills a slot of the composite-spot form with a recording or a text.
        /// </summary>
        public static void FillSlot(Form phonogramForm, int slot, IPhonogramItem item)
        {
            InnerPhonogramInputControl input = Get<InnerPhonogramInputControl>(phonogramForm, "innerPhonogramInputControl" + slot);
            if (item is TextPhonogram)
            {
                Get<TextBox>(input, "content").Text = ((TextPhonogram)item).Text;
                Get<TextBox>(input, "durationTextBox").Text = item.Duration.ToString();
            }
            else
                input.Item = item;
        }
    }
}
