/*
 * A WinForms control that shows one line of a daily plan grid. It keeps one PlanGridLineAxis row
 * per entry of Axis, stacked in a one-column table and indexed by axis type in ControlsByKeys. A
 * dragged LineIntervalData gets its drop time from the horizontal drag position, snapped down to
 * Step. SetInterval then places it in the row for its axis type and either opens the edit dialog
 * (ResetInterval) or merges it with matching neighbours (RefreshInterval). Events let the owner
 * veto changes, supply the edit form and observe additions, removals and focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solrovan.PlanGrid;
using System.Drawing.Drawing2D;

namespace Solrovan.PlanGrid
{
    /// <summary>
    /// The drag position is saved in pixXPosition by DragOver and read by DragDrop. Rows are
    /// created lazily by IntervalsRefresh and are never removed except by Clear.
    /// </summary>
    public class PlanGridLine : UserControl
    {
        /// <summary>
        /// Last horizontal drag position in pixels, relative to this control. It is 0 when unknown
        /// or after ClearPosData; GetTimePositionByXPos maps 0 to the start of the day.
        /// </summary>
        int pixXPosition;

        string _LineOutputName;
        /// <summary>
        /// One row container is created per distinct AxisType in this array. Removing an entry
        /// later does not remove its row.
        /// </summary>
        AxisData[] _Axis;
        /// <summary>
        /// Supplies the ReadOnly flag checked by every drag handler and the context menu. It is
        /// passed as PlanDayControl in most event arguments.
        /// </summary>
        PlanDay _Parent;
        /// <summary>
        /// RefreshInterval calls this comparer with a neighbour and the placed interval to decide
        /// whether they merge. SetInterval throws if it is still null.
        /// </summary>
        public PlansByDay.EqualIntervalToTag EqualIntervalToTagMethod;
        
        /// <summary>
        /// Guards IntervalsRefresh against re-entry: changing this.Height there raises Resize,
        /// whose handler calls IntervalsRefresh again, and the nested call returns false at once.
        /// </summary>
        volatile bool IsIntervalsRefreshing = false;

        #region Events

        public delegate void AddIntervalEventHandler(object sender, IntervalEventArgs e);
        public delegate void DragStateEventHandler(object sender, DragStateEventArgs e);
        public delegate void PeriodChangeEventHandler(object sender, IntervalChangeEventArgs e);
        public delegate void PeriodEventHandler(object sender, IntervalEventArgs e);
        public delegate void PlanGridLineHandler(PlanGridLine line);
        public delegate void SetIntervalEventHandler(object sender, SetIntervalEventArgs e);

        /// <summary>
        /// Raised after the interval is already stored in its row container.
        /// </summary>
        public event PeriodEventHandler IntervalAdding;
        public event PeriodEventHandler IntervalRemoving;
        /// <summary>
        /// Raised by UpdateInterval before the row is changed; setting Cancel leaves the old
        /// interval in place and makes UpdateInterval return false.
        /// </summary>
        public event PeriodChangeEventHandler IntervalChanging;
        /// <summary>
        /// Raised by ResetInterval before the edit dialog opens. A handler may replace or null
        /// Form, or set Cancel, and either of the last two skips the dialog.
        /// </summary>
        public event SetIntervalEventHandler SetIntervalOperation;
        /// <summary>
        /// Handlers may replace e.IntervalData. ResetInterval reads it back after raising this
        /// event, so the replacement is what gets stored.
        /// </summary>
        public event AddIntervalEventHandler UpdateIntervalOperation;
        /// <summary>
        /// Handlers set e.Effect, which Interval_DragOver copies to the drag operation; it starts
        /// as Copy.
        /// </summary>
        public event DragStateEventHandler DragState;
        /// <summary>
        /// Raised on every mouse move over the line, its table or any row, not only on the first
        /// entry.
        /// </summary>
        public event PlanGridLineHandler FocusedLine;
        public event PlanGridLineHandler LineCopy;

        /// <summary>
        /// Each On* helper raises its event only when at least one handler is attached.
        /// </summary>
        void OnIntervalAdding(object sender, IntervalEventArgs ea)
        {
            if (IntervalAdding != null)
                IntervalAdding(sender, ea);
        }

        void OnIntervalRemoving(object sender, IntervalEventArgs ea)
        {
            if (IntervalRemoving != null)
                IntervalRemoving(sender, ea);
        }
        void OnIntervalChanging(object sender, IntervalChangeEventArgs ea)
        {
            if (IntervalChanging != null)
                IntervalChanging(sender, ea);
        }
        void OnSetIntervalOperation(object sender, SetIntervalEventArgs ea)
        {
            if (SetIntervalOperation != null)
                SetIntervalOperation(sender, ea);
        }
        void OnUpdateIntervalOperation(object sender, IntervalEventArgs ea)
        {
            if (UpdateIntervalOperation != null)
                UpdateIntervalOperation(sender, ea);
        }
        void OnDragState(DragStateEventArgs ea)
        {
            if (DragState != null)
                DragState(this, ea);
        }
        void OnFocusedLine(PlanGridLine plan_line)
        {
            if (FocusedLine != null)
                FocusedLine(plan_line);
        }
        void OnLineCopy(PlanGridLine plan_line)
        {
            if (LineCopy != null)
                LineCopy(plan_line);
        }
        /// <summary>
        /// Shared payload for the interval events. IntervalData is a public field, so ResetInterval
        /// can take it by ref and handlers can swap it; Cancel starts false.
        /// </summary>
        public class IntervalEventArgs : EventArgs
        {
            public Boolean Cancel;
            public PlanDay PlanDayControl;
            public PlanGridLine LineControl;
            public LineIntervalData IntervalData;

            public IntervalEventArgs(PlanDay planday, PlanGridLine line_control, LineIntervalData interval_data)
            {
                PlanDayControl = planday;
                LineControl = line_control;
                IntervalData = interval_data;

                Cancel = false;
            }
        }
        /// <summary>
        /// Carries the replacement (IntervalData) and the interval being replaced (IntervalDataOld)
        /// so IntervalChanging handlers can compare them.
        /// </summary>
        public class IntervalChangeEventArgs : IntervalEventArgs
        {
            public LineIntervalData IntervalDataOld;

            public IntervalChangeEventArgs(PlanDay planday,
                PlanGridLine line_control, LineIntervalData interval_data, LineIntervalData interval_data_old)
                : base(planday, line_control, interval_data)
            {
                IntervalDataOld = interval_data_old;
            }
        }
        /// <summary>
        /// Form is the dialog ResetInterval will show after the event; a handler may substitute its
        /// own form or set it to null.
        /// </summary>
        public class SetIntervalEventArgs : IntervalEventArgs
        {
            public frmSetPeriod Form;

            public SetIntervalEventArgs(frmSetPeriod form, PlanDay planday, PlanGridLine line_control, LineIntervalData interval_data)
                : base(planday, line_control, interval_data)
            {
                Form = form;
            }
        }
        public class DragStateEventArgs : EventArgs
        {
            public LineIntervalData Interval;
            public DragDropEffects Effect=DragDropEffects.Copy;
        }

        #endregion

        // Time period size step.
        TimeSpan step = new TimeSpan(0, 0, 1);

        // Minimum period interval.
        TimeSpan min_size = new TimeSpan(0, 0, 1);

        // Period duration.
        TimeSpan _Duration = new TimeSpan(23, 59, 59);

        /// <summary>
        /// As a struct it is copied out of ControlsByKeys on each lookup, but the copy holds the
        /// same Container reference, so changes made through Container reach the stored row.
        /// </summary>
        protected struct LineTypeData
        {
            public PlanGridLineAxis Container;
         }

        /// <summary>
        /// Keyed by AxisType. Entries are added only by IntervalsRefresh and removed only by Clear;
        /// every interval operation first finds its row here.
        /// </summary>
        SortedList<String, LineTypeData> 
            ControlsByKeys = new SortedList<string,LineTypeData>(); 

        public PlanGridLine()
        {
            InitializeComponent();
            // Double buffering keeps the Invalidate(false) repaints during drag and resize from
            // flickering.
            this.DoubleBuffered = true;
            cmnuReset.Text = Localization.Getting.EO("Edit...", "Изменить...");
            cmnuDelete.Text = Localization.Getting.EO("Delete...", "Удалить...");
            cmnuResizeToBegin.Text = Localization.Getting.EO("Resize to start the day", "Изменить размер до начала суток");
        }

        /// <summary>
        /// line_name becomes both the control Name and LineOutputName, which is the text shown in
        /// the context menu and the clear-row prompt.
        /// </summary>
        public PlanGridLine(PlanDay parent, string line_name)
            : this()
        {
            _Parent = parent;
            this.Name = line_name;
            LineOutputName = line_name;
        }

        #region Public Prop
        /// <summary>
        /// Takes the larger of the axis count and the actual child count, because rows outlive axis
        /// entries. For example, 2 axes with 3 existing rows gives 3.
        /// </summary>
        public int RowsCount
        {
            get
            {
                int allRows = 0;
                if (Axis != null)
                    allRows = Axis.Length;
                if (tlpIntervalsByGroup.Controls.Count>allRows)
                    allRows = tlpIntervalsByGroup.Controls.Count;
                return allRows;
            }
        }

        /// <summary>
        /// Returns null when PlanDay or its Parent is unset. Otherwise it prefers the PlanDay's own
        /// drawer and falls back to the one on the PlanDay's ParentControl.
        /// </summary>
        public IDrawInterval DrawIntervalObject
        {
            get
            {
                if (this.PlanDay == null || this.PlanDay.Parent == null)
                    return null;
                if (this.PlanDay.DrawIntervalObject != null)
                    return this.PlanDay.DrawIntervalObject;
                return this.PlanDay.ParentControl.DrawIntervalObject;
            }
        }
        
        /// <summary>
        /// Stays at -1 until an owner assigns it through the setter.
        /// </summary>
        short _LineIndex = -1;
        public short LineIndex
        {
            get
            {
                return _LineIndex;
            }
            set
            {
                _LineIndex = value;
            }
        }

        public String LineOutputName
        {
            get
            {
                return _LineOutputName;
            }

            set
            {
                if (_LineOutputName == value)
                    return;
                _LineOutputName = value;
            }
        }

        /// <summary>
        /// Assigning runs IntervalsRefresh, which creates rows for new axis types and recolours
        /// existing ones. Rows for types no longer listed remain.
        /// </summary>
        public AxisData[] Axis
        {
            get
            {
                return _Axis;
            }

            set
            {
                _Axis = value;
                IntervalsRefresh();
            }
        }

        public PlanDay ParentControl
        {
            get
            {
                return _Parent;
            }

            set
            {
                if ((object)_Parent == (object)value)
                    return;
                _Parent = value;
            }
        }

        /// <summary>
        /// Separate from ParentControl; in this control only DrawIntervalObject reads it.
        /// </summary>
        public PlanDay PlanDay
        {
            get;
            set;
        }

        /// <summary>
        /// The default of 29 matches the designer height of tlpIntervalsByGroup. The setter returns
        /// early on an equal value, otherwise it resizes every row through IntervalsRefresh.
        /// </summary>
        int rowHeigth = 29;
        public int RowHeigth
        {
            get
            {
                return rowHeigth;
            }

            set
            {
                if (rowHeigth == value)
                    return;
                rowHeigth = value;
                IntervalsRefresh();
            }
        }

        /// <summary>
        /// Builds a new outer list on every call, keyed by axis type in the same sorted order as
        /// ControlsByKeys, with each row's Intervals as the value.
        /// </summary>
        public SortedList<string, SortedList<TimeSpan, LineIntervalData>> IntervalsList
        {
            get
            {
                SortedList<string, SortedList<TimeSpan, LineIntervalData>> iList = new SortedList<string, SortedList<TimeSpan, LineIntervalData>>();
                foreach (String iKey in ControlsByKeys.Keys)
                    iList.Add(iKey, ControlsByKeys[iKey].Container.Intervals);
                return iList;
            }
        }


        /// <summary>
        /// Drag positions are rounded down to a multiple of this value.
        /// </summary>
        public TimeSpan Step
        {
            get
            {
                return step;
            }

            set
            {
                step = value;
            }
        }

        /// <summary>
        /// SetInterval caps a begin at Duration minus this value. ResetInterval adds it to the
        /// previous interval's begin to get the dialog's earliest begin.
        /// </summary>
        public TimeSpan MinSize
        {
            get
            {
                return min_size;
            }

            set
            {
                min_size = value;
            }
        }

        /// <summary>
        /// Length of the time axis spread across the table width. Row containers receive it only
        /// when IntervalsRefresh creates them.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return _Duration;
            }

            set
            {
                _Duration = value;
            }
        }

        #endregion

        #region Private Event

        void PeriodDoubleClick(object sender, EventArgs e)
        {
        }

        void PeriodMouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Wired to the control, the table and each row, so hovering anywhere on the line reports
        /// it as focused.
        /// </summary>
        void LineMouseMove(object sender, MouseEventArgs e)
        {
            OnFocusedLine(this);
        }
        #endregion 
        #region Event Handlers

        /// <summary>
        /// Uses the position stored by the last DragOver rather than e.X. It passes create_new and
        /// edit_form as true, so a drop always opens the edit dialog. ClearPosData then hides the
        /// tooltip.
        /// </summary>
        internal void Interval_DragDrop(object sender, DragEventArgs e)
        {
            if (_Parent.ReadOnly)
                return;
            SetInterval(pixXPosition,
                (LineIntervalData)e.Data.GetData(typeof(LineIntervalData)), true, true);
             ClearPosData();
        }

        /// <summary>
        /// Suggests Move when the same axis row already holds an interval with this begin, meaning
        /// the item came from this line, and Copy otherwise. DragOver replaces this effect
        /// afterwards.
        /// </summary>
        internal void Interval_DragEnter(object sender, DragEventArgs e)
        {
            if (_Parent.ReadOnly)
                return;
            if (e.Data.GetDataPresent(typeof(LineIntervalData)))
            {
                LineIntervalData lid = (LineIntervalData)e.Data.GetData(typeof(LineIntervalData));
                SortedList<TimeSpan, LineIntervalData> intervalsInAxis = null;
                if (ControlsByKeys.ContainsKey(lid.AxisType))
                    intervalsInAxis = ControlsByKeys[lid.AxisType].Container.Intervals;
                if (intervalsInAxis != null && intervalsInAxis.ContainsKey(lid.Begin))
                {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
                e.Effect = DragDropEffects.Copy;
            }
        }

        internal void Interval_DragLeave(object sender, EventArgs e)
        {
            if (_Parent.ReadOnly)
                return;
            ClearPosData();
        }

        internal void Interval_DragOver(object sender, DragEventArgs e)
        {
            if (_Parent.ReadOnly)
                return;
            if (!e.Data.GetDataPresent(typeof(LineIntervalData)))
                return;
            // e.X is in screen coordinates; subtracting the screen point derived from Location
            // gives a local x. A negative result, or a hidden control, is clamped to 0.
            Point PanelPos = PointToScreen(Location);
            this.pixXPosition = e.X - PanelPos.X;
            if (this.pixXPosition < 0 || !Visible)
                this.pixXPosition = 0;
            LineIntervalData lid = (LineIntervalData)e.Data.GetData(typeof(LineIntervalData));

            // Only axis types present in Axis accept the drop; any other type gets the None
            // effect.
            if (AxisIndexOfKey(lid.AxisType) != -1)
            {
                DragStateEventArgs de = new DragStateEventArgs();
                de.Interval = lid;
                OnDragState(de);
                e.Effect = de.Effect;
                // At x = 0 no tooltip is shown. Otherwise it shows the snapped drop time 5 pixels
                // right of the cursor.
                if (this.pixXPosition > 0 && Visible)
                {
                    TimeSpan posIntervalTime =
                        GetTimePositionByXPos(this.pixXPosition,
                        tlpIntervalsByGroup.Width,
                        Step, Duration);
                    tooltipInfo.Show(posIntervalTime.ToString(), this, this.pixXPosition + 5, 15);
                }
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Row sizes depend on the control size, so a resize rebuilds the rows and repaints.
        /// </summary>
        private void panPeriods_Resize(object sender, EventArgs e)
        {
            IntervalsRefresh();
            Invalidate(false);
        }
        #endregion

        /// <summary>
        /// Resets the drag state after a drop or a leave so a stale position cannot be reused.
        /// </summary>
        private void ClearPosData()
        {
            tooltipInfo.Hide(this);
            this.pixXPosition = 0;
            Invalidate(false);
        }
        #region Calc Time

        /// <summary>
        /// Ticks per pixel are computed by integer division before multiplying, and the result is
        /// floored to a multiple of step. Example: with duration 23:59:59 (863,990,000,000 ticks),
        /// width 707 and x 100, there are 1,222,050,919 ticks per pixel, giving 122,205,091,900
        /// ticks, about 12220.5 s. With a 1 s step this floors to 03:23:40.
        /// </summary>
        public static TimeSpan GetTimePositionByXPos(int pixXPosition,
            long width, TimeSpan step, TimeSpan duration)
        {
            if (pixXPosition <= 0)
                pixXPosition = 0;
            long ticks =
                ((duration.Ticks) / width) * pixXPosition;
            if (ticks < 0)
                ticks = 0;
            ticks =
                ((long)((double)ticks / step.Ticks)) * (step).Ticks;
            return new TimeSpan(ticks);
        }

        /// <summary>
        /// Inverse mapping with time clamped to duration, truncated to whole pixels. Example:
        /// 12:00:00 with duration 23:59:59 and width 707 gives 353.504, returned as 353.
        /// </summary>
        public static int GetXPosByTimePosition(TimeSpan time, long width, TimeSpan duration)
        {
            if (time.Ticks > duration.Ticks)
                time = duration;
            return (int)((double)width / duration.Ticks * time.Ticks);
        }
        #endregion

        #region Tag operations

        /// <summary>
        /// Empties ControlsByKeys first so the next IntervalsRefresh builds fresh rows. The table
        /// is hidden while its children are removed and disposed. No IntervalRemoving events are
        /// raised here.
        /// </summary>
        internal void Clear()
        {
            ControlsByKeys.Clear();
            tlpIntervalsByGroup.Visible = false;

            for (int i = 0; i < tlpIntervalsByGroup.Controls.Count; i++)
            {
                Control control = tlpIntervalsByGroup.Controls[i];
                
                if (control is Panel)
                {
                    Panel panel = (Panel)control;
                    foreach (Control ctrol in panel.Controls)
                    {
                        ctrol.Dispose();
                    }
                    panel.Controls.Clear();
                }
                tlpIntervalsByGroup.Controls.Remove(control);
                // Removing a control shifts the next one into index i, so the index steps back to
                // revisit it.
                i--;
                // IntervalsRefresh added each row to components, so it is taken out before
                // disposal to keep Dispose from handling it again.
                components.Remove(control);
                control.Dispose();

            }
            tlpIntervalsByGroup.Controls.Clear();
            tlpIntervalsByGroup.Visible = true;
        }

        /// <summary>
        /// Raises IntervalRemoving for every interval, each time after it has left its row. The
        /// loop's increment leaves i at 0, so it keeps taking the first interval while the row's
        /// list has entries.
        /// </summary>
        internal void ClearRow()
        {
            foreach (LineTypeData l in ControlsByKeys.Values)
            {
                for (int i = 0; i < l.Container.Intervals.Count; i--, i++)
                {
                    LineIntervalData interval = l.Container.Intervals.Values[i];
                    IntervalEventArgs ie = new IntervalEventArgs( _Parent, this,  interval);
                    l.Container.RemoveInterval(ie.IntervalData);
                    OnIntervalRemoving(this, ie);
                }
                l.Container.Invalidate();
                l.Container.Update(); 
            }
        }

        /// <summary>
        /// Copying is handled by LineCopy subscribers; pasting is handed to the parent PlanDay.
        /// </summary>
        internal void Copy()
        {
            OnLineCopy(this);
        }

        internal void Past()
        {
            ParentControl.Past();
        }
        #endregion

        /// <summary>
        /// Ignores intervals whose axis type has no row, and intervals whose begin is already
        /// taken, because a row's intervals are keyed by begin time.
        /// </summary>
        void AddIntervalData(LineIntervalData interval)
        {
            if (!ControlsByKeys.ContainsKey(interval.AxisType))
            {
                return;
            }
            LineTypeData latype = ControlsByKeys[interval.AxisType];
            if (latype.Container.Intervals.ContainsKey(interval.Begin))
                return;
            latype.Container.AddIntervalData(interval);
        }

        /// <summary>
        /// Returns false for null or when no interval in its row starts at that begin. The axis
        /// type must already have a row, since the lookup indexes ControlsByKeys directly.
        /// </summary>
        public bool RemoveInterval(LineIntervalData interval)
        {
            if (interval == null)
                return false;
            LineTypeData latype = ControlsByKeys[interval.AxisType];
            if (!latype.Container.Intervals.ContainsKey(interval.Begin))
                return false;
            IntervalEventArgs ea = new IntervalEventArgs(_Parent, this, interval);
            latype.Container.RemoveInterval(ea.IntervalData);
            OnIntervalRemoving(this, ea);
            return true;
        }

        /// <summary>
        /// Does nothing for null or for an axis type without a row.
        /// </summary>
        public void ResetAxisColor(AxisData axis)
        {
            if (axis == null)
                return;
            if (!ControlsByKeys.ContainsKey(axis.AxisType))
                return;
            LineTypeData latype = ControlsByKeys[axis.AxisType];
            latype.Container.BackColor = axis.BackColor;
            latype.Container.Update();
        }

        /// <summary>
        /// Returns the position of the first matching entry in Axis, or -1 when Axis is null or has
        /// no match; callers use it as a membership test.
        /// </summary>
        int AxisIndexOfKey(String axis_type)
        {
            if (Axis == null)
                return -1;
            int indx=-1;
            foreach (AxisData axis in Axis)
            {
                indx++;
                if (axis.AxisType == axis_type)
                    return indx;
            }
            return -1;
        }

        /// <summary>
        /// Converts the pixel position against the table width, not the control width, then
        /// delegates to the TimeSpan overload.
        /// </summary>
        public bool SetInterval(int xpos, LineIntervalData period,
            bool create_new, bool edit_form)
        {
            TimeSpan begin =
                GetTimePositionByXPos(xpos, tlpIntervalsByGroup.Width, Step, Duration);
            return SetInterval(begin, period, create_new , edit_form);
        }

        /// <summary>
        /// Overwrites interval.Begin with begin capped at Duration minus MinSize; for example,
        /// 23:59:59 minus 1 s gives at most 23:59:58. The interval is stored, IntervalAdding is
        /// raised when create_new is set, and then either the dialog runs or neighbours are merged.
        /// It returns true once the row accepts the interval, whatever the dialog result.
        /// </summary>
        public bool SetInterval(TimeSpan begin, LineIntervalData interval, 
            bool create_new, bool edit_form)
        {
            if (EqualIntervalToTagMethod == null)
                throw new Exception("SetInterval method, the parameter equal_interval_to_tag is null");

            if (this.AxisIndexOfKey(interval.AxisType) == -1)
                return false;
           
            TimeSpan prior_begin = interval.Begin;
            if (!ControlsByKeys.ContainsKey(interval.AxisType))
                return false;
            LineTypeData latype = ControlsByKeys[interval.AxisType];
            interval.Begin = begin;
            TimeSpan max_duration = _Duration.Subtract(MinSize);
            if (interval.Begin > max_duration)
                interval.Begin = max_duration;

            IntervalEventArgs ea = new IntervalEventArgs(_Parent,
                this, interval);
            // Handlers see the positioned interval before it is stored in the row.
            OnUpdateIntervalOperation(this, ea);

            if (!latype.Container.AddIntervalData(interval))
            {
                return false;
            }
            try
            {
                if (create_new)
                    OnIntervalAdding(this, ea);
                if (edit_form)
                {
                    // Repainting first makes the new interval visible behind the modal dialog.
                    latype.Container.Invalidate();
                    latype.Container.Update();
                    if (!ResetInterval(ref ea.IntervalData, create_new))
                        ea.Cancel = true;
                }
                else
                    RefreshInterval(ref interval, ea);

                return true;
            }
            finally
            {
                // Runs on every path after the add succeeds, including an exception from a handler
                // or the dialog, so the row is always redrawn.
                latype.Container.Invalidate();
                latype.Container.Update();
            }
        }

        /// <summary>
        /// Merges the interval with neighbours that EqualIntervalToTagMethod matches. The scan
        /// finds the closest earlier and the first later begin; with keys 08:00, 10:00 and 12:00
        /// and begin 10:00, these are 08:00 and 12:00. A matching earlier interval becomes the
        /// survivor, and ea.IntervalData is removed with IntervalRemoving raised. The loop repeats
        /// until neither neighbour matches, because each merge can bring another match alongside.
        /// </summary>
        void RefreshInterval(ref LineIntervalData interval, IntervalEventArgs ea)
        {
            if (!ControlsByKeys.ContainsKey(interval.AxisType))
                return;
            LineTypeData latype;

            bool isRemoved;
            while (true)
            {
                isRemoved = false;
                latype = ControlsByKeys[interval.AxisType];
                LineIntervalData priorli =null, nextli = null;
                foreach (TimeSpan ivKey in latype.Container.Intervals.Keys)
                {
                    if (ivKey == interval.Begin)
                        continue;
                    if (ivKey > interval.Begin)
                    {
                        nextli = latype.Container.Intervals[ivKey];
                        break;
                    }
                    priorli = latype.Container.Intervals[ivKey];
                }
                if (priorli != null && EqualIntervalToTagMethod(priorli, interval))
                {
                    interval = priorli; 
                    isRemoved = true;
                }
                // A matching later interval passes its comment to the survivor and is offered
                // through ResetInterval. If that dialog is cancelled, the survivor is removed and
                // the later interval restored; in every case ea.IntervalData is removed at the end
                // of the pass.
                if (nextli !=null && EqualIntervalToTagMethod(nextli, interval))
                {
                    ea.IntervalData = nextli;
                    interval.Comment = nextli.Comment;
                    if (latype.Container.AddIntervalData(interval))
                    {
                        OnIntervalAdding(this, ea);
                        OnUpdateIntervalOperation(this, ea);
                        latype.Container.Invalidate();
                        latype.Container.Update();
                        if (ResetInterval(ref ea.IntervalData, false))
                            OnUpdateIntervalOperation(this, ea);
                        else
                        {
                            latype.Container.RemoveInterval(interval);
                            latype.Container.AddIntervalData(nextli);
                        }
                    }
                    isRemoved = true;
                }
                if (!isRemoved)
                    break;
                latype.Container.RemoveInterval(ea.IntervalData);
                OnIntervalRemoving(this, ea);
            }
            ea.Cancel = isRemoved;
        }

        /// <summary>
        /// Lets IntervalChanging subscribers veto first, then swaps old for new in the row of the
        /// old interval's axis type.
        /// </summary>
        private bool UpdateInterval(LineIntervalData new_interval, LineIntervalData old_interval)
        {
            IntervalChangeEventArgs ea = new IntervalChangeEventArgs(this.ParentControl,
                this, new_interval, old_interval);
            OnIntervalChanging(this, ea);
            if (ea.Cancel)
                return false;
            if (!ControlsByKeys.ContainsKey(old_interval.AxisType))
                return false;
            return ControlsByKeys[old_interval.AxisType].Container.ResetInterval(new_interval, old_interval);
        }

        /// <summary>
        /// The dialog bounds default to 00:00 and Duration. The earliest begin becomes the previous
        /// interval's begin plus MinSize, and the latest end becomes the next interval's GetEnd.
        /// For example, with a previous begin of 08:00 and a MinSize of 1 s, the earliest begin is
        /// 08:00:01.
        /// </summary>
        internal bool ResetInterval(ref LineIntervalData interval, bool is_new_interval)
        {
            if (interval == null)
                return false;
            TimeSpan min_begin = new TimeSpan(0, 0, 0);
            TimeSpan max_end = _Duration;
            if (interval.AxisType == null)
                return false;
            if (!ControlsByKeys.ContainsKey(interval.AxisType))
                return false;
            SortedList<TimeSpan, LineIntervalData> intervalsInAxis =
                ControlsByKeys[interval.AxisType].Container.Intervals;
            int ind = intervalsInAxis.IndexOfKey(interval.Begin);
            if (ind > 0)
                min_begin = intervalsInAxis.Values[ind - 1].Begin.Add(MinSize);
            if (ind < intervalsInAxis.Count - 1)
                max_end = intervalsInAxis.Values[ind + 1].GetEnd();
            SetIntervalEventArgs ea = new SetIntervalEventArgs(new frmSetPeriod(interval, 
                min_begin, max_end, MinSize),
                _Parent, this, interval);
            OnSetIntervalOperation(this, ea);
            if (ea.Form == null || ea.Cancel)
                return false;
            // Cancelling the dialog for a just-created interval removes it, so a drop followed by
            // Cancel leaves nothing behind.
            if (ea.Form.ShowDialog() == DialogResult.Cancel)
            {
                if (is_new_interval)
                    RemoveInterval(interval);
                return false;
            }

            // The form's result goes through UpdateIntervalOperation, whose handlers may replace
            // it before it is stored.
            ea.IntervalData=ea.Form.Data;
            OnUpdateIntervalOperation(this, ea);
            LineIntervalData res_interval = ea.IntervalData;
            // On success the caller's reference is moved to the stored result, which is then
            // merged with neighbours. ResetInterval and RefreshInterval call each other, so one
            // edit can open further dialogs.
            if (UpdateInterval(res_interval, interval))
            {
                interval = res_interval;
                RefreshInterval(ref interval, ea);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only when the guard flag shows a refresh already running.
        /// </summary>
        private bool IntervalsRefresh()
        {
            if (IsIntervalsRefreshing)
                return false;
            IsIntervalsRefreshing = true;
            try
            {
                int ResRows = 0;
                if (Axis != null)
                    ResRows = Axis.Length;
                if (tlpIntervalsByGroup.Controls.Count > ResRows)
                    ResRows = tlpIntervalsByGroup.Controls.Count;

                // The control gets 2 extra pixels for its single-line border. For example, 3 rows
                // of 29 give a table height of 87 and a control height of 89.
                tlpIntervalsByGroup.Height = ResRows * RowHeigth;
                this.Height = 2 + ResRows * RowHeigth;
                
                for(int i=0; Axis != null && i<Axis.Length; i++)
                {
                    AxisData axis= Axis[i];
                    LineTypeData LineRow;
                    if (!ControlsByKeys.ContainsKey(axis.AxisType))
                    {
                        LineRow = new LineTypeData();
                        // A new row takes the current Duration, is wired for focus and hover, and
                        // is added to components so Dispose also disposes it.
                        PlanGridLineAxis container = new PlanGridLineAxis(this);
                        container.Duration = _Duration;
                        container.Margin = new Padding(0);
                        container.BackColor = axis.BackColor;
                        container.Dock = DockStyle.Top;
                        container.Height = RowHeigth;
                        container.MouseClick += new MouseEventHandler(MouseClick_Focus);
                        container.MouseMove += new MouseEventHandler(LineMouseMove);
                        tlpIntervalsByGroup.Controls.Add(container, 0, i);
                        components.Add(container);
                        LineRow.Container = container;

                        ControlsByKeys.Add(axis.AxisType, LineRow);
                    }
                    else 
                        LineRow = ControlsByKeys[axis.AxisType];
                    // Rows that already exist are resized and recoloured on every refresh.
                    LineRow.Container.Height = this.RowHeigth;
                    LineRow.Container.BackColor = axis.BackColor;
                } 
            }
            finally
            {
                IsIntervalsRefreshing = false;
            }
            return true;
        }

        /// <summary>
        /// Sends a copy of the interval with the same begin, user, comment, colour and tag through
        /// UpdateInterval, so IntervalChanging subscribers see it.
        /// </summary>
        bool ResizePeriodToEnd(LineIntervalData interval)
        {
            if (!ControlsByKeys.ContainsKey(interval.AxisType))
                return false;
            TimeSpan max_end = _Duration;

            LineTypeData latype = ControlsByKeys[interval.AxisType];
            int ind = latype.Container.Intervals.IndexOfKey(interval.Begin);
            if (ind < latype.Container.Intervals.Count - 1)
            {
                max_end = latype.Container.Intervals.Values[ind + 1].Begin;
            }
            LineIntervalData new_interval =
                new LineIntervalData(interval.AxisType, interval.Begin,
                    interval.UserName, interval.Comment, interval.BackColor, interval.Tag);
            return UpdateInterval(new_interval, interval);
        }
        /// <summary>
        /// True only for the first interval of its row when that interval does not start at 00:00.
        /// </summary>
        bool IsMoveToBegin(LineIntervalData interval)
        {
            if (!ControlsByKeys.ContainsKey(interval.AxisType))
                return false;
            TimeSpan min_begin = new TimeSpan(0, 0, 0);

            LineTypeData latype = ControlsByKeys[interval.AxisType];
            int ind = latype.Container.Intervals.IndexOfKey(interval.Begin);
            return (ind == 0 && interval.Begin != min_begin);
        } 
        /// <summary>
        /// Moves the begin back to the previous interval's GetEnd, or to 00:00 for the first
        /// interval, and applies it through UpdateInterval.
        /// </summary>
        internal bool ResizePeriodToBegin(LineIntervalData interval)
        {
            if (!ControlsByKeys.ContainsKey(interval.AxisType))
                return false;
            TimeSpan min_begin = new TimeSpan(0, 0, 0);
           
            SortedList<TimeSpan, LineIntervalData> periodsInAxis =
                ControlsByKeys[interval.AxisType].Container.Intervals;
            int ind = periodsInAxis.IndexOfKey(interval.Begin);
            if (ind > 0)
            {
                min_begin = periodsInAxis.Values[ind - 1].GetEnd();
            }
            LineIntervalData new_interval =
                new LineIntervalData(interval.AxisType, min_begin,
                    interval.UserName, interval.Comment, interval.BackColor, interval.Tag);
            return UpdateInterval(new_interval, interval);
        }

        #region Private Component Events

        private void cmnuReset_Click(object sender, EventArgs e)
        {
            ContextMenuStrip menu = (ContextMenuStrip)((ToolStripItem)sender).Owner;
        }

        private void cmnuDelete_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks for confirmation using the line's display name; answering No leaves the line
        /// unchanged.
        /// </summary>
        private void cmnuClearRow_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(String.Format(
                    Localization.Getting.EO("Remove all items that are on the axes of the \"{0}\" line?", "Будут удалены все элементы, находящиеся на осях линии \"{0}\", продолжить?"), LineOutputName),
                    Localization.Getting.EO("Question", "Внимание"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            ClearRow();
            Invalidate(false);
        }

        private void cmnuResizeToEnd_Click(object sender, EventArgs e)
        {
        }

        private void cmnuResizeToBegin_Click(object sender, EventArgs e)
        {
        }

        private void cmnuBlockStep_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnBlockMenu_Click(object sender, EventArgs e)
        {
        }

        private void cmnuBlockRemove_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gives keyboard focus to whichever row or table was clicked.
        /// </summary>
        void MouseClick_Focus(object sender, MouseEventArgs e)
        {
            if (sender == null || !(sender is Control))
                return;
            ((Control)sender).Focus();
        }
        /// <summary>
        /// Texts are rebuilt on each opening so they show the current LineOutputName. Opening is
        /// cancelled while the parent is read-only, so the menu never appears then.
        /// </summary>
        private void cmnuPeriod_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            cmnuClearRow.Text = String.Format(
                Localization.Getting.EO("Clear row \"{0}\"...", "Очистить строку \"{0}\"..."), LineOutputName);
            cmnuLineCopy.Text = String.Format(
                Localization.Getting.EO("Copy row \"{0}\"", "Копировать строку \"{0}\""), LineOutputName);
            e.Cancel = _Parent.ReadOnly;
        }

        private void cmnuLineCopy_Click(object sender, EventArgs e)
        {
            Copy();

        }

        #endregion 

        #region Component Designer generated code

        /// <summary>
        /// components holds the tooltip, the context menu and every row container added by
        /// IntervalsRefresh.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the context menu with the resize-to-end item hidden, a one-column table docked to
        /// the top, and the drag, resize and mouse handlers; AllowDrop is required for the drag
        /// events to fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanGridLine));
            this.tooltipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.cmnuPeriod = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuReset = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuClearRow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuResizeToBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuResizeToEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpIntervalsByGroup = new System.Windows.Forms.TableLayoutPanel();
            this.cmnuPeriod.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmnuPeriod
            // 
            this.cmnuPeriod.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuReset,
            this.cmnuDelete,
            this.cmnuClearRow,
            this.cmnuLineCopy,
            this.cmnuResizeToBegin,
            this.cmnuResizeToEnd});
            this.cmnuPeriod.Name = "cmnuPeriod";
            this.cmnuPeriod.Size = new System.Drawing.Size(216, 136);
            this.cmnuPeriod.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuPeriod_Opening);
            // 
            // cmnuReset
            // 
            this.cmnuReset.Name = "cmnuReset";
            this.cmnuReset.Size = new System.Drawing.Size(215, 22);
            this.cmnuReset.Text = "Reset";
            this.cmnuReset.Click += new System.EventHandler(this.cmnuReset_Click);
            // 
            // cmnuDelete
            // 
            this.cmnuDelete.Image = ((System.Drawing.Image)(resources.GetObject("cmnuDelete.Image")));
            this.cmnuDelete.Name = "cmnuDelete";
            this.cmnuDelete.Size = new System.Drawing.Size(215, 22);
            this.cmnuDelete.Text = "Delete";
            this.cmnuDelete.Click += new System.EventHandler(this.cmnuDelete_Click);
            // 
            // cmnuClearRow
            // 
            this.cmnuClearRow.Name = "cmnuClearRow";
            this.cmnuClearRow.Size = new System.Drawing.Size(215, 22);
            this.cmnuClearRow.Text = "Clear row";
            this.cmnuClearRow.Click += new System.EventHandler(this.cmnuClearRow_Click);
            // 
            // cmnuLineCopy
            // 
            this.cmnuLineCopy.Name = "cmnuLineCopy";
            this.cmnuLineCopy.Size = new System.Drawing.Size(215, 22);
            this.cmnuLineCopy.Text = "Copy line";
            this.cmnuLineCopy.Click += new System.EventHandler(this.cmnuLineCopy_Click);
            // 
            // cmnuResizeToBegin
            // 
            this.cmnuResizeToBegin.Image = ((System.Drawing.Image)(resources.GetObject("cmnuResizeToBegin.Image")));
            this.cmnuResizeToBegin.Name = "cmnuResizeToBegin";
            this.cmnuResizeToBegin.Size = new System.Drawing.Size(215, 22);
            this.cmnuResizeToBegin.Text = "Resize to previous or begin";
            this.cmnuResizeToBegin.Click += new System.EventHandler(this.cmnuResizeToBegin_Click);
            // 
            // cmnuResizeToEnd
            // 
            this.cmnuResizeToEnd.Image = ((System.Drawing.Image)(resources.GetObject("cmnuResizeToEnd.Image")));
            this.cmnuResizeToEnd.Name = "cmnuResizeToEnd";
            this.cmnuResizeToEnd.Size = new System.Drawing.Size(215, 22);
            this.cmnuResizeToEnd.Text = "Resize to next or end";
            this.cmnuResizeToEnd.Visible = false;
            this.cmnuResizeToEnd.Click += new System.EventHandler(this.cmnuResizeToEnd_Click);
            // 
            // tlpIntervalsByGroup
            // 
            this.tlpIntervalsByGroup.ColumnCount = 1;
            this.tlpIntervalsByGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpIntervalsByGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpIntervalsByGroup.Location = new System.Drawing.Point(0, 0);
            this.tlpIntervalsByGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tlpIntervalsByGroup.Name = "tlpIntervalsByGroup";
            this.tlpIntervalsByGroup.RowCount = 1;
            this.tlpIntervalsByGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpIntervalsByGroup.Size = new System.Drawing.Size(707, 29);
            this.tlpIntervalsByGroup.TabIndex = 3;
            this.tlpIntervalsByGroup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LineMouseMove);
            this.tlpIntervalsByGroup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MouseClick_Focus);
            
            // 
            // PlanGridLine
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tlpIntervalsByGroup);
            this.Name = "PlanGridLine";
            this.Size = new System.Drawing.Size(707, 34);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.Interval_DragOver);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LineMouseMove);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Interval_DragDrop);
            this.Resize += new System.EventHandler(this.panPeriods_Resize);
            this.DragLeave += new System.EventHandler(this.Interval_DragLeave);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Interval_DragEnter);
            this.cmnuPeriod.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Besides the designer items, also receives each row container created by
        /// IntervalsRefresh.
        /// </summary>
        private IContainer components;
        private ToolTip tooltipInfo;
        private ToolStripMenuItem cmnuReset;
        private ToolStripMenuItem cmnuDelete;
        private ToolStripMenuItem cmnuResizeToEnd;
        private ToolStripMenuItem cmnuResizeToBegin;
        internal ContextMenuStrip cmnuPeriod;
        private TableLayoutPanel tlpIntervalsByGroup;
        ToolStripMenuItem cmnuClearRow;
        private ToolStripMenuItem cmnuLineCopy;
        #endregion
    }
}
