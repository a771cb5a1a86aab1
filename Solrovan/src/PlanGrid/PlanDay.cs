/*
 * Provides a Windows Forms editor for one day's plan. It shows a column of PlanGridLine rows in a
 * scrollable table, a time scale above them, row captions drawn beside them on the left and
 * mirrored on the right, and a tree of lines, their axes and intervals. AddLine builds a row from
 * LineTypeData, subscribes this control's invokers to the row's interval, drag, focus and copy
 * events, and adds a tree node for the line and one for each axis. The invokers re-raise those
 * events to outside subscribers; unless a subscriber cancels an interval add, remove or change,
 * they then update the tree's interval nodes to match. Rows are held both in the name-keyed _lines
 * dictionary and in tlpLines.Controls, and LineIndex records each row's table position. Zoom,
 * splitter moves, view toggles and resizes all go through ZoomReset to recompute the table width,
 * and moving the table repaints the scale and captions from the stored offsets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Solrovan.PlanGrid
{
    /// <summary>
    /// Rows belong to this control: Clear and RemoveLine(string) call Clear on each row and then
    /// dispose it. The day identity is either a DayType value or a day and month packed into a
    /// short.
    /// </summary>
    public class PlanDay : UserControl
    {
        /// <summary>
        /// Carries the row that LineAdded and LineRemoved report. AppendLine, RemoveLine and
        /// RemoveLineByName each create a new instance per event.
        /// </summary>
        public class LineEventArgs : EventArgs
        {
            #region --------------------  Fields and properties  -------------------

            /// <summary>
            /// A public field set by the constructor. It refers to the row itself, so subscribers
            /// can reach the live control.
            /// </summary>
            public PlanGridLine LineControl;

            #endregion    ------------ Methods and events related to this class ------------

            #region ==========================  Open  ==========================

            /// <summary>
            /// Конструктор с параметрами
            /// </summary>
            /// <param name="line_control">Добавляемая строка</param>
            public LineEventArgs(PlanGridLine line_control)
            {
                LineControl = line_control;
            }

            #endregion
        }

        /// <summary>
        /// Signature shared by LineAdded and LineRemoved. The sender is always the PlanDay, because
        /// every call site passes this.
        /// </summary>
        public delegate void LineEventHandler(object sender, LineEventArgs e);

        #region ------------ Methods and events related to this class ------------

        #region --------------------  Event Invokers  --------------------

        /// <summary>
        /// Raised in two cases: on a real panel scroll, and from tlpLines_Move with a ThumbPosition
        /// event built from the table's vertical offset.
        /// </summary>
        protected virtual void OnScrollPlan(ScrollEventArgs e)
        {
            // If there are no subscribers, a call to this event is never more made.
            PlanScroll?.Invoke(this, e);
        }

        protected virtual void OnLineAdded(object sender, LineEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            LineAdded?.Invoke(sender, ea);
        }

        protected virtual void OnLineRemoved(object sender, LineEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            LineRemoved?.Invoke(sender, ea);
        }

        protected virtual void OnSplitterMoved(object sender, SplitterEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            SplitterMoved?.Invoke(sender, ea);
        }

        protected virtual void OnEditorsSpliterMoved(object sender, SplitterEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            EditorsSplitterMoved?.Invoke(sender, ea);
        }

        /// <summary>
        /// Subscribers run first and may set Cancel. The tree gets its interval node only when
        /// nobody cancelled, so the tree lists accepted intervals only.
        /// </summary>
        protected virtual void OnIntervalAdding(object sender, PlanGridLine.IntervalEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            IntervalAdding?.Invoke(sender, ea);
            if (!ea.Cancel)
                AppendIntervalTree(ea.LineControl, ea.IntervalData);
        }

        /// <summary>
        /// Same order as adding: subscribers may veto first, and the interval node is removed from
        /// the tree only when the removal stands.
        /// </summary>
        protected virtual void OnIntervalRemoving(object sender, PlanGridLine.IntervalEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            IntervalRemoving?.Invoke(sender, ea);
            if (!ea.Cancel)
                RemoveIntervalTree(ea.LineControl, ea.IntervalData);
        }

        /// <summary>
        /// A change is mirrored in the tree as removal of the node for the old data followed by
        /// insertion of the new data. ChangingIntervalTree skips the insertion if no old node is
        /// found.
        /// </summary>
        protected virtual void OnIntervalChanging(object sender, PlanGridLine.IntervalChangeEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            IntervalChanging?.Invoke(sender, ea);
            if (!ea.Cancel)
                ChangingIntervalTree(ea.LineControl, ea.IntervalData, ea.IntervalDataOld);
        }

        /// <summary>
        /// In read-only mode the operation is cancelled before any subscriber is called, so
        /// SetIntervalOperation handlers never see it. ReadOnly has no other effect in this class.
        /// </summary>
        protected virtual void OnSetIntervalOperation(object sender, PlanGridLine.SetIntervalEventArgs ea)
        {
            if (ReadOnly)
            {
                ea.Cancel = true;
                return;
            }

            // If there are no subscribers, a call to this event is never more made.
            SetIntervalOperation?.Invoke(sender, ea);
        }

        /// <summary>
        /// Wired to each row's UpdateIntervalOperation event in AppendLine and re-raised under the
        /// name AddIntervalOperation.
        /// </summary>
        protected virtual void OnAddIntervalOperation(object sender, PlanGridLine.IntervalEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            AddIntervalOperation?.Invoke(sender, ea);
        }

        /// <summary>
        /// The sender is replaced by this control, so DragState subscribers receive the PlanDay
        /// rather than the row that raised it.
        /// </summary>
        protected virtual void OnDragState(object sender, PlanGridLine.DragStateEventArgs ea)
        {
            // If there are no subscribers, a call to this event is never more made.
            DragState?.Invoke(this, ea);
        }

        /// <summary>
        /// Records the row that later copy operations target (see CopyLineDataFrom) and moves
        /// keyboard focus to the scrolling panel. No event is raised. It is called both by a row's
        /// FocusedLine event and by mouse movement over the caption strip.
        /// </summary>
        protected virtual void OnFocusedLine(PlanGridLine line)
        {
            focusedLine = line;
            splitContainer.Panel2.Focus();
        }

        /// <summary>
        /// Only the row is forwarded. The delegate takes a single PlanGridLine, so no sender
        /// reaches subscribers.
        /// </summary>
        protected virtual void OnLineCopy(PlanGridLine line)
        {
            // If there are no subscribers, a call to this event is never more made.
            LineCopy?.Invoke(line);
        }

        /// <summary>
        /// Delegates to the parent control. It needs _Parent to be set, either through the
        /// two-argument constructors or through ParentControl.
        /// </summary>
        public void Past()
        {
            _Parent.Past();
        }

        #endregion

        #region ========================  PlanDay  =========================

        /// <summary>
        /// Конструктор класса 
        /// </summary>
        public PlanDay()
        {
            // AutoSize lets the table grow as rows are added. _Zoom already starts at 1, so
            // setting Zoom = 1 returns early and ZoomReset does not run during construction.
            InitializeComponent();
            tlpLines.AutoSize = true;
            Zoom = 1;
            // The right-hand caption picture has no drawing of its own. It reuses
            // picLinesInfo_Paint and is invalidated whenever the left picture is, so both strips
            // always show the same captions.
            picLinesInfo.Invalidated += PicLinesInfo_Invalidated;
            picLinesInfoDbl.Paint += picLinesInfo_Paint;
        }

        /// <summary>
        /// Forwards every invalidation of the left caption strip to its mirror on the right.
        /// </summary>
        private void PicLinesInfo_Invalidated(object sender, InvalidateEventArgs e)
        {
            picLinesInfoDbl.Invalidate();
        }

        /// <summary>
        /// Keeps the right panel the same size as the left caption picture, so the mirrored
        /// captions line up.
        /// </summary>
        private void picLinesInfo_Resize(object sender, EventArgs e)
        {
            panRightLines.Size = picLinesInfo.Size;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="type">Тип дня (смотри описание DayType)</param>
        /// <param name="parent">Ссылка на родительский элемент</param>
        public PlanDay(DayType type, PlansByDay parent) : this()
        {
            // The parent must be stored before anything calls Past.
            _Parent = parent;
            SetDayPlanType(type);
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="day">День (только для типа DayType.Other)</param>
        /// <param name="month">Месяц (только для типа DayType.Other)</param>
        /// <param name="parent">Ссылка на родительский элемент</param>
        public PlanDay(byte day, byte month, PlansByDay parent) : this()
        {
            // Packs day and month into the ID through SetDayPlanType, which also forces the type
            // to DayType.Other.
            _Parent = parent;
            SetDayPlanType(day, month);
        }

        /// <summary>
        /// Получить уникальный идентефикатор дня
        /// </summary>
        /// <param name="day">День</param>
        /// <param name="month">Месяц</param>
        /// <returns>Уникальный идентефикатор дня</returns>
        public static short GetDayID(byte day, byte month)
        {
            // Day goes into byte 0 and month into byte 1. BitConverter uses machine byte order: on
            // little-endian, day 5 and month 3 give 0x0305 = 773. Day and Month read the bytes
            // back with GetBytes, so the round trip holds on either byte order.
            return BitConverter.ToInt16(new[] { day, month }, 0);
        }

        /// <summary>
        /// Добавление строки в плейлист
        /// </summary>
        /// <param name="line_data">Данные строки</param>
        /// <param name="line">Добавляемая строка</param>
        private void AppendLine(LineTypeData line_data, PlanGridLine line)
        {
            // OutputUserName is optional; when it is null the internal name is shown in the
            // captions and the tree.
            var output_name = line_data.OutputUserName != null ? line_data.OutputUserName : line_data.Name;
            line.RowHeigth = RowHeigth;
            line.PlanDay = this;
            line.Margin = new Padding(1);
            line.Dock = DockStyle.Top;
            line.Name = line_data.Name;
            line.LineOutputName = output_name;
            // These subscriptions send every row event through this control's invokers. That is
            // how interval changes reach the tree and how ReadOnly can cancel edits.
            line.IntervalAdding += OnIntervalAdding;
            line.IntervalRemoving += OnIntervalRemoving;
            line.IntervalChanging += OnIntervalChanging;
            line.SetIntervalOperation += OnSetIntervalOperation;
            line.UpdateIntervalOperation += OnAddIntervalOperation;
            line.DragState += OnDragState;
            line.FocusedLine += OnFocusedLine;
            line.LineCopy += OnLineCopy;
            // Duration and Step are copied when the row is added. Step later pushes changes to
            // existing rows through its setter; Duration only stores the new value.
            line.Duration = Duration;
            line.Step = Step;
            // Dictionary.Add throws on a duplicate name. AddLine returns the existing row before
            // it gets here.
            _lines.Add(line_data.Name, line);
            // The row goes into the next free table row. For the third line added, Controls.Count
            // becomes 3, RowCount 3 and LineIndex 2, so LineIndex is the zero-based row index.
            tlpLines.Controls.Add(line, 0, tlpLines.Controls.Count);
            tlpLines.RowCount = tlpLines.Controls.Count;
            line.LineIndex = (short)(tlpLines.Controls.Count - 1);
            // LineAdded fires before the row's tree node exists, so subscribers cannot yet find it
            // in treePlanData.
            OnLineAdded(this, new LineEventArgs(line));

            // The top-level node is tagged with the row. FindLineNode, FindParentLineNode and
            // RemoveLine look rows up by this reference.
            TreeNode tree_line = treePlanData.Nodes.Add(output_name);
            tree_line.Tag = line;
            if (line.Axis == null)
                return;
            // Each axis gets a child node tagged with the axis object. FindAxisNode relies on
            // every child of a line node carrying such a tag.
            foreach (var axis in line.Axis)
            {
                var axis_node = tree_line.Nodes.Add(axis.Name);
                axis_node.Tag = axis;
            }
        }

        /// <summary>
        /// Сброс параметров шкалы времени
        /// </summary>
        private void ZoomReset()
        {
            // Available width is the view panel minus the caption panel and one pixel, then minus
            // 20 for the scrollbar.
            var width = splitContainerView.Panel2.Width - splitContainerMain.Panel1.Width - 1;
            //// Вычесть ширину скрола
            width -= 20;

            // The table is hidden while its width changes and shown again afterwards, the same
            // pattern BeginUpdate and EndUpdate use.
            tlpLines.Visible = false;

            // Despite the name, this is a scale factor of 24 / Zoom. With 400 pixels available,
            // Zoom 1 gives a 9600-pixel table, Zoom 24 gives 400 and Zoom 48 gives 200.
            var PixelOneHour = 24f / Zoom;

            tlpLines.Width = (int)(width * PixelOneHour);
            // _ScaleStartPos is the table's X position, which is negative when scrolled right. If
            // the shrunken table's right edge no longer reaches the view, for example 200 - 50 <
            // 400, the offset is reset to 0 so the scale starts at zero.
            if (tlpLines.Width + _ScaleStartPos < width) _ScaleStartPos = 0;

            tlpLines.Visible = true;
            // Invalidate followed by Update makes the scale repaint at once with the new width,
            // instead of on the next message loop pass.
            picScale.Invalidate();
            picScale.Update();
        }

        /// <summary>
        /// Задать тип плейлиста
        /// </summary>
        /// <param name="type">Тип дня (смотри описание DayType)</param>
        public void SetDayPlanType(DayType type)
        {
            // For named day types the ID is simply the enum value cast to short.
            _Type = type;
            _DayID = (short)type;
        }

        /// <summary>
        /// Задать день плейлиста (только для типа DayType.Other)
        /// </summary>
        /// <param name="day">День</param>
        /// <param name="month">Месяц</param>
        public void SetDayPlanType(byte day, byte month)
        {
            // The type is forced to Other, because Day and Month only decode the ID for that type.
            _Type = DayType.Other;
            _DayID = GetDayID(day, month);
        }

        /// <summary>
        /// Блокировать отрисовку
        /// </summary>
        public void BeginUpdate()
        {
            // There is no nesting count, so the first EndUpdate makes the table visible again
            // whatever the number of BeginUpdate calls.
            tlpLines.Visible = false;
        }

        /// <summary>
        /// Разблокировать отрисовку
        /// </summary>
        public void EndUpdate()
        {
            tlpLines.Visible = true;
        }

        /// <summary>
        /// Удаление строк и очистка
        /// </summary>
        public void Clear()
        {
            // No LineRemoved event is raised here, unlike RemoveLine. Subscribers are not told
            // about rows dropped by Clear.
            BeginUpdate();
            treePlanData.Nodes.Clear();
            _lines.Clear();
            for (var i = 0; i < tlpLines.Controls.Count; i++)
            {
                var line = tlpLines.Controls[i];
                if (line is PlanGridLine)
                    ((PlanGridLine)line).Clear();
                // Removing a control shifts the next one down to index i, so i-- keeps the loop at
                // index 0 until the collection is empty.
                tlpLines.Controls.Remove(line);
                i--;
                line.Dispose();
            }

            // A final clear and a RowCount reset leave the table empty whatever the loop left
            // behind.
            tlpLines.Controls.Clear();
            tlpLines.RowCount = 0;
            EndUpdate();
        }

        private void SetSplitterPosition(int value)
        {
            // While the flag is set, splitContainerMain_SplitterMoved still recalculates the zoom
            // but does not re-raise SplitterMoved. The finally block clears the flag even if
            // setting the distance throws.
            _ResetSplitter = true;
            try
            {
                splitContainerMain.SplitterDistance = value;
            }
            finally
            {
                _ResetSplitter = false;
            }
        }

        private void SetEditorsSplitterPosition(int value)
        {
            // Same guard for the editors splitter, so only user drags raise EditorsSplitterMoved.
            _ResetEditorsSplitter = true;
            try
            {
                splitContainerView.SplitterDistance = value;
            }
            finally
            {
                _ResetEditorsSplitter = false;
            }
        }

        /// <summary>
        /// Добавить строку
        /// </summary>	
        /// <param name="line_data">Данные строки</param>
        /// <returns>Добавленный объект строки</returns>
        public PlanGridLine AddLine(LineTypeData line_data)
        {
            // An existing name returns the existing row unchanged, even if line_data differs. Null
            // AxisData creates no row and returns null.
            if (_lines.ContainsKey(line_data.Name))
                return _lines[line_data.Name];
            if (line_data.AxisData == null)
                return null;

            PlanGridLine line = new PlanGridLine(this, line_data.Name);
            // The axes are copied into an array owned by the row. AppendLine then builds one tree
            // child per element.
            line.Axis = line_data.AxisData.ToArray();
            AppendLine(line_data, line);
            return line;
        }

        /// <summary>
        /// Получить строку
        /// </summary>
        /// <param name="line_name">Название строки</param>
        public PlanGridLine GetLine(string line_name)
        {
            // Returns null for an unknown name instead of throwing.
            if (!_lines.ContainsKey(line_name))
                return null;
            return _lines[line_name];
        }

        /// <summary>
        /// Удалить строку
        /// </summary>
        /// <param name="line_name">Название строки</param>
        private void RemoveLine(string line_name)
        {
            // Unlike RemoveLineByName, this also removes the tree node, updates RowCount and
            // clears and disposes the row. LineRemoved fires before disposal, so handlers still
            // get a usable control.
            if (!_lines.ContainsKey(line_name))
                return;

            var line = _lines[line_name];
            tlpLines.Controls.Remove(line);
            tlpLines.RowCount = tlpLines.Controls.Count;
            _lines.Remove(line_name);
            // Breaking straight after Nodes.Remove stops the foreach before it can step through
            // the modified collection.
            foreach (TreeNode item in treePlanData.Nodes)
                if (item.Tag == line)
                {
                    treePlanData.Nodes.Remove(item);
                    break;
                }

            OnLineRemoved(this, new LineEventArgs(line));

            line.Clear();
            line.Dispose();
        }

        /// <summary>
        /// Returns false for a null or identical pair, or when the source has no intervals at all.
        /// Otherwise it returns true, even if every interval was already present.
        /// </summary>
        private bool CopyLineData(PlanGridLine copy_line, PlanGridLine this_line)
        {
            if (copy_line == null || this_line == null || copy_line == this_line)
                return false;
            if (copy_line.IntervalsList.Count == 0)
                return false;

            foreach (var axis in copy_line.Axis)
            {
                // IntervalsList is keyed by axis type and holds a SortedList keyed by begin time.
                // Axes without intervals in the source are skipped.
                if (!copy_line.IntervalsList.ContainsKey(axis.AxisType))
                    continue;
                var copy_intervlas = copy_line.IntervalsList[axis.AxisType];
                SortedList<TimeSpan, LineIntervalData> this_intervlas = null;
                if (this_line.IntervalsList.ContainsKey(axis.AxisType))
                    this_intervlas = this_line.IntervalsList[axis.AxisType];
                foreach (var begin_time in copy_intervlas.Keys)
                {
                    // Intervals already on the target are kept. If the source has 10:00 and 12:00
                    // and the target has 12:00, only 10:00 is copied.
                    if (this_intervlas != null && this_intervlas.ContainsKey(begin_time))
                        continue;
                    var interval = copy_intervlas[begin_time];
                    // A new LineIntervalData is built from the source's axis type, begin, user
                    // name, comment, colour and tag, instead of inserting the source object into
                    // the target.
                    LineIntervalData copy_interval = new LineIntervalData(interval.AxisType, interval.Begin,
                        interval.UserName, interval.Comment, interval.BackColor, interval.Tag);
                    this_line.SetInterval(begin_time, copy_interval, true, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Rows are paired by equal LineIndex and equal axis count, not by name. Each source row is
        /// compared with every target row.
        /// </summary>
        internal void CopyDataFrom(PlanDay plan)
        {
            foreach (var copy_line in plan.Lines.Values)
            {
                foreach (var line in Lines.Values)
                {
                    if (line.LineIndex != copy_line.LineIndex || line.Axis.Length != copy_line.Axis.Length)
                        continue;
                    CopyLineData(copy_line, line);
                }
            }
        }

        /// <summary>
        /// Copies into the row last focused by mouse or row event. With no focused row,
        /// CopyLineData returns false and nothing changes.
        /// </summary>
        internal void CopyLineDataFrom(PlanGridLine copy_line)
        {
            CopyLineData(copy_line, FocusedLine);
        }

        #endregion

        #region ------------------------  Fields and properties  ------------------------

        private PlansByDay _Parent;
        private DayType _Type;
        private short _DayID;
        private PlanGridLine focusedLine;
        /// <summary>
        /// Default drag step is one second.
        /// </summary>
        private TimeSpan _Step = new TimeSpan(0, 0, 1);
        private readonly Dictionary<string, PlanGridLine> _lines = new Dictionary<string, PlanGridLine>();
        /// <summary>
        /// Default duration is 23:59:59. It is the upper bound of the scale's tick loop in
        /// picScale_Paint.
        /// </summary>
        private TimeSpan _Duration = new TimeSpan(23, 59, 59);
        private int rowHeigth = 29;
        /// <summary>
        /// Starts at 1 to match the constructor's Zoom = 1, which therefore does not trigger
        /// ZoomReset.
        /// </summary>
        private int _Zoom = 1;
        public IDrawInterval DrawIntervalObject;
        /// <summary>
        /// Horizontal position of the table inside the scrolling panel, copied in tlpLines_Move. It
        /// shifts the scale ticks so they follow horizontal scrolling.
        /// </summary>
        private int _ScaleStartPos = 0;
        /// <summary>
        /// Vertical table position minus the designer's 2-pixel top margin. It offsets the captions
        /// and is reported as the scroll value.
        /// </summary>
        private int _LineStartPos = 0;
        private bool _ReadOnly;
        /// <summary>
        /// True only during SetSplitterPosition, to tell code-driven splitter moves from user
        /// drags.
        /// </summary>
        private bool _ResetSplitter;
        private bool _ResetEditorsSplitter;

        /// <summary>
        /// Заблокировать визуалку и строки
        /// </summary>
        public bool ReadOnly
        {
            get => _ReadOnly;
            set => _ReadOnly = value;
        }

        /// <summary>
        /// Получить идентификатор текущего плейлиста
        /// </summary>
        public short DayID
        {
            get { return _DayID; }
        }

        /// <summary>
        /// Получить тип текущего плейлиста
        /// </summary>
        public DayType Type
        {
            get { return _Type; }
        }

        /// <summary>
        /// Получить день (только для типа DayType.Other)
        /// </summary>
        public byte Day
        {
            get
            {
                // Returns 0 for named day types or an ID of -1; otherwise byte 0 of the packed ID.
                // For an ID from day 5 and month 3, Day is 5.
                if (_Type != DayType.Other || _DayID == -1) return 0;
                return BitConverter.GetBytes(_DayID)[0];
            }
        }

        /// <summary>
        /// Получить месяц (только для типа DayType.Other)
        /// </summary>
        public byte Month
        {
            get
            {
                if (_Type != DayType.Other || _DayID == -1) return 0;
                // Byte 1 of the same packing that GetDayID uses, so day 5 and month 3 give Month
                // 3.
                return BitConverter.GetBytes(_DayID)[1];
            }
        }

        /// <summary>
        /// Получить или задать шаг перемещения двигаемого объекта в визуальном редакторе
        /// </summary>
        [Browsable(true)]
        public TimeSpan Step
        {
            get { return _Step; }
            set
            {
                // An unchanged value returns early. Otherwise every row in the table receives the
                // new step.
                if (_Step == value)
                    return;
                _Step = value;
                foreach (Control line in tlpLines.Controls)
                    if (line is PlanGridLine)
                        ((PlanGridLine)line).Step = Step;
            }
        }

        /// <summary>
        /// Получить или задать ссылку на родительский элемент управления
        /// </summary>
        [Browsable(false)]
        public PlansByDay ParentControl
        {
            get => _Parent;
            set => _Parent = value;
        }

        /// <summary>
        /// Высота строки лайн-ина в визуальном редакторе
        /// </summary>
        public int RowHeigth
        {
            get { return rowHeigth; }
            set
            {
                // When the height changes, every row is taken out of the table (Controls.Clear
                // does not dispose them) and put back at its own LineIndex cell with the new
                // height. The table is set to one row's height and grows again through AutoSize.
                if (rowHeigth == value) return;
                rowHeigth = value;
                if (_lines == null) return;
                tlpLines.Controls.Clear();
                tlpLines.Height = rowHeigth;
                foreach (var line in _lines.Values)
                {
                    line.RowHeigth = RowHeigth;
                    tlpLines.Controls.Add(line, 0, line.LineIndex);
                }

                // Captions are redrawn straight away, because row positions in picLinesInfo_Paint
                // depend on row heights.
                tlpLines.Refresh();
                picLinesInfo.Invalidate();
                picLinesInfo.Update();
            }
        }

        /// <summary>
        /// Получить активную строку
        /// </summary>
        public PlanGridLine FocusedLine
        {
            get { return focusedLine; }
        }

        /// <summary>
        /// Получить список строк
        /// </summary>
        public Dictionary<string, PlanGridLine> Lines
        {
            get { return _lines; }
        }

        /// <summary>
        /// Получить или задать длительность
        /// </summary>
        public TimeSpan Duration
        {
            get { return _Duration; }
            // Only stores the value. Rows keep the duration they got in AppendLine, and the scale
            // uses the new value at its next repaint.
            set { _Duration = value; }
        }

        /// <summary>
        /// Получить или задать зум шкалы времени
        /// </summary>
        public int Zoom
        {
            get
            {
                return _Zoom;
            }
            set
            {
                // An unchanged zoom skips the relayout. Any other value resizes the table and
                // repaints the scale.
                if (_Zoom == value)
                    return;
                _Zoom = value;
                ZoomReset();
            }
        }

        /// <summary>
        /// Получить или задать положение разделителя между деревом и визуальдным редакторам
        /// </summary>
        public int Splitter
        {
            get
            {
                return splitContainerMain.SplitterDistance;
            }
            set
            {
                // Goes through SetSplitterPosition, so the resulting SplitterMoved event is not
                // re-raised, though ZoomReset still runs.
                if (splitContainerMain.SplitterDistance == value)
                    return;
                SetSplitterPosition(value);
            }
        }

        /// <summary>
        /// Получить или задать положение разделителя между деревом и редакторами
        /// </summary>
        public int EditorsSplitter
        {
            get
            {
                return splitContainerView.SplitterDistance;
            }
            set
            {
                if (splitContainerView.SplitterDistance == value)
                    return;
                SetEditorsSplitterPosition(value);
            }
        }

        /// <summary>
        /// Видимость дерева
        /// </summary>
        public bool TreeView
        {
            get { return !splitContainerView.Panel1Collapsed; }
            set
            {
                // Collapsing or showing the tree changes the width left for the table, so the zoom
                // width is recomputed.
                splitContainerView.Panel1Collapsed = !value;
                ZoomReset();
            }
        }

        /// <summary>
        /// Видимость графического редактора
        /// </summary>
        public bool VisualView
        {
            get { return !splitContainerView.Panel2Collapsed; }
            set
            {
                splitContainerView.Panel2Collapsed = !value;
                ZoomReset();
            }
        }

        /// <summary>
        /// Получить положение прокрутки
        /// </summary>
        public Point ScrollValue
        {
            get
            {
                return new Point(splitContainer.Panel2.HorizontalScroll.Value, splitContainer.Panel2.VerticalScroll.Value);
            }
            set
            {
                // The whole point is ignored if either coordinate lies outside its scrollbar's
                // range.
                if (value.X >= splitContainer.Panel2.HorizontalScroll.Minimum && value.X <= splitContainer.Panel2.HorizontalScroll.Maximum &&
                    value.Y >= splitContainer.Panel2.VerticalScroll.Minimum && value.Y <= splitContainer.Panel2.VerticalScroll.Maximum)
                    splitContainer.Panel2.AutoScrollPosition = value;
            }
        }
        #endregion

        #region ------------------------  Events  ------------------------

        /// <summary>
        /// Событие позиции прокрутки
        /// </summary>		
        public event ScrollEventHandler PlanScroll;

        /// <summary>
        /// Событие добавления строки
        /// </summary>
        public event LineEventHandler LineAdded;

        /// <summary>
        /// Событие удаления строки
        /// </summary>
        public event LineEventHandler LineRemoved;

        /// <summary>
        /// Событие перемещения разделителя между деревом и визуальным редактором
        /// </summary>
        public event SplitterEventHandler SplitterMoved;

        /// <summary>
        /// Событие перемещения разделителя между деревом и редакторами
        /// </summary>
        public event SplitterEventHandler EditorsSplitterMoved;

        /// <summary>
        /// Событие добавления интервала
        /// </summary>
        public event PlanGridLine.PeriodEventHandler IntervalAdding;

        /// <summary>
        /// Событие удаления интервала
        /// </summary>
        public event PlanGridLine.PeriodEventHandler IntervalRemoving;

        /// <summary>
        /// Событие изменения интервала
        /// </summary>
        public event PlanGridLine.PeriodChangeEventHandler IntervalChanging;

        /// <summary>
        /// Событие при добавлении объекта непосредственно в список
        /// </summary>
        public event PlanGridLine.SetIntervalEventHandler SetIntervalOperation;

        /// <summary>
        /// Событие при добавлении объекта через обновление (обновление лайн-ина)
        /// </summary>
        public event PlanGridLine.AddIntervalEventHandler AddIntervalOperation;

        /// <summary>
        /// Событие при редактировании drag and drop
        /// </summary>
        public event PlanGridLine.DragStateEventHandler DragState;

        /// <summary>
        /// Событие вставки строки из буфера
        /// </summary>
        public event PlanGridLine.PlanGridLineHandler LineCopy;
        #endregion
        #endregion

        /// <summary>
        /// Removes the sender's row from the table and dictionary only. The tree node, RowCount and
        /// disposal are left untouched.
        /// </summary>
        private void RemoveLine(object sender, EventArgs e)
        {
            PlanGridLine line = (PlanGridLine)sender;
            RemoveLineByName(line.Name);
        }

        /// <summary>
        /// Unlike RemoveLine(string), this does not remove the tree node, update RowCount, or clear
        /// or dispose the row.
        /// </summary>
        private void RemoveLineByName(String line_name)
        {
            if (!_lines.ContainsKey(line_name))
                return;
            var line = _lines[line_name];
            tlpLines.Controls.Remove(line);
            _lines.Remove(line_name);
            OnLineRemoved(this, new LineEventArgs(line));
        }

        private void picScale_Paint(object sender, PaintEventArgs e)
        {
            // interval is still one hour here. The scrollbar step below is set before interval is
            // changed to the tick spacing, so one wheel or arrow step always moves one hour.
            TimeSpan interval = new TimeSpan(1, 0, 0);

            var scroll = splitContainer.Panel2.HorizontalScroll;
            if (scroll.Visible)
            {
                // The horizontal range is set to the table width each time the scale is painted,
                // and both change steps are set to the pixel position
                // PlanGridLine.GetXPosByTimePosition returns for one hour at that width.
                scroll.Minimum = 0;
                scroll.Maximum = tlpLines.Width;
                int pixels_step = PlanGridLine.GetXPosByTimePosition(interval, scroll.Maximum, Duration);
                scroll.LargeChange = pixels_step;
                scroll.SmallChange = pixels_step;
            }

            string format = "{0:D2}:{1:D2}";
            // Tick spacing follows 24 / Zoom. Zoom 1 or 2 gives 24 or 12, so 5-minute ticks. Zoom
            // 3 or 4 gives 8 or 6, so 10-minute ticks. Zoom 5 and above gives 4.8 or less, so
            // hourly ticks labelled with the hour only.
            float PixelOneHour = 24f / Zoom;
            if (PixelOneHour >= 10)
                interval = new TimeSpan(0, 5, 0);
            else if (PixelOneHour >= 5)
                interval = new TimeSpan(0, 10, 0);
            else
                format = "{0:D2}";
            Pen pen = new Pen(Color.Gray);
            pen.DashStyle = DashStyle.Dash;
            Font f = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
            SolidBrush br = new SolidBrush(Color.Black);
            // C# remainder keeps the sign of the dividend, so a scroll offset of -300 on a
            // 9600-pixel table stays -300 and moves every tick left by 300 pixels.
            float offset = (float)_ScaleStartPos % tlpLines.Width;
            // The loop includes Duration but stops once the next tick would pass it. With the
            // default 23:59:59 and 5-minute spacing, the last tick is 23:55, for 288 ticks.
            for (TimeSpan i = new TimeSpan(0); i <= Duration; i = i.Add(interval))
            {
                int x = PlanGridLine.GetXPosByTimePosition(i, tlpLines.Width - 3, Duration) + (int)offset + 1;
                e.Graphics.DrawLine(pen, x, 0, x, Height);
                e.Graphics.DrawString(String.Format(format, i.Hours, i.Minutes, i.Seconds), f, br, x + 1, 5);
            }
        }

        /// <summary>
        /// Shared by both caption pictures. Rows are walked in table order; each caption starts
        /// where the previous row's height plus a 2-pixel gap ended, shifted by the vertical scroll
        /// offset.
        /// </summary>
        private void picLinesInfo_Paint(object sender, PaintEventArgs e)
        {
            int h = RowHeigth;
            int height = tlpLines.Height;

            Pen pen = new Pen(Color.Gray);
            pen.DashStyle = DashStyle.Dash;
            Font f = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
            SolidBrush br = new SolidBrush(Color.Black);

            float offset = (float)_LineStartPos % height;
            // h is reset to 0 so the first caption sits at the offset. After that, each step adds
            // the height of the row just drawn: 29-pixel rows give y = 0, 31, 62.
            h = 0;
            int ctrl_num = 0;

            for (int i = 0; i <= height; i += h + 2)
            {
                // Drawing stops at the first of two limits: the end of the rows, or the table
                // height.
                if (tlpLines.Controls.Count <= ctrl_num)
                    break;
                var line = (PlanGridLine)tlpLines.Controls[ctrl_num++];
                h = line.Height;
                int y = i + (int)offset;
                e.Graphics.DrawLine(pen, 0, y, splitContainerView.Panel2.Width, y);
                e.Graphics.DrawString(line.LineOutputName, f, br, 1, 5 + y);
            }
        }

        private void PlanDay_Resize(object sender, EventArgs e)
        {
            ZoomReset();
        }

        /// <summary>
        /// The panel scrolls by moving the table, so the table's new location is the scroll offset
        /// for the scale and the captions. Invalidating picLinesInfo also repaints the mirrored
        /// strip.
        /// </summary>
        private void tlpLines_Move(object sender, EventArgs e)
        {
            _LineStartPos = tlpLines.Location.Y - 2;
            _ScaleStartPos = tlpLines.Location.X;
            picLinesInfo.Invalidate();
            picLinesInfo.Update();
            picScale.Invalidate();
            picScale.Update();
            // The offset is negated to give a positive scroll value. Table Y of -98 gives
            // _LineStartPos -100 and a NewValue of 100.
            ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.ThumbPosition, _LineStartPos * -1, ScrollOrientation.VerticalScroll);
            OnScrollPlan(se);
        }

        private void splitContainerMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter changes the space for the table, so the width is always
            // recomputed; only user drags are reported outside.
            ZoomReset();

            if (_ResetSplitter)
                return;
            OnSplitterMoved(this, e);
        }

        private void splitContainerView_SplitterMoved(object sender, SplitterEventArgs e)
        {
            ZoomReset();

            if (_ResetEditorsSplitter)
                return;
            OnEditorsSpliterMoved(this, e);
        }

        private void splitContainer_Panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void splitContainer_Panel2_Scroll(object sender, ScrollEventArgs e)
        {
            // Update completes any pending repaint of the panel before subscribers get the scroll
            // event.
            splitContainer.Panel2.Update();
            OnScrollPlan(e);
        }

        private void picLinesInfo_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse Y is turned into content Y by adding the vertical scroll value. Rows are then
            // walked as height plus 2-pixel gap until that sum reaches it. With 31-pixel steps and
            // Y 40, the second row is focused.
            var ypos = e.Y + splitContainer.Panel2.VerticalScroll.Value;
            var height = 0;
            // Counts against Lines but indexes tlpLines.Controls, which depends on the two
            // collections holding the same rows.
            for (var i = 0; i < Lines.Count; i++)
            {
                var line = (PlanGridLine)tlpLines.Controls[i];
                height += line.Height + 2;
                if (height >= ypos)
                {
                    OnFocusedLine(line);
                    break;
                }
            }
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private TableLayoutPanel tlpLines;
        private SplitContainer splitContainer;
        private PictureBox picScale;
        private SplitContainer splitContainerMain;
        private PictureBox picLinesInfo;
        private SplitContainer splitContainerView;
        private TreeView treePlanData;
        private ContextMenuStrip cmnuTree;
        private Panel panRightLines;
        private PictureBox picLinesInfoDbl;

        /// <summary>
        /// Disposes the designer's component container. The base call handles the control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. splitContainerView holds the tree and splitContainerMain.
        /// splitContainerMain holds the caption picture and splitContainer, which stacks the scale
        /// above the auto-scrolling panel holding tlpLines. panRightLines, docked right, holds the
        /// mirrored caption picture.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tlpLines = new TableLayoutPanel();
            this.splitContainer = new SplitContainer();
            this.picScale = new PictureBox();
            this.splitContainerMain = new SplitContainer();
            this.picLinesInfo = new PictureBox();
            this.splitContainerView = new SplitContainer();
            this.treePlanData = new TreeView();
            this.cmnuTree = new ContextMenuStrip(this.components);
            this.panRightLines = new Panel();
            this.picLinesInfoDbl = new PictureBox();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((ISupportInitialize)this.picScale).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((ISupportInitialize)this.picLinesInfo).BeginInit();
            this.splitContainerView.Panel1.SuspendLayout();
            this.splitContainerView.Panel2.SuspendLayout();
            this.splitContainerView.SuspendLayout();
            this.panRightLines.SuspendLayout();
            ((ISupportInitialize)this.picLinesInfoDbl).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLines
            // 
            this.tlpLines.ColumnCount = 1;
            this.tlpLines.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpLines.Location = new Point(0, 2);
            this.tlpLines.Name = "tlpLines";
            this.tlpLines.RowCount = 1;
            this.tlpLines.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpLines.Size = new Size(463, 52);
            this.tlpLines.TabIndex = 1;
            this.tlpLines.Move += new EventHandler(this.tlpLines_Move);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Margin = new Padding(0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = SystemColors.Control;
            this.splitContainer.Panel1.Controls.Add(this.picScale);
            this.splitContainer.Panel1MinSize = 20;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.Panel2.Controls.Add(this.tlpLines);
            this.splitContainer.Panel2.Paint += new PaintEventHandler(this.splitContainer_Panel2_Paint);
            this.splitContainer.Panel2.Scroll += new ScrollEventHandler(this.splitContainer_Panel2_Scroll);
            this.splitContainer.Size = new Size(129, 374);
            this.splitContainer.SplitterDistance = 20;
            this.splitContainer.TabIndex = 2;
            // 
            // picScale
            // 
            this.picScale.Dock = DockStyle.Top;
            this.picScale.Location = new Point(0, 0);
            this.picScale.Name = "picScale";
            this.picScale.Size = new Size(129, 20);
            this.picScale.TabIndex = 0;
            this.picScale.TabStop = false;
            this.picScale.Paint += new PaintEventHandler(this.picScale_Paint);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.FixedPanel = FixedPanel.Panel1;
            this.splitContainerMain.Location = new Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.BackColor = SystemColors.Control;
            this.splitContainerMain.Panel1.Controls.Add(this.picLinesInfo);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainer);
            this.splitContainerMain.Size = new Size(280, 374);
            this.splitContainerMain.SplitterDistance = 147;
            this.splitContainerMain.TabIndex = 3;
            this.splitContainerMain.SplitterMoved += new SplitterEventHandler(this.splitContainerMain_SplitterMoved);
            // 
            // picLinesInfo
            // 
            this.picLinesInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picLinesInfo.BackColor = SystemColors.Control;
            this.picLinesInfo.Location = new Point(0, 27);
            this.picLinesInfo.Name = "picLinesInfo";
            this.picLinesInfo.Size = new Size(146, 347);
            this.picLinesInfo.TabIndex = 1;
            this.picLinesInfo.TabStop = false;
            this.picLinesInfo.MouseMove += new MouseEventHandler(this.picLinesInfo_MouseMove);
            this.picLinesInfo.Resize += new EventHandler(this.picLinesInfo_Resize);
            this.picLinesInfo.Paint += new PaintEventHandler(this.picLinesInfo_Paint);
            // 
            // splitContainerView
            // 
            this.splitContainerView.Dock = DockStyle.Fill;
            this.splitContainerView.Location = new Point(0, 0);
            this.splitContainerView.Name = "splitContainerView";
            // 
            // splitContainerView.Panel1
            // 
            this.splitContainerView.Panel1.Controls.Add(this.treePlanData);
            // 
            // splitContainerView.Panel2
            // 
            this.splitContainerView.Panel2.Controls.Add(this.splitContainerMain);
            this.splitContainerView.Size = new Size(466, 374);
            this.splitContainerView.SplitterDistance = 182;
            this.splitContainerView.TabIndex = 4;
            this.splitContainerView.SplitterMoved += new SplitterEventHandler(this.splitContainerView_SplitterMoved);
            // 
            // treePlanData
            // 
            this.treePlanData.AllowDrop = true;
            this.treePlanData.ContextMenuStrip = this.cmnuTree;
            this.treePlanData.Dock = DockStyle.Fill;
            this.treePlanData.Location = new Point(0, 0);
            this.treePlanData.Name = "treePlanData";
            this.treePlanData.ShowNodeToolTips = true;
            this.treePlanData.Size = new Size(182, 374);
            this.treePlanData.TabIndex = 1;
            this.treePlanData.MouseClick += new MouseEventHandler(this.treePlanData_MouseClick);
            this.treePlanData.DragDrop += new DragEventHandler(this.treePlanData_DragDrop);
            this.treePlanData.MouseDown += new MouseEventHandler(this.treePlanData_MouseDown);
            this.treePlanData.DragOver += new DragEventHandler(this.treePlanData_DragOver);
            // 
            // cmnuTree
            // 
            this.cmnuTree.Name = "cmnuTree";
            this.cmnuTree.Size = new Size(61, 4);
            // 
            // panRightLines
            // 
            this.panRightLines.BackColor = SystemColors.Control;
            this.panRightLines.Controls.Add(this.picLinesInfoDbl);
            this.panRightLines.Dock = DockStyle.Right;
            this.panRightLines.Location = new Point(466, 0);
            this.panRightLines.Name = "panRightLines";
            this.panRightLines.Size = new Size(148, 374);
            this.panRightLines.TabIndex = 5;
            // 
            // picLinesInfoDbl
            // 
            this.picLinesInfoDbl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picLinesInfoDbl.BackColor = SystemColors.Control;
            this.picLinesInfoDbl.Location = new Point(1, 27);
            this.picLinesInfoDbl.Name = "picLinesInfoDbl";
            this.picLinesInfoDbl.Size = new Size(146, 347);
            this.picLinesInfoDbl.TabIndex = 2;
            this.picLinesInfoDbl.TabStop = false;
            // 
            // PlanDay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlDark;
            this.Controls.Add(this.splitContainerView);
            this.Controls.Add(this.panRightLines);
            this.Name = "PlanDay";
            this.Size = new Size(614, 374);
            this.Resize += new EventHandler(this.PlanDay_Resize);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((ISupportInitialize)this.picScale).EndInit();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            ((ISupportInitialize)this.picLinesInfo).EndInit();
            this.splitContainerView.Panel1.ResumeLayout(false);
            this.splitContainerView.Panel2.ResumeLayout(false);
            this.splitContainerView.ResumeLayout(false);
            this.panRightLines.ResumeLayout(false);
            ((ISupportInitialize)this.picLinesInfoDbl).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Interval tree
        /// <summary>
        /// Does nothing if the line or axis node is missing. BeginUpdate is paired with EndUpdate
        /// in finally, so early returns still unlock tree redrawing.
        /// </summary>
        private void AppendIntervalTree(PlanGridLine planGridLine, LineIntervalData lineIntervalData)
        {
            treePlanData.BeginUpdate();
            try
            {
                TreeNode li = FindLineNode(planGridLine);
                if (li == null)
                    return;
                TreeNode ai = FindAxisNode(li, lineIntervalData.AxisType);
                if (ai == null)
                    return;

                var t = lineIntervalData.Begin;
                // Node text is the begin time as hh:mm:ss in brackets followed by the interval's
                // user name.
                var name = $"[{t.Hours:D2}:{t.Minutes:D2}:{t.Seconds:D2}] {lineIntervalData.UserName}";
                var insert_pos = -1;
                int i = -1;
                // Finds the first child that starts later and inserts before it, keeping children
                // sorted by begin. With children at 08:00 and 12:00, a 10:00 interval goes in at
                // position 1. Equal begin times go after existing ones.
                foreach (TreeNode item in ai.Nodes)
                {
                    i++;
                    // Children without interval data are not compared but still counted in i, so
                    // insert_pos stays a true child index.
                    if (item.Tag is LineIntervalData node_data && node_data.Begin > lineIntervalData.Begin)
                    {
                        insert_pos = i;
                        break;
                    }
                }
                TreeNode interval = null;
                if (insert_pos == -1)
                    interval = ai.Nodes.Add(name);
                else
                    interval = ai.Nodes.Insert(insert_pos, name);
                if (interval != null)
                    interval.Tag = lineIntervalData;
            }
            finally
            {
                treePlanData.EndUpdate();
            }
        }

        /// <summary>
        /// Matches by begin time on the axis, not by object identity, and removes only the first
        /// match. Returns whether a node was removed.
        /// </summary>
        private bool RemoveIntervalTree(PlanGridLine planGridLine, LineIntervalData lineIntervalData)
        {
            treePlanData.BeginUpdate();
            try
            {
                TreeNode li = FindLineNode(planGridLine);
                if (li == null)
                    return false;
                TreeNode ai = FindAxisNode(li, lineIntervalData.AxisType);
                if (ai == null)
                    return false;
                foreach (TreeNode item in ai.Nodes)
                {
                    if (item.Tag is LineIntervalData node_data && node_data.Begin == lineIntervalData.Begin)
                    {
                        ai.Nodes.Remove(item);
                        // Returning right after Remove ends the foreach before it steps past the
                        // modified collection.
                        return true;
                    }
                }
                return false;
            }
            finally
            {
                treePlanData.EndUpdate();
            }
        }

        /// <summary>
        /// The new node is added only if the old one was found and removed. An old interval missing
        /// from the tree leaves the new one missing too.
        /// </summary>
        private void ChangingIntervalTree(PlanGridLine planGridLine, LineIntervalData lineIntervalData, LineIntervalData lineIntervalDataOld)
        {
            if (RemoveIntervalTree(planGridLine, lineIntervalDataOld))
                AppendIntervalTree(planGridLine, lineIntervalData);
        }

        /// <summary>
        /// Searches top-level nodes only, comparing each Tag to the row by reference.
        /// </summary>
        private TreeNode FindLineNode(PlanGridLine line)
        {
            TreeNode result = null;
            foreach (TreeNode item in treePlanData.Nodes)
                if (item.Tag == line)
                {
                    result = item;
                    break;
                }
            return result;
        }

        /// <summary>
        /// Casts every child's Tag to AxisData, so a line node's children must all be the axis
        /// nodes AppendLine creates.
        /// </summary>
        private TreeNode FindAxisNode(TreeNode tree_line, string axis_type)
        {
            foreach (TreeNode item in tree_line.Nodes)
            {
                var axis = (AxisData)item.Tag;
                if (axis.AxisType == axis_type)
                    return item;
            }
            return null;
        }

        private void treePlanData_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects the node under the cursor for any button, so a right-click selects before
            // the menu opens. An empty spot clears the selection.
            treePlanData.SelectedNode = treePlanData.GetNodeAt(e.X, e.Y);
        }
        /// <summary>
        /// Uses the line node found by the most recent DragOver. If that found nothing, the drop is
        /// ignored.
        /// </summary>
        private void treePlanData_DragDrop(object sender, DragEventArgs e)
        {
            if (dragdrop_node == null)
                return;
            ((PlanGridLine)dragdrop_node.Tag).Interval_DragDrop(sender, e);
        }
        /// <summary>
        /// Line node under the cursor at the last DragOver, or null. It is shared with DragDrop.
        /// </summary>
        private TreeNode dragdrop_node;
        private void treePlanData_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted before hit-testing the
            // tree.
            Point p = treePlanData.PointToClient(new Point(e.X, e.Y));
            dragdrop_node = treePlanData.GetNodeAt(p);
            // Over empty space it returns without touching Effect, leaving whatever the previous
            // handler set.
            if (dragdrop_node == null)
                return;
            dragdrop_node = FindParentLineNode(dragdrop_node);
            if (dragdrop_node == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // Copy is set first and the row's own DragOver handler runs after, so the row can
            // still change the effect.
            e.Effect = DragDropEffects.Copy;
            ((PlanGridLine)dragdrop_node.Tag).Interval_DragOver(sender, e);
        }

        /// <summary>
        /// Walks from the node up through its parents and returns the first one tagged with a row,
        /// the node itself included, or null if there is none.
        /// </summary>
        private TreeNode FindParentLineNode(TreeNode dragdrop_node)
        {
            var p = dragdrop_node;
            do
            {
                if (p.Tag is PlanGridLine)
                    break;
                p = p.Parent;
            } while (p != null);
            if (p == null)
                return null;
            return p;
        }

        /// <summary>
        /// A right-click on an interval node opens that interval's row context menu at the click
        /// position, converted to screen coordinates. Clicks on line or axis nodes, or with other
        /// buttons, do nothing here.
        /// </summary>
        private void treePlanData_MouseClick(object sender, MouseEventArgs e)
        {
            var curnode = treePlanData.GetNodeAt(e.X, e.Y);
            if (curnode == null)
                return;
            if (e.Button != MouseButtons.Right)
                return;
            if (!(curnode.Tag is LineIntervalData))
                return;
            var pnode = FindParentLineNode(curnode);
            if (pnode == null)
                return;
            var line = (PlanGridLine)pnode.Tag;
            Point point = treePlanData.PointToScreen(new Point(e.X, e.Y));
            line.cmnuPeriod.Show(point);
        }
        #endregion
    }
}
