/*
 * Builds a read-only preview of what retranslation plans hold on a given date. LoadPlanInView
 * resets the PlanDay grid and adds the given lines. It then collects the active .plan files in a
 * folder dated no later than the date, keyed by start date. PlansUnion draws the matching day of
 * the newest earlier plan in full, then steps back day by day, each earlier day adding only its
 * last interval per axis at the start of the grid. DayPlanByDate chooses the plan and day entry
 * for each date, reusing the loaded plan while the file stays the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Solrovan.Localization;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    public class RetranslationPlanPreview : UserControl
    {
        /// <summary>
        /// Replaced by each LoadPlanInView call that gets plan information; UnionPlan stores the
        /// drawn day in it, and PlansControl_IntervalAdding adds dropped intervals to that day.
        /// </summary>
        protected PlanData plandata;
        protected IPlanInformation _PlanInformation;

        /// <summary>
        /// Written only when LoadPlanInView reaches PlansUnion, which sets them to Other and 0 when
        /// no day is found; early returns leave them as they were.
        /// </summary>
        public DayType CurrentDayType;
        public int CurrentDay;
        public int CurrentMonth;

        /// <summary>
        /// Raised for plan files sharing a start date, and also passed on to plan loading as its
        /// error callback.
        /// </summary>
        public event MessageHandler Error;

        private IContainer components;
        private PlanDay preview_plan;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuViewZoom;
        private ToolStripMenuItem mnu24;
        private ToolStripMenuItem mnu12;
        private ToolStripMenuItem mnu8;
        private ToolStripMenuItem mnu6;
        private ToolStripMenuItem mnu4;
        private ToolStripMenuItem mnu3;
        private ToolStripMenuItem mnu2;
        private ToolStripMenuItem mnu1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuViewTreeEditor;
        private ToolStripMenuItem mnuViewVisualEditor;
        private ToolStripMenuItem mnuSettings;
        private ToolStripMenuItem mnuSettingsRowHeight;

        public RetranslationPlanPreview()
        {
            InitializeComponent();

            // Set after InitializeComponent, which leaves the grid editable.
            this.preview_plan.ReadOnly = true;

            mnuView.Text = Getting.EO("View", "Вид");
            mnuViewZoom.Text = Getting.EO("Zoom", "Масштаб");
            mnuViewTreeEditor.Text = Getting.EO("Tree editor", "Древовидный редактор");
            mnuViewVisualEditor.Text = Getting.EO("Visual editor", "Визуальный редактор");
            mnuSettings.Text = Getting.EO("Settings", "Настройки");
            mnuSettingsRowHeight.Text = Getting.EO("RowHeight...", "Высота строки...");

            // Each zoom item's Tag holds its hour count as a boxed int; ResetZoom casts it to set
            // the grid zoom, and the Zoom setter matches against it.
            mnu24.Text = Getting.EO("24 hour", "24 часа");
            mnu24.Tag = 24;
            mnu12.Text = Getting.EO("12 hour", "12 часов");
            mnu12.Tag = 12;
            mnu8.Text = Getting.EO("8 hour", "8 часов");
            mnu8.Tag = 8;
            mnu6.Text = Getting.EO("6 hour", "6 часов");
            mnu6.Tag = 6;
            mnu4.Text = Getting.EO("4 hour", "4 часа");
            mnu4.Tag = 4;
            mnu3.Text = Getting.EO("3 hour", "3 часа");
            mnu3.Tag = 3;
            mnu2.Text = Getting.EO("2 hour", "2 часа");
            mnu2.Tag = 2;
            mnu1.Text = Getting.EO("1 hour", "1 час");
            mnu1.Tag = 1;

            preview_plan.TreeView = false;
            preview_plan.VisualView = true;
        }

        #region Public

        private int _Zoom;
        /// <summary>
        /// Range-checked to 1..24, then used to pick the menu item whose Tag equals it and apply
        /// that item through ResetZoom. A value with no menu item, such as 5, is stored but changes
        /// neither the grid nor the checks. _Zoom starts at 0, so the first valid assignment always
        /// goes through.
        /// </summary>
        public int Zoom
        {
            get { return _Zoom; }
            set
            {
                if (value > 24 || value < 1)
                {
                    throw new Exception("The value must be between 1 to 24");
                }
                if (_Zoom == value)
                {
                    return;
                }

                _Zoom = value;

                foreach (ToolStripMenuItem item in mnuViewZoom.DropDownItems)
                {
                    if (!item.Tag.Equals(_Zoom))
                    {
                        continue;
                    }

                    this.ResetZoom(item);
                    break;
                }
            }
        }

        public bool ViewTreeEditor
        {
            get { return preview_plan.TreeView; }
            set
            {
                mnuViewTreeEditor.Enabled = false;
                mnuViewTreeEditor.Checked = false;
            }
        }

        public bool ViewVisualEditor
        {
            get { return preview_plan.VisualView; }
            // Setting the check and then running the click handler applies it to the grid under
            // the same rule as a user click.
            set
            {
                mnuViewVisualEditor.Checked = value;
                this.mnuViewVisualEditor_Click(this, null);
            }
        }

        public int Splitter
        {
            get { return preview_plan.Splitter; }
            set { preview_plan.Splitter = value; }
        }

        public int EditorsSplitter
        {
            get { return preview_plan.EditorsSplitter; }
            set { preview_plan.EditorsSplitter = value; }
        }

        public Point ScrollValue
        {
            get { return preview_plan.ScrollValue; }
            set { preview_plan.ScrollValue = value; }
        }

        #endregion

        #region UI

        /// <summary>
        /// True while ResetZoom changes check states, so that the CheckedChanged events those
        /// changes raise are ignored instead of recursing.
        /// </summary>
        private bool update_zoom_checked;
        private void ZoomCheckedChanged(object sender, EventArgs e)
        {
            if (update_zoom_checked)
            {
                return;
            }

            // With CheckOnClick, clicking the item that is already checked unchecks it; ResetZoom
            // checks it again, so the clicked zoom stays selected.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            this.ResetZoom(item);

            mnuView.HideDropDown();
        }

        private void ResetZoom(ToolStripMenuItem selected)
        {
            update_zoom_checked = true;
            try
            {
                preview_plan.Zoom = (int)selected.Tag;

                foreach (ToolStripMenuItem item in mnuViewZoom.DropDownItems)
                {
                    if (item != selected)
                    {
                        item.CheckState = CheckState.Unchecked;
                    }
                }
                if (selected.CheckState != CheckState.Checked)
                {
                    selected.CheckState = CheckState.Checked;
                }
            }
            finally
            {
                update_zoom_checked = false;
            }
        }

        private void PlansControl_IntervalAdding(object sender, PlanGridLine.IntervalEventArgs e)
        {
            // Drops are ignored unless plandata has an entry for the grid's DayID (UnionPlan adds
            // one under the Union key) and the line index is not -1.
            short day_type = e.PlanDayControl.DayID;
            if (!plandata.Days.ContainsKey(day_type) || e.LineControl.LineIndex == -1)
            {
                return;
            }

            ILineObject line = _PlanInformation.GetLineObjects()[e.LineControl.LineIndex];

            PlanDayData dayData = plandata.Days[day_type];

            // The target line's object creates the new interval from the source info of the
            // dropped interval, and the new interval takes the dropped interval's begin time.
            ISourceInfo interval_info = (ISourceInfo)((IntervalData)e.IntervalData.Tag).MetaData;
            ISourceInfo newInfo = (ISourceInfo)((ILineData)line).CreateInterval(interval_info);

            IntervalData newInterval = new IntervalData(newInfo);
            newInterval.UserName = newInfo.UserName;
            newInterval.Begin = e.IntervalData.Begin;

            if (e.LineControl.LineIndex >= dayData.Lines.Count)
            {
                return;
            }

            // The grid's line index is mapped to a key by position in dayData.Lines, so both must
            // list lines in the same order. An interval is added only if the axis has none at that
            // begin time; a drop onto an occupied time keeps the existing one.
            string[] keys = new string[dayData.Lines.Count]; dayData.Lines.Keys.CopyTo(keys, 0);
            SortedList<TimeSpan, IntervalData> axis_datas = dayData.Lines[keys[e.LineControl.LineIndex]].AxisData[e.IntervalData.AxisType];

            if (!axis_datas.ContainsKey(newInterval.Begin))
            {
                axis_datas.Add(newInterval.Begin, newInterval);
            }
        }

        #endregion UI

        public void LoadPlanInView(DateTime datetime, string path, IPlanInformation PlanInformation, Dictionary<string, LineTypeData> LinesNames, AxisData[] LineAxis, out string plan_name, out string plan_fullpath)
        {
            plan_name = null;
            plan_fullpath = null;

            _PlanInformation = PlanInformation;
            if (_PlanInformation == null)
            {
                return;
            }
            plandata = new PlanData();

            preview_plan.Clear();
            preview_plan.SetDayPlanType(DayType.Union);

            if (LinesNames != null)
            {
                foreach (string name in LinesNames.Keys)
                {
                    LineTypeData data = LinesNames[name];
                    if (data != null)
                    {
                        preview_plan.AddLine(data).EqualIntervalToTagMethod = RetranslationPlan.EqualIntervalToTag;
                    }
                }
            }

            string[] plans = Directory.GetFiles(path, "*.plan");
            if (plans.Length == 0)
            {
                return;
            }
            string plan_name_temp = null;
            bool is_active;
            DateTime dt_plan;
            // Sorted by plan start date. Only the first file met for a date is kept, and later
            // ones with the same date are reported through Error.
            SortedList<DateTime, string> plans_files = new SortedList<DateTime, string>(plans.Length);
            foreach (string plan in plans)
            {
                RetranslationPlan.GetPlanItem(plan, out plan_name_temp, out is_active, out dt_plan);
                // Inactive plans, or plans dated after the requested date, are ignored.
                if (!is_active || dt_plan > datetime)
                {
                    continue;
                }
                if (!plans_files.ContainsKey(dt_plan))
                {
                    plans_files.Add(dt_plan, plan);
                }
                else
                {
                    if (this.Error != null)
                    {
                        this.Error("Plan with the same start date already exists");
                    }
                }
            }
            if (plans_files.Count == 0)
            {
                return;
            }

            preview_plan.DrawIntervalObject = PlanInformation.DrawInterval;

            CurrentDayType = PlansUnion(datetime, plans_files, preview_plan, out CurrentDay, out CurrentMonth, out plan_name);
        }

        private DayType PlansUnion(DateTime datetime, SortedList<DateTime, string> plans_files, PlanDay result, out int day_result, out int month_result, out string plan_name)
        {
            DayType result_type = DayType.Other;
            day_result = 0;
            month_result = 0;
            plan_name = null;

            if (plans_files == null || plans_files.Count == 0)
            {
                return result_type;
            }
            // plan is passed by reference so that DayPlanByDate can keep the loaded plan between
            // calls and load a file only when the chosen start date changes.
            PlanData plan = null;
            PlanDayData day_data = DayPlanByDate(datetime, plans_files, ref plan, Error);
            if (day_data == null || plan == null)
            {
                return result_type;
            }

            result_type = PlanData.WeekDayEnumToBlockType(day_data.DayType);

            day_result = day_data.Day;
            month_result = day_data.Month;

            UnionPlan(day_data, result, true);
            plan_name = plan.Name;

            // Steps back one day at a time for at most 365 days, stopping at the first day with no
            // earlier plan or a failed load. With a date of 10 March and a single plan from 1
            // March, all at midnight, the loop adds 9 March back to 2 March and stops at 1 March,
            // because no plan starts strictly before it.
            for (int countX = 0; countX < 365; countX++)
            {
                datetime = datetime.Subtract(new TimeSpan(1, 0, 0, 0));
                day_data = DayPlanByDate(datetime, plans_files, ref plan, Error);
                if (day_data == null || plan == null)
                {
                    break;
                }

                UnionPlan(day_data, result, false);
            }

            return result_type;
        }

        private PlanDayData DayPlanByDate(DateTime datetime, SortedList<DateTime, string> plans_files, ref PlanData plan, MessageHandler onerror)
        {
            PlanDayData result = null;

            DateTime dtDate = DateTime.MinValue;
            // Picks the latest start date strictly earlier than datetime. Keys are ascending, so
            // the scan stops at the first date that is not earlier. A plan dated exactly on
            // datetime is not chosen, and with no earlier one the result is null.
            foreach (DateTime dt in plans_files.Keys)
            {
                if (dt >= datetime)
                {
                    break;
                }
                dtDate = dt;
            }
            if (dtDate == DateTime.MinValue)
            {
                return result;
            }

            // Reloads only when no plan is held or the held plan's Date differs from the chosen
            // date; a failed load returns null.
            if (plan == null || plan.Date != dtDate)
            {
                plan = RetranslationPlan.LoadPlan(plans_files[dtDate], _PlanInformation, onerror);
                if (plan == null)
                    return result;
            }

            // Walks the day entries from the last key down and stops at the first one that fits:
            // same day and month, the same weekday, a weekend or working-day entry covering the
            // date, or the default day type. Keys above 12 count as Other. If none fits, the first
            // entry is returned, being the last one examined; an empty Days list gives null.
            for (int countX = plan.Days.Count - 1; countX >= 0; countX--)
            {
                int key = plan.Days.Keys[countX];

                DayType dt = DayType.Other;
                if (key <= 12)
                {
                    dt = (DayType)key;
                }

                result = plan.Days.Values[countX];

                if (dt == DayType.Other && result.Day == datetime.Day && result.Month == datetime.Month)
                {
                    break;
                }
                if (dt >= DayType.Monday && dt <= DayType.Sunday)
                {
                    // Weekday keys sit two above DayOfWeek, so a key of 3 matches Monday
                    // (DayOfWeek 1); Sunday, 0 in DayOfWeek, is matched by name instead.
                    if ((datetime.DayOfWeek == DayOfWeek.Sunday && dt == DayType.Sunday)
                        || ((int)datetime.DayOfWeek == (short)dt - 2))
                    {
                        break;
                    }
                }
                if (dt == DayType.Weekend && (datetime.DayOfWeek == DayOfWeek.Sunday || datetime.DayOfWeek == DayOfWeek.Saturday))
                {
                    break;
                }
                if (dt == DayType.Working && datetime.DayOfWeek >= DayOfWeek.Monday && datetime.DayOfWeek <= DayOfWeek.Friday)
                {
                    break;
                }
                if (dt == default(DayType))
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Lines and axes that the day data lacks, and empty axes, are skipped. Interval colors
        /// come from ISourceInfo metadata and are white otherwise.
        /// </summary>
        private void UnionPlan(PlanDayData cday_data, PlanDay result, bool isNowPlan)
        {
            // Only the first full drawing into an empty plandata is stored, under the Union key,
            // as the data that PlansControl_IntervalAdding edits.
            if (isNowPlan && plandata.Days.Count == 0)
            {
                plandata.Days.Add((int)DayType.Union, cday_data);
            }

            string[] res_keys = new string[result.Lines.Count];
            result.Lines.Keys.CopyTo(res_keys, 0);

            // Lines are visited by the grid's position but looked up by key.
            for (int line_index = 0; line_index < result.Lines.Count; line_index++)
            {
                string line_key = res_keys[line_index];
                if (!cday_data.Lines.ContainsKey(line_key))
                {
                    continue;
                }
                PlanGridLine line = result.Lines[res_keys[line_index]];
                LineData cday_line = cday_data.Lines[line_key];

                for (int countX = 0; countX < line.Axis.Length; countX++)
                {
                    string axis_type = line.Axis[countX].AxisType;
                    if (!cday_line.AxisData.ContainsKey(axis_type))
                    {
                        continue;
                    }

                    SortedList<TimeSpan, IntervalData> cday_axis_data = cday_line.AxisData[axis_type];
                    if (cday_axis_data.Count == 0)
                    {
                        continue;
                    }

                    // For the date itself every interval is placed at its own begin time; for
                    // earlier days only the axis's latest interval is placed, at 00:00:00.
                    if (isNowPlan)
                    {
                        foreach (TimeSpan ts in cday_axis_data.Keys)
                        {
                            IntervalData id = cday_axis_data[ts];

                            Color backcolor = Color.White;
                            if (id.MetaData is ISourceInfo) 
                                backcolor = ((ISourceInfo)id.MetaData).BackgroundColor;
                            LineIntervalData newItem = new LineIntervalData(axis_type, id.Begin, id.MetaData.UserName, id.Comment, backcolor, id);
                            line.SetInterval(id.Begin, newItem, false, false);
                        }
                    }
                    else
                    {
                        TimeSpan[] keys = new TimeSpan[cday_axis_data.Count];
                        cday_axis_data.Keys.CopyTo(keys, 0);
                        // Keys are sorted ascending, so the last key is the latest begin time on
                        // that axis for that day.
                        TimeSpan ts = keys[cday_axis_data.Count - 1];
                        IntervalData id = cday_axis_data[ts];

                        Color backcolor = Color.White;
                        if (id.MetaData is ISourceInfo)
                            backcolor = ((ISourceInfo)id.MetaData).BackgroundColor;

                        LineIntervalData newItem = new LineIntervalData(axis_type, id.Begin, id.MetaData.UserName, id.Comment, backcolor, id);
                        line.SetInterval(new TimeSpan(0, 0, 0), newItem, false, false);
                    }
                }
            }
        }

        private void mnuViewTreeEditor_Click(object sender, EventArgs e)
        {
            // While either item is checked, the grid's tree view is switched off; if the click
            // left both unchecked, the tree item is checked again, so a click cannot leave both
            // off.
            if (mnuViewTreeEditor.Checked || mnuViewVisualEditor.Checked)
            {
                preview_plan.TreeView = false;
            }
            else
            {
                mnuViewTreeEditor.Checked = true;
            }
        }

        private void mnuViewVisualEditor_Click(object sender, EventArgs e)
        {
            // Applies the visual item's check to the grid while either item is checked; otherwise
            // re-checks the visual item and leaves the grid unchanged.
            if (mnuViewVisualEditor.Checked || mnuViewTreeEditor.Checked)
            {
                preview_plan.VisualView = mnuViewVisualEditor.Checked;
            }
            else
            {
                mnuViewVisualEditor.Checked = true;
            }
        }

        private void mnuSettingsRowHeight_Click(object sender, EventArgs e)
        {
            // Cancel keeps the current height; otherwise the new height is set between BeginUpdate
            // and EndUpdate.
            frmSettings frm = new frmSettings(preview_plan.RowHeigth);
            if (frm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            preview_plan.BeginUpdate();
            preview_plan.RowHeigth = frm.RowHieght;
            preview_plan.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.mnuView = new ToolStripMenuItem();
            this.mnuViewZoom = new ToolStripMenuItem();
            this.mnu24 = new ToolStripMenuItem();
            this.mnu12 = new ToolStripMenuItem();
            this.mnu8 = new ToolStripMenuItem();
            this.mnu6 = new ToolStripMenuItem();
            this.mnu4 = new ToolStripMenuItem();
            this.mnu3 = new ToolStripMenuItem();
            this.mnu2 = new ToolStripMenuItem();
            this.mnu1 = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mnuViewTreeEditor = new ToolStripMenuItem();
            this.mnuViewVisualEditor = new ToolStripMenuItem();
            this.mnuSettings = new ToolStripMenuItem();
            this.mnuSettingsRowHeight = new ToolStripMenuItem();
            this.preview_plan = new PlanDay();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mnuView,
            this.mnuSettings});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(652, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuViewZoom,
            this.toolStripMenuItem1,
            this.mnuViewTreeEditor,
            this.mnuViewVisualEditor});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new Size(44, 20);
            this.mnuView.Text = "View";
            // 
            // mnuViewZoom
            // 
            this.mnuViewZoom.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnu24,
            this.mnu12,
            this.mnu8,
            this.mnu6,
            this.mnu4,
            this.mnu3,
            this.mnu2,
            this.mnu1});
            this.mnuViewZoom.Name = "mnuViewZoom";
            this.mnuViewZoom.Size = new Size(139, 22);
            this.mnuViewZoom.Text = "Zoom";
            // 
            // mnu24
            // 
            this.mnu24.Checked = true;
            this.mnu24.CheckOnClick = true;
            this.mnu24.CheckState = CheckState.Checked;
            this.mnu24.Name = "mnu24";
            this.mnu24.Size = new Size(86, 22);
            this.mnu24.Text = "24";
            this.mnu24.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu12
            // 
            this.mnu12.CheckOnClick = true;
            this.mnu12.Name = "mnu12";
            this.mnu12.Size = new Size(86, 22);
            this.mnu12.Text = "12";
            this.mnu12.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu8
            // 
            this.mnu8.CheckOnClick = true;
            this.mnu8.Name = "mnu8";
            this.mnu8.Size = new Size(86, 22);
            this.mnu8.Text = "8";
            this.mnu8.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu6
            // 
            this.mnu6.CheckOnClick = true;
            this.mnu6.Name = "mnu6";
            this.mnu6.Size = new Size(86, 22);
            this.mnu6.Text = "6";
            this.mnu6.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu4
            // 
            this.mnu4.CheckOnClick = true;
            this.mnu4.Name = "mnu4";
            this.mnu4.Size = new Size(86, 22);
            this.mnu4.Text = "4";
            this.mnu4.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu3
            // 
            this.mnu3.CheckOnClick = true;
            this.mnu3.Name = "mnu3";
            this.mnu3.Size = new Size(86, 22);
            this.mnu3.Text = "3";
            this.mnu3.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu2
            // 
            this.mnu2.CheckOnClick = true;
            this.mnu2.Name = "mnu2";
            this.mnu2.Size = new Size(86, 22);
            this.mnu2.Text = "2";
            this.mnu2.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // mnu1
            // 
            this.mnu1.CheckOnClick = true;
            this.mnu1.Name = "mnu1";
            this.mnu1.Size = new Size(86, 22);
            this.mnu1.Text = "1";
            this.mnu1.CheckedChanged += new EventHandler(this.ZoomCheckedChanged);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(136, 6);
            // 
            // mnuViewTreeEditor
            // 
            this.mnuViewTreeEditor.Checked = true;
            this.mnuViewTreeEditor.CheckOnClick = true;
            this.mnuViewTreeEditor.CheckState = CheckState.Checked;
            this.mnuViewTreeEditor.Name = "mnuViewTreeEditor";
            this.mnuViewTreeEditor.Size = new Size(139, 22);
            this.mnuViewTreeEditor.Text = "Tree editor";
            this.mnuViewTreeEditor.Click += new EventHandler(this.mnuViewTreeEditor_Click);
            // 
            // mnuViewVisualEditor
            // 
            this.mnuViewVisualEditor.Checked = true;
            this.mnuViewVisualEditor.CheckOnClick = true;
            this.mnuViewVisualEditor.CheckState = CheckState.Checked;
            this.mnuViewVisualEditor.Name = "mnuViewVisualEditor";
            this.mnuViewVisualEditor.Size = new Size(139, 22);
            this.mnuViewVisualEditor.Text = "Visual editor";
            this.mnuViewVisualEditor.Click += new EventHandler(this.mnuViewVisualEditor_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuSettingsRowHeight});
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new Size(61, 20);
            this.mnuSettings.Text = "Settings";
            // 
            // mnuSettingsRowHeight
            // 
            this.mnuSettingsRowHeight.Name = "mnuSettingsRowHeight";
            this.mnuSettingsRowHeight.Size = new Size(152, 22);
            this.mnuSettingsRowHeight.Text = "Row height";
            this.mnuSettingsRowHeight.Click += new EventHandler(this.mnuSettingsRowHeight_Click);
            // 
            // preview_plan
            // 
            this.preview_plan.BackColor = SystemColors.ControlDark;
            this.preview_plan.Dock = DockStyle.Fill;
            this.preview_plan.Duration = TimeSpan.Parse("23:59:59");
            this.preview_plan.EditorsSplitter = 621;
            this.preview_plan.Location = new Point(0, 24);
            this.preview_plan.Name = "preview_plan";
            this.preview_plan.ParentControl = null;
            this.preview_plan.ReadOnly = false;
            this.preview_plan.RowHeigth = 29;
            this.preview_plan.Size = new Size(652, 384);
            this.preview_plan.Splitter = 147;
            this.preview_plan.Step = TimeSpan.Parse("00:00:01");
            this.preview_plan.TabIndex = 0;
            this.preview_plan.TreeView = false;
            this.preview_plan.VisualView = true;
            this.preview_plan.Zoom = 1;
            this.preview_plan.AddIntervalOperation += new PlanGridLine.AddIntervalEventHandler(this.PlansControl_IntervalAdding);
            // 
            // RetranslationPlanPreview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.preview_plan);
            this.Controls.Add(this.menuStrip1);
            this.Name = "RetranslationPlanPreview";
            this.Size = new Size(652, 408);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
