/*
 * Draws one row of a plan grid as a WinForms control: a sorted list of intervals keyed by start
 * time, shown as adjacent coloured blocks over dashed hourly guide lines. Intervals enter and
 * leave through AddIntervalData and RemoveInterval under a lock on the list, and painting reads
 * the same list under that lock. Mouse movement turns the cursor X into a time through
 * PlanGridLine, stores the interval under the cursor as focusedInterval and shows a tooltip. The
 * context menu and double-click then act on that interval through the parent line. Duration must
 * be set before any interval is painted, because the time-to-pixel conversion throws while it
 * still holds TimeSpan.MinValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Solrovan.Base;
using Solrovan;

namespace Solrovan.PlanGrid
{
    public class PlanGridLineAxis : UserControl
    {
        /// <summary>
        /// One tooltip is shared by every instance, and each constructor sets its delays again.
        /// </summary>
        static ToolTip toolHintInterval = new ToolTip();

        /// <summary>
        /// Keyed by each interval's Begin, so a start time holds at most one interval and keys stay
        /// in ascending order. DrawInterval and the mouse lookup rely on that order.
        /// </summary>
        public volatile SortedList<TimeSpan, LineIntervalData> Intervals = new SortedList<TimeSpan, LineIntervalData>();
        /// <summary>
        /// TimeSpan.MinValue marks "not set", and GetWidthByTime refuses to scale while it holds.
        /// </summary>
        public TimeSpan Duration = TimeSpan.MinValue;
        private PlanGridLine _parent;
        /// <summary>
        /// Set on every mouse move to the interval under the cursor, or null when the cursor is
        /// before the first start. The menu handlers act on it.
        /// </summary>
        private LineIntervalData focusedInterval = null;
        private SortedList<TimeSpan, int> lastXpos = new SortedList<TimeSpan, int>();

        public PlanGridLineAxis(PlanGridLine parent)
            : base()
        {
            InitializeComponent();
            _parent = parent;
            // These captions replace the texts set in InitializeComponent, so they must be
            // assigned after it has run.
            cmnuReset.Text = Solrovan.Localization.Getting.EO("Edit...", "Изменить...");
            cmnuDelete.Text = Solrovan.Localization.Getting.EO("Delete...", "Удалить...");
            cmnuPast.Text = Solrovan.Localization.Getting.EO("Past", "Вставка");
            cmnuResizeToBegin.Text = Solrovan.Localization.Getting.EO("Resize to start the day", "Изменить размер до начала суток");
            // Delays are in milliseconds: the hint appears after 100 ms and hides after one
            // second.
            toolHintInterval.AutoPopDelay = 1000;
            toolHintInterval.InitialDelay = 100;
            toolHintInterval.ReshowDelay = 10;
            toolHintInterval.ShowAlways = true;
            toolHintInterval.UseAnimation = true;
            toolHintInterval.UseFading = true;
        }

        /// <summary>
        /// Builds the hint text "Begin - End (Duration)" from the interval, adding its comment on a
        /// second line when there is one.
        /// </summary>
        private void ShowHint(LineIntervalData interval, Point locationOnScreen, int pixXPosition)
        {
            if (!toolHintInterval.Active)
                return;

            // An exception while building or setting the text is caught, and the tooltip keeps
            // whatever text it had before.
            try
            {
                TimeSpan end = interval.GetEnd();
                TimeSpan duration = interval.Interval;

                string s_end = null;
                // An end of 23:59:59 is shown as the end of the day. An interval from 20:00:00
                // with Interval 03:59:59 shows "20:00:00 - 24:00:00 (04:00:00)".
                if (end.Hours == 23 && end.Minutes == 59 && end.Seconds == 59)
                {
                    end = end.Add(new TimeSpan(0, 0, 1));
                    duration = duration.Add(new TimeSpan(0, 0, 1));
                    s_end = "24:00:00";
                }
                else
                {
                    s_end = end.ToString();
                }

                string fmt = null;
                if (String.IsNullOrEmpty(interval.Comment))
                {
                    fmt = String.Format("{0} - {1} ({2})", interval.Begin, s_end, duration);
                }
                else
                {
                    fmt = String.Format("{0} - {1} ({2})\n{3}", interval.Begin, s_end, duration, interval.Comment);
                }
                toolHintInterval.SetToolTip(this, fmt);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false for null or for a Begin already present. On success the interval's Parent
        /// is set to this axis.
        /// </summary>
        public bool AddIntervalData(LineIntervalData interval_data)
        {
            if (interval_data == null || Intervals.ContainsKey(interval_data.Begin))
                return false;
            lock (Intervals)
            {
                Intervals.Add(interval_data.Begin, interval_data);
            }
            interval_data.Parent = this;
            return true;
        }

        /// <summary>
        /// The entry is found by the interval's Begin key. Returns false for null or for a start
        /// time that is not in the list.
        /// </summary>
        internal bool RemoveInterval(LineIntervalData interval_data)
        {
            if (interval_data == null || !Intervals.ContainsKey(interval_data.Begin))
                return false;
            bool removed = false;
            lock (Intervals)
            {
                removed = Intervals.Remove(interval_data.Begin);
            }
            return removed;
        }

        /// <summary>
        /// Removes before adding, so when the add fails (for example a new Begin that collides with
        /// another interval) the old interval stays removed and false is returned.
        /// </summary>
        internal bool ResetInterval(LineIntervalData new_interval, LineIntervalData old_interval)
        {
            if (!RemoveInterval(old_interval))
                return false;
            return AddIntervalData(new_interval);
        }

        /// <summary>
        /// Scales linearly and truncates. With Width 480 and Duration 24 h, a period of 6 h gives
        /// (480 / 24 h ticks) × 6 h ticks = 120 pixels.
        /// </summary>
        private int GetWidthByTime(TimeSpan period)
        {
            if (this.Duration == TimeSpan.MinValue)
                throw new Exception("Duration time not set");
            return (int)(((double)this.Width / (double)this.Duration.Ticks) * (double)period.Ticks);
        }

        /// <summary>
        /// Draws the hourly guide lines first and then the intervals on top of them.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_parent == null)
                return;

            System.Drawing.Pen DashPen = new System.Drawing.Pen(Color.Gray);
            DashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                      
            // The bound is inclusive, so a 24-hour parent duration draws 25 lines, one on each
            // edge.
            for (TimeSpan i = new TimeSpan(0, 0, 0); i <= _parent.Duration; i = i.Add(new TimeSpan(1, 0, 0)))
            {
                int pos = PlanGridLine.GetXPosByTimePosition(i, _parent.Width, this.Duration);
                e.Graphics.DrawLine(DashPen, pos, 0, pos, this.Height);
            }

            DashPen.Dispose();

            DrawInterval(e);

        }

        /// <summary>
        /// Fonts, pens and brushes are static and shared by all instances. They are not created or
        /// disposed on each paint.
        /// </summary>
        static Font font_10 = new Font(FontFamily.GenericSansSerif, 10);
        static Font font_8 = new Font(FontFamily.GenericSansSerif, 8);
        static Font font_6 = new Font(FontFamily.GenericSansSerif, 6);
        static Pen pen_gary_1 = new Pen(Color.Gray, 1);
        static Pen pen_black = new Pen(Color.Black, 2);
        static Pen pen_white = new Pen(Color.White, 2);
        static SolidBrush solid_black = new SolidBrush(Color.Black);
        static SolidBrush solid_white = new SolidBrush(Color.White);

        static  Pen penBorder = new Pen(Color.Black, 1);

        /// <summary>
        /// Uses two passes. The first sizes every block from its own start to the next start. The
        /// second fills and labels each block in ascending order.
        /// </summary>
        private void DrawInterval(PaintEventArgs e)
        {
            lock (this.Intervals)
            {
                if (this.Intervals.Count == 0)
                    return;
                int lastX = -1;
                Rectangle[] rectangles = new Rectangle[this.Intervals.Count];
                // Walking from last to first lets each block end at the X of the block after it.
                // The last block runs to the right edge. With Width 480, Duration 24 h and keys
                // 06:00 and 12:00, this gives X=120 W=120 and X=240 W=240.
                for (int i = this.Intervals.Count - 1; i >= 0; i -= 1)
                {
                    TimeSpan k = this.Intervals.Keys[i];
                    Rectangle curRectangle = new Rectangle();
                    curRectangle.X = GetWidthByTime(k);
                    curRectangle.Y = 0;
                    if (lastX == -1)
                        curRectangle.Width = this.Width - curRectangle.X;
                    else
                        curRectangle.Width = lastX - curRectangle.X;
                    curRectangle.Height = this.Height - 2;
                    rectangles[i] = curRectangle;
                    lastX = curRectangle.X;
                }

                for (int j = 0; j < this.Intervals.Count; j++)
                {
                    TimeSpan k = this.Intervals.Keys[j];
                    LineIntervalData interval = this.Intervals[k];
                    // When the parent supplies no draw object, the interval is not drawn at all,
                    // not even its block.
                    IDrawInterval draw_interval = this.DrawIntervalObject();
                    if (draw_interval != null)
                    {
                        Rectangle currect = rectangles[j];

                        Color forecolor = StaticFunctions.ForeColorByBackColor(interval.BackColor);
                        BaseDraw(currect, forecolor, interval.BackColor, e);

                        bool xposmod = false;
                        Point DrawPos = new Point(currect.X, currect.Y);
                        // When the block's left edge lies left of the visible area of the scrolled
                        // container, the label moves to the container's visible left edge so the
                        // start time stays readable.
                        if (DrawPos.X + _parent.Parent.Location.X < 0)
                        {
                            DrawPos.X = Math.Abs(_parent.Parent.Location.X);
                            xposmod = true;
                        }

                        // The font steps down with control height: 10 pt from 24 px, 8 pt from 18
                        // px, otherwise 6 pt. The text colour follows the computed fore colour.
                        e.Graphics.DrawString(interval.Begin.ToString(), Height >= 24 ? font_10 : Height >= 18 ? font_8 : font_6, forecolor == Color.White ? solid_white :  solid_black, DrawPos.X + 5, 3);

                        // Extra per-interval drawing happens only when Tag holds that interval
                        // data type.
                        if (interval.Tag is Solrovan.PlanGrid.RetranslationPlanGrid.IntervalData)
                            draw_interval.Draw(e.Graphics, currect, DrawPos, e.ClipRectangle, (Solrovan.PlanGrid.RetranslationPlanGrid.IntervalData)interval.Tag, interval);

                        // When the label was shifted and its X differs from the previous paint,
                        // the block is invalidated so it is painted again at the new label
                        // position.
                        if (xposmod && interval.ViewLocationX != DrawPos.X)
                            this.Invalidate(currect, false);

                        // Kept for the comparison above on the next paint.
                        interval.ViewLocationX = DrawPos.X;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the block, draws grey lines along its top and bottom, and draws a 2-pixel bracket
        /// on its left side in the contrast colour to mark where it starts.
        /// </summary>
        private void BaseDraw(Rectangle rect, Color forecolor, Color backcolor, PaintEventArgs e)
        {
            // Рисуем пргяоугольник
            {
                SolidBrush backcolor_brush = new SolidBrush(backcolor);
                e.Graphics.FillRectangle(backcolor_brush, rect);
                backcolor_brush.Dispose();
            }

            // Черта сверху и снизу
            e.Graphics.DrawLine(pen_gary_1, rect.X, rect.Y, rect.X + rect.Width, rect.Y);
            e.Graphics.DrawLine(pen_gary_1, rect.X, rect.Y + rect.Height - 1, rect.X + rect.Width, rect.Y + rect.Height - 1);

            // Левая черта
            e.Graphics.DrawLine(forecolor == Color.White ? pen_white : pen_black, rect.X + 1, rect.Y, rect.X + 1, rect.Y + rect.Height);
            e.Graphics.DrawLine(forecolor == Color.White ? pen_white : pen_black, rect.X + 1, rect.Y + 1, rect.X + 5, rect.Y + 1);
            e.Graphics.DrawLine(forecolor == Color.White ? pen_white : pen_black, rect.X + 1, rect.Y + rect.Height - 1, rect.X + 5, rect.Y + rect.Height - 1);

        }

        private IDrawInterval DrawIntervalObject()
        {
            if (this._parent == null)
                return null;
            return this._parent.DrawIntervalObject;
        }

        /// <summary>
        /// Edit and Delete need a focused interval. Resize-to-begin is enabled only when the
        /// focused interval is the earliest one. The whole menu is cancelled when the owning grid
        /// is read-only.
        /// </summary>
        private void cmnuPeriod_Opening(object sender, CancelEventArgs e)
        {
            cmnuReset.Enabled = focusedInterval != null;
            cmnuDelete.Enabled = focusedInterval != null;
            cmnuResizeToBegin.Enabled = focusedInterval != null && focusedInterval == Intervals.Values[0];

            _parent.ParentControl.ParentControl.MnuSet_Past(cmnuPast);
            cmnuClearRow.Text = String.Format(Solrovan.Localization.Getting.EO("Clear row \"{0}\"...", "Очистить строку \"{0}\"..."), _parent.LineOutputName);
            cmnuLineCopy.Text = String.Format(Solrovan.Localization.Getting.EO("Copy row \"{0}\"", "Копировать строку \"{0}\""), _parent.LineOutputName);
            e.Cancel = _parent.ParentControl.ReadOnly;
        }

        private void PlanGridLineAxis_MouseMove(object sender, MouseEventArgs e)
        {
            Point xypos = this.PointToClient(new Point(e.X, e.Y));

            // e.X is already in control coordinates. Negative values, such as during a drag past
            // the left edge, are clamped to 0.
            int local_x_point = e.X;
            if (local_x_point < 0)
                local_x_point = 0;

            focusedInterval = null;
            TimeSpan pos = PlanGridLine.GetTimePositionByXPos(local_x_point, this.Width, _parent.Step, this.Duration);

            // Scans from the latest start downward, and the first key at or before the cursor time
            // wins. With keys 06:00 and 12:00, a cursor at 09:30 focuses the 06:00 interval. A
            // cursor at 05:00 focuses nothing and hides the hint.
            for (int i = this.Intervals.Count - 1; i >= 0; i-- )
            {
                TimeSpan k = this.Intervals.Keys[i];
                if (k <= pos)
                {
                    focusedInterval = this.Intervals[k];
                    ShowHint(focusedInterval, xypos, local_x_point);
                    break;
                }
            }

            if (focusedInterval == null)
            {
                toolHintInterval.Hide(this);
            }

        }

        /// <summary>
        /// Also runs on double-click. focusedInterval is passed by ref so the parent can replace it
        /// with the edited interval. Update repaints at once instead of waiting for the next paint
        /// message.
        /// </summary>
        private void cmnuReset_Click(object sender, EventArgs e)
        {
            if (_parent.ResetInterval(ref focusedInterval, false))
            {
                this.Invalidate();
                this.Update();
            }
        }

        private void cmnuDelete_Click(object sender, EventArgs e)
        {
            if (_parent.RemoveInterval(focusedInterval))
            {
                this.Invalidate();
                this.Update();
            }
        }

        private void cmnuResizeToBegin_Click(object sender, EventArgs e)
        {
            if (_parent.ResizePeriodToBegin(focusedInterval))
            {
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Asks for confirmation first, and answering No leaves the row untouched.
        /// </summary>
        private void cmnuClearRow_Click(object sender, EventArgs e)
        {
            // Удаление всего по строке
            if (System.Windows.Forms.MessageBox.Show(String.Format(Solrovan.Localization.Getting.EO("Remove all items that are on the axes of the \"{0}\" line?", "Будут удалены все элементы, находящиеся на осях линии \"{0}\", продолжить?"), _parent.LineOutputName),
                    Solrovan.Localization.Getting.EO("Question", "Внимание"), System.Windows.Forms.MessageBoxButtons.YesNo, 
                    System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                return;

            _parent.ClearRow();
            this.Invalidate(false);
        }

        private void cmnuLineCopy_Click(object sender, EventArgs e)
        {
            // Copying and pasting are handled entirely by the parent line.
            this._parent.Copy();
        }

        private void cmnuPast_Click(object sender, EventArgs e)
        {
            this._parent.Past();
        }

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ContextMenuStrip cmnuPeriod;
        private System.Windows.Forms.ToolStripMenuItem cmnuReset;
        private System.Windows.Forms.ToolStripMenuItem cmnuDelete;
        private System.Windows.Forms.ToolStripMenuItem cmnuClearRow;
        private System.Windows.Forms.ToolStripMenuItem cmnuLineCopy;
        private System.Windows.Forms.ToolStripMenuItem cmnuResizeToBegin;
        private System.Windows.Forms.ToolStripMenuItem cmnuResizeToEnd;
        private ToolStripMenuItem cmnuPast;

        /// <summary>
        /// Disposing the components container also disposes the context menu created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the context menu is attached to the control, the background is
        /// transparent, and DoubleClick is wired to the same handler as the edit item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanGridLineAxis));
            this.cmnuPeriod = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuReset = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuClearRow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLineCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuPast = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuResizeToBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuResizeToEnd = new System.Windows.Forms.ToolStripMenuItem();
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
            this.cmnuPast,
            this.cmnuResizeToBegin,
            this.cmnuResizeToEnd});
            this.cmnuPeriod.Name = "cmnuPeriod";
            this.cmnuPeriod.Size = new System.Drawing.Size(216, 158);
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
            // cmnuPast
            // 
            this.cmnuPast.Name = "cmnuPast";
            this.cmnuPast.Size = new System.Drawing.Size(215, 22);
            this.cmnuPast.Text = "Past";
            this.cmnuPast.Click += new System.EventHandler(this.cmnuPast_Click);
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
            // 
            // PlanGridLineAxis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ContextMenuStrip = this.cmnuPeriod;
            this.Name = "PlanGridLineAxis";
            this.Size = new System.Drawing.Size(545, 42);
            this.DoubleClick += new System.EventHandler(this.cmnuReset_Click);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlanGridLineAxis_MouseMove);
            this.cmnuPeriod.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
