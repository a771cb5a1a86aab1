/*
 * Draws and edits a step chart of tariff ratios over duration. Each StepTariffingItem becomes a
 * bar: its left edge and width come from MinDuration and MaxDuration times the shared zoom factor,
 * and its height is Ratio times 100 pixels. Initialize builds the bar list sorted by MinDuration,
 * and GetStepTariffingItems returns the same items in bar order after edits. Dragging a bar's
 * right edge moves the boundary between neighbours, the wheel changes zoom, and the context menu
 * adds, edits or removes steps through TariffingItemForm. After each menu action the bars are made
 * contiguous from 0 with shared edges, and Invalidate leads to OnPaint, which draws the axes and
 * then the bars.
 */
using MediaPlanner.ObjectModel;
using MediaPlanner.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace MediaPlanner.StepTariffingGrid
{
    /// <summary>
    /// A WinForms control; all drawing happens in OnPaint and all interaction goes through the
    /// mouse handlers and the wheel override.
    /// </summary>
    public class StepScale : Control
    {
        /// <summary>
        /// The scale factors live in static fields, so every StepScale instance in the process
        /// shares one zoom level. ZoomScaleX is pixels per duration unit; PixelsPerStepX is the
        /// pixel distance between X-axis ticks before Draw adjusts it.
        /// </summary>
        private class Scales
        {
            static int _stepX;
            static int _zoomScaleX;

            /// <summary>
            /// Defaults to 25 (5 × 5) until ZoomBarItems sets it; values below 1 are ignored, so it
            /// stays positive.
            /// </summary>
            public static int PixelsPerStepX { 
                get{
                    if (_stepX == 0)
                        _stepX = Scales.BaseScaleXStep * Scales.BaseScaleXStep;
                    return _stepX;
                }
                set
                {
                    if (value < 1)
                        return;
                    _stepX = value;
                }
            }

            /// <summary>
            /// Pixels per duration unit, used by BarCtrl.ItemToBar and by the drag conversion. It
            /// defaults to 5 and ignores values below 1, so zooming out stops at 1.
            /// </summary>
            public static int ZoomScaleX
            {
                get
                {
                    if (_zoomScaleX == 0)
                        _zoomScaleX = Scales.BaseScaleXStep;
                    return _zoomScaleX;
                }
                set
                {
                    if (value < 1)
                        return;
                    _zoomScaleX = value;
                }
            }

            /// <summary>
            /// Duration units between X-axis ticks at the default zoom; ZoomBarItems multiplies it
            /// by ZoomScaleX to get PixelsPerStepX.
            /// </summary>
            public static int BaseScaleXStep
            {
                get { return 5; }
            }

            /// <summary>
            /// Pixel spacing of the Y-axis ticks; since bar heights are Ratio × 100 pixels, each
            /// tick is a ratio step of 0.5.
            /// </summary>
            public static int GetStepY()
            {
                return 50;
            }
        }
        
        /// <summary>
        /// Draws the axes, their ticks and their labels. Bars use the same Offset, so they sit on
        /// the X axis.
        /// </summary>
        private class CoordinateSystem
        {
            Pen LinePen;
            Font TextFont;
            Font ChartTitleFont;
            Brush TextBrush;
            
            /// <summary>
            /// Margin from the control edges to the axes: 40 px left and right, 60 px top and
            /// bottom by default.
            /// </summary>
            Point CoordOffset;

            public CoordinateSystem()
            {
                LinePen = new Pen(Color.Brown, 2.0f);
                CoordOffset = new Point(40, 60);

                TextFont = new Font("Times New Roman", 7.0f);
                ChartTitleFont = new Font("Times New Roman", 10.0f, FontStyle.Bold);
                TextBrush = new SolidBrush(Color.Black);
            }

            public Point Offset
            {
                set
                {
                    CoordOffset = value;
                }
                get { return CoordOffset; }
            }
                        
            /// <summary>
            /// The vertical axis runs from 20 px above the top margin down to the X axis. The X
            /// axis sits Offset.Y above the bottom edge and ends Offset.X before the right edge.
            /// </summary>
            public void Draw(Graphics graph, Size ctrlSize)
            {
                graph.DrawLine(LinePen, CoordOffset.X, CoordOffset.Y -20, CoordOffset.X, ctrlSize.Height - CoordOffset.Y);
                graph.DrawLine(LinePen, CoordOffset.X, ctrlSize.Height - CoordOffset.Y, ctrlSize.Width - CoordOffset.X, ctrlSize.Height - CoordOffset.Y);

                // The axis title is centred horizontally and placed Offset.Y / 2.5 above the
                // bottom, which is 24 px with the default offset.
                SizeF TextXSize = graph.MeasureString(Resources.Str_CoordXSeconds, ChartTitleFont);
                graph.DrawString(Resources.Str_CoordXSeconds, ChartTitleFont, TextBrush,
                    ctrlSize.Width/2 - TextXSize.Width/2, ctrlSize.Height - (CoordOffset.Y/2.5f));

                int StepsLimit = Scales.BaseScaleXStep;
                int ScaleProgress = Scales.PixelsPerStepX;
                int ScaleDisplayProgress = StepsLimit;

                // CorrectScale is pixels per duration unit. At 20 or more, ticks are one unit
                // apart: ZoomScaleX 20 gives PixelsPerStepX 100 and CorrectScale 20, so ticks fall
                // every 20 px labelled 1, 2, 3. At 2 or less, ticks cover 20 units: ZoomScaleX 2
                // gives 10, so ticks fall every 40 px labelled 20, 40. The default 25 / 5 = 5
                // takes neither branch, giving ticks every 25 px labelled 5, 10, 15.
                float CorrectScale = (float)ScaleProgress/(float)ScaleDisplayProgress;
                if (CorrectScale >= 20)
                {
                    ScaleProgress = (int)CorrectScale;
                    ScaleDisplayProgress = StepsLimit = 1;
                }
                else if(CorrectScale <= 2)
                {
                    ScaleProgress *= 4;
                    ScaleDisplayProgress = StepsLimit = Scales.BaseScaleXStep * 4;
                }
                
                

                // Ticks start one step right of the origin and stop before the right end of the X
                // axis; each label advances by StepsLimit units.
                for(int i = CoordOffset.X + ScaleProgress;
                    i < ctrlSize.Width - CoordOffset.X; 
                    i = i + ScaleProgress)
                {
                    graph.DrawLine(LinePen, i, ctrlSize.Height - CoordOffset.Y - 2, i, 
                        ctrlSize.Height - CoordOffset.Y + 2);

                    graph.DrawString(ScaleDisplayProgress.ToString(), TextFont, TextBrush, 
                        i - 5, ctrlSize.Height - CoordOffset.Y + 10);

                    ScaleDisplayProgress += StepsLimit;
                }

                int ScaleYStep = Scales.GetStepY();
                int ScaleYDisplayValue = ScaleYStep;

                // Y ticks go upward from the X axis every GetStepY pixels until they reach the top
                // margin.
                for (int i = ctrlSize.Height - CoordOffset.Y - ScaleYStep;
                    i > CoordOffset.Y;
                    i = i - ScaleYStep)
                {
                    graph.DrawLine(LinePen, CoordOffset.X - 2, i, CoordOffset.X + 2,
                        i);

                    // Integer division before dividing by 2.0 turns pixels into a ratio: 50 / 50 /
                    // 2.0 = 0.5 and 100 / 50 / 2.0 = 1, matching bar heights of Ratio × 100.
                    double displayValue = (ScaleYDisplayValue / ScaleYStep / 2.0);

                    graph.DrawString(displayValue.ToString(), TextFont, TextBrush,
                        CoordOffset.X - 20, i - 5);

                    ScaleYDisplayValue += ScaleYStep;
                }
            }

        }
           
        /// <summary>
        /// One bar of the chart: the StepTariffingItem it represents, its pixel rectangle and its
        /// own pen and brush. ItemToBar recomputes the rectangle from the item whenever the item or
        /// the zoom changes.
        /// </summary>
        private class BarCtrl
        {
            Rectangle CurrentRect;
            Pen CurrentPen;
            Brush CurrentBrush;

            StepTariffingItem TariffItem;
            
            public BarCtrl()
            {
            }

            public BarCtrl(StepTariffingItem tariffing_item)
            {
                TariffingItem = tariffing_item;
            }

            public BarCtrl(int x, int y, int width, int height, Color color)
            {
                SetBar(x, y, width, height, color);
            }

            /// <summary>
            /// Rectangle is a struct, so this returns a copy; callers adjust its Y for the current
            /// height without touching the stored rectangle.
            /// </summary>
            public Rectangle Rect
            {
                get{ return CurrentRect; }
            }

            public Pen CtrlPen
            {
                get { return CurrentPen; }
            }

            public Brush CtrlBrush
            {
                get { return CurrentBrush; }
            }

            public StepTariffingItem TariffingItem
            {
                get{ return TariffItem; }
                set{ TariffItem = value; }
            }

            public void SetBar(int x, int y, int width, int height, Color color)
            {
                CurrentRect = new Rectangle(x, y, width, height);
                SetColor(color);
            }
          
            /// <summary>
            /// Releases the previous brush and pen before replacing them; the pen is built from the
            /// new brush, so outline and fill share one colour.
            /// </summary>
            public void SetColor(Color color)
            {
                if (CurrentBrush != null)
                    CurrentBrush.Dispose();

                if (CurrentPen != null)
                    CurrentPen.Dispose();

                CurrentBrush = new SolidBrush(color);
                CurrentPen = new Pen(CurrentBrush);
            }

            /// <summary>
            /// Maps the item to pixels: x = MinDuration × ZoomScaleX + offset.X, width =
            /// (MaxDuration − MinDuration) × ZoomScaleX, height = Ratio × 100, and y puts the bar's
            /// bottom on the X axis. Example with zoom 5, offset (40, 60) and height 400: Min 10,
            /// Max 20, Ratio 1.5 gives x 90, width 50, height 150, y 190. TariffItem must be set
            /// before this is called.
            /// </summary>
            public void ItemToBar(Point offset, Size ctrlSize)
            {
                StepTariffingItem Item = TariffItem;

                decimal x = Item.MinDuration * Scales.ZoomScaleX + offset.X;
                decimal width = (Item.MaxDuration - Item.MinDuration) * Scales.ZoomScaleX;
                decimal height = Item.Ratio * 100;
                int y = ctrlSize.Height - offset.Y - (int)height;

                CurrentRect.X = (int)Math.Round(x);
                CurrentRect.Y = y;
                CurrentRect.Width = (int)Math.Round(width);
                CurrentRect.Height = (int)Math.Round(height);
            }
        }

        /// <summary>
        /// Scale id stamped on the items that AddBlock creates.
        /// </summary>
        private int TariffScaleId;

        /// <summary>
        /// Smallest allowed step length in duration units. Dragging, editing and CheckStepsSize use
        /// it, and it is also passed to the dialog.
        /// </summary>
        int RangeOffset = 1;
        CoordinateSystem CoordSystem = new CoordinateSystem();
        /// <summary>
        /// Bars in ascending duration order; neighbouring bars share an edge, with the earlier
        /// bar's MaxDuration equal to the later bar's MinDuration.
        /// </summary>
        List<BarCtrl> RectList = new List<BarCtrl>();
        /// <summary>
        /// Last mouse position seen by OnMouseMove. During a move it still holds the previous
        /// position, which ChangeHRectanglesSize relies on for its hit test.
        /// </summary>
        Point MousePos = new Point(0, 0);
        /// <summary>
        /// Bar picked by right-click or double-click; it is drawn hatched and is the target of Edit
        /// and Remove.
        /// </summary>
        BarCtrl SelectedBar = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ScaleContextMenu;
        private System.Windows.Forms.ToolStripMenuItem Add;
        private System.Windows.Forms.ToolStripMenuItem Edit;
        private System.Windows.Forms.ToolStripMenuItem Remove;

        /// <summary>
        /// User painting with double buffering lets OnPaint redraw the whole chart without flicker;
        /// the Resize handler repaints when the size changes.
        /// </summary>
        public StepScale()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            this.Resize += new System.EventHandler(StepScale_Resize);
        }

        /// <summary>
        /// Sorts the caller's list in place by MinDuration, drops any previous bars, then builds
        /// one bar per item. Transparency alternates so that adjacent steps can be told apart.
        /// </summary>
        public void Initialize(int tariffScaleId, List<StepTariffingItem> StepTariffingList)
        {
            TariffScaleId = tariffScaleId;
            RectList.Clear();

            StepTariffingList.Sort(new StepTariffingItemComparer(StepTariffingItemComparer.SortType.byMinDuration));
            bool ColorCntrl = false;
            foreach (StepTariffingItem item in StepTariffingList)
            {
                BarCtrl NewBar = CreateNewBar(item);
                NewBar.SetColor(ColorCntrl ?
                        Color.FromArgb(45, Color.Green) :
                        Color.FromArgb(85, Color.Green));
                RectList.Add(NewBar);
                ColorCntrl = !ColorCntrl;
            }
        }

        /// <summary>
        /// Returns the same item objects the bars hold, in bar order, so every edit made through
        /// the control is already applied to them.
        /// </summary>
        public List<StepTariffingItem> GetStepTariffingItems()
        {
            List<StepTariffingItem> StepTariffingList = new List<StepTariffingItem>();

            foreach (BarCtrl bar in RectList)
            {
                StepTariffingList.Add(bar.TariffingItem);
            }

            return StepTariffingList;
        }

        /// <summary>
        /// Computes the rectangle at once from the current offset and size; OnPaint recomputes its
        /// Y later anyway.
        /// </summary>
        private BarCtrl CreateNewBar(StepTariffingItem item)
        {
            BarCtrl NewBar = new BarCtrl(item);
            NewBar.ItemToBar(CoordSystem.Offset, Size);

            return NewBar;
        }

   
        /// <summary>
        /// Only queues a repaint; the drawing itself happens in OnPaint.
        /// </summary>
        private void RedrawView()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            
            Graphics graph = pe.Graphics;
            CoordSystem.Draw(graph, Size);

            foreach (BarCtrl bar in RectList)
            {
                Rectangle CurrentRect = bar.Rect;
                // Y is recomputed from the current height because the stored rectangle may come
                // from an earlier size.
                CurrentRect.Y = Size.Height - CoordSystem.Offset.Y - CurrentRect.Height;

                // FixWidth is the distance from the bar's left edge to the end of the X axis. A
                // bar wider than that, such as one ending at Int16.MaxValue, or a bar without
                // positive width, is drawn up to the axis end.
                int FixWidth = Size.Width - CurrentRect.X - CoordSystem.Offset.X;
                if ((CurrentRect.Width <= 0) ||
                   (CurrentRect.Width > FixWidth))
                    CurrentRect.Width = FixWidth;
                    
                Pen CtrlPen = bar.CtrlPen;
                Brush CtrlBrush = bar.CtrlBrush;

                // The selected bar keeps its outline but is filled with a hatch pattern instead of
                // its own brush.
                if (SelectedBar != null && SelectedBar == bar)
                {
                    HatchBrush hbrush = new HatchBrush(HatchStyle.DarkUpwardDiagonal,
                        Color.FromArgb(25, Color.Red), Color.YellowGreen);
                    CtrlBrush = hbrush;
                }

                graph.DrawRectangle(CtrlPen, CurrentRect);
                graph.FillRectangle(CtrlBrush, CurrentRect);
            }

            // The cursor is refreshed after painting, so it matches the bars' new positions.
            Cursor.Current = GetCursor();

            base.OnPaint(pe);
        }

        /// <summary>
        /// Shows the split cursor when the pointer lies in the 6-px band around the right edge of
        /// any bar, which is the same band ChangeHRectanglesSize drags.
        /// </summary>
        Cursor GetCursor()
        {
            foreach (BarCtrl RectItem in RectList)
            {
                Rectangle CurrentRect = RectItem.Rect;
                CurrentRect.Y = Size.Height - CoordSystem.Offset.Y - CurrentRect.Height;
                
                if (CurrentRect.Width <= 0)
                    CurrentRect.Width = Size.Width - CurrentRect.X - CoordSystem.Offset.X;

                Rectangle SplitterArea = GetSplitterArea(CurrentRect);
                if (SplitterArea.Contains(MousePos))
                {
                    return Cursors.VSplit;
                }
            }
            return Cursors.Default;
        }

        Rectangle GetSplitterArea(Rectangle rect)
        {
            // Band from 3 px left to 3 px right of the right edge, at full bar height.
            return new Rectangle(rect.X + rect.Width - 3, rect.Y, 6, rect.Height);
        }

        /// <summary>
        /// Returns the first bar whose rectangle contains MousePos once its Y is moved to the
        /// current height; returns null if none does.
        /// </summary>
        BarCtrl GetSelectedBar()
        {
            foreach (BarCtrl RectItem in RectList)
            {
                Rectangle CurrentRect = RectItem.Rect;
                CurrentRect.Y = Size.Height - CoordSystem.Offset.Y - CurrentRect.Height;
                
                if (CurrentRect.Width <= 0)
                    CurrentRect.Width = Size.Width;

                if (CurrentRect.Contains(MousePos))
                {
                    return RectItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Drags a bar's right edge. The delta in pixels becomes delta / ZoomScaleX duration units
        /// added to MaxDuration; for example, 10 px at zoom 5 adds 2. Only bars with positive width
        /// whose splitter band holds the previous mouse position move, and the next bar's
        /// MinDuration follows so the edge stays shared.
        /// </summary>
        void ChangeHRectanglesSize(int delta)
        {
            for (int i = 0; i != RectList.Count; i++)
            {
                BarCtrl FirstRect = RectList[i];
                BarCtrl SecondRect = (i < RectList.Count - 1 ) ? RectList[i + 1] : null;

                if (FirstRect.Rect.Width > 0)
                {
                    Rectangle CurrentRect = FirstRect.Rect;
                    CurrentRect.Y = Size.Height - CoordSystem.Offset.Y - CurrentRect.Height;

                    Rectangle SplitterArea = GetSplitterArea(CurrentRect);

                    if (SplitterArea.Contains(MousePos))
                    {
                        FirstRect.TariffingItem.MaxDuration += ( (decimal)delta/(decimal)Scales.ZoomScaleX );

                        // The bar became too short, so it is clamped to RangeOffset units (Min 10
                        // gives Max 11) and the drag stops here.
                        if (FirstRect.TariffingItem.MinDuration + RangeOffset > FirstRect.TariffingItem.MaxDuration )
                        {
                            FirstRect.TariffingItem.MaxDuration = 
                                Convert.ToInt16(FirstRect.TariffingItem.MinDuration + RangeOffset);

                            FirstRect.ItemToBar(CoordSystem.Offset, Size);

                            if( SecondRect != null )
                            {
                                SecondRect.TariffingItem.MinDuration = FirstRect.TariffingItem.MaxDuration;
                                SecondRect.ItemToBar(CoordSystem.Offset, Size); 
                            }
                            return;

                        }
                        else if (SecondRect != null && 
                            FirstRect.TariffingItem.MaxDuration + RangeOffset > SecondRect.TariffingItem.MaxDuration &&
                                SecondRect.TariffingItem.MaxDuration > 0 && SecondRect.TariffingItem.MaxDuration < Int16.MaxValue )
                        {
                                // The edge came within RangeOffset of the next bar's end, so it is
                                // held at next.MaxDuration − RangeOffset. This is skipped when the
                                // next bar ends at Int16.MaxValue or at 0.
                                FirstRect.TariffingItem.MaxDuration =
                                    Convert.ToInt16(SecondRect.TariffingItem.MaxDuration - RangeOffset);

                                SecondRect.TariffingItem.MinDuration = FirstRect.TariffingItem.MaxDuration;
                                
                                FirstRect.ItemToBar(CoordSystem.Offset, Size);
                                SecondRect.ItemToBar(CoordSystem.Offset, Size);

                                return;
                        }

                            // Unclamped case: this bar is redrawn, the next bar's start is pulled
                            // to the new edge, and the loop goes on to later bars.
                            FirstRect.ItemToBar(CoordSystem.Offset, Size);

                            if (SecondRect != null)
                            {
                                     SecondRect.TariffingItem.MinDuration = FirstRect.TariffingItem.MaxDuration ;
                                     SecondRect.ItemToBar(CoordSystem.Offset, Size);                                                            
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Normalises shared edges and colours. Walking forward, each bar's MaxDuration is rounded
        /// and copied to the next bar's MinDuration, and the next step copies that value back to
        /// this bar's MaxDuration. As a result, every boundary ends up as the rounded end of the
        /// earlier bar. Decimal Math.Round sends midpoints to even, so 12.5 becomes 12. Colours
        /// alternate, starting with the more opaque green as in Initialize.
        /// </summary>
        void UpdateBarCtrlItems(List<BarCtrl> items)
        {
            bool ColorCntrl = false;

            for (int i = 0; i != items.Count; i++)
            {
                BarCtrl main = items[i];

                if (main != null)
                {
                    BarCtrl prev = (i > 0) ? items[i - 1] : null;
                    BarCtrl next = (i < items.Count - 1) ? items[i + 1] : null;

                    if (prev != null)
                    {
                        prev.TariffingItem.MaxDuration = Math.Round(main.TariffingItem.MinDuration);
                        prev.ItemToBar(CoordSystem.Offset, Size);
                    }

                    if (next != null)
                    {
                        next.TariffingItem.MinDuration = Math.Round(main.TariffingItem.MaxDuration);
                        next.ItemToBar(CoordSystem.Offset, Size);
                    }

                    main.SetColor(ColorCntrl ?
                            Color.FromArgb(45, Color.Green) :
                            Color.FromArgb(85, Color.Green));
                    ColorCntrl = !ColorCntrl;
                }
            }
        }

        /// <summary>
        /// Zoom changes by one pixel per unit, tick spacing follows at 5 units per tick, and all
        /// bars are recomputed with the new factor.
        /// </summary>
        void ZoomBarItems(int delta)
        {
            Scales.ZoomScaleX += delta;
            Scales.PixelsPerStepX = Scales.ZoomScaleX * Scales.BaseScaleXStep;
            
            UpdateBarCtrlItems(RectList);
            RedrawView();
        }

        /// <summary>
        /// The cursor is updated on every move. With the left button down, the horizontal movement
        /// since the last event drags an edge. MousePos is updated last, so the drag hit-tests the
        /// previous position.
        /// </summary>
        protected void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Cursor.Current = GetCursor();

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ChangeHRectanglesSize(e.X - MousePos.X);
                RedrawView();
            }            

            MousePos.X = e.X;
            MousePos.Y = e.Y;            
        }

        /// <summary>
        /// After a drag, all boundaries are rounded to whole units.
        /// </summary>
        protected void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e )
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                UpdateBarCtrlItems(RectList);
                RedrawView();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Only the wheel direction counts: any positive Delta zooms in by one and any other
            // zooms out by one.
            int ValToChange = ( e.Delta > 0 ) ? +1 : -1;
            
            ZoomBarItems(ValToChange);
        }

        /// <summary>
        /// Right-click selects the bar under the pointer and shows the menu at the last mouse
        /// position. Edit and Remove are enabled only when a bar was hit, and the items are looked
        /// up by the names set in InitializeComponent.
        /// </summary>
        protected void OnMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right )
            {
                SelectedBar = GetSelectedBar();
                if (SelectedBar != null)                   
                    RedrawView();
				
                ScaleContextMenu.Show(this, MousePos);
				
                ToolStripItem editItem = ScaleContextMenu.Items["Edit"];
                ToolStripItem removeItem = ScaleContextMenu.Items["Remove"];
				
                editItem.Enabled = editItem != null && SelectedBar != null;
                removeItem.Enabled = removeItem != null && SelectedBar != null;
            }
        }

        /// <summary>
        /// A left double-click only selects and highlights the bar.
        /// </summary>
        protected void OnMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                SelectedBar = GetSelectedBar();
                if (SelectedBar != null)
                    RedrawView();
            }

            
        }

        /// <summary>
        /// Returns the bar just before (isMinRange true) or just after the given bar in RectList.
        /// Returns null at either end or when the bar is not in the list.
        /// </summary>
        BarCtrl GetRangeItemBySelected(BarCtrl selectedBar, bool isMinRange)
        {
            for (int i = 0; i != RectList.Count; i++)
            {
                BarCtrl bar = RectList[i];

                if (bar != null && selectedBar == bar)
                {
                    if (isMinRange)
                        return i > 0 ? RectList[i-1] : null;
                    
                    return i < RectList.Count - 1 ? RectList[ i + 1 ] : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts existing bars whose end lies strictly inside the new range. With bars [0,10],
        /// [10,20], [20,32767], a new step [5,25] counts two and gives true, while [5,15] counts
        /// one.
        /// </summary>
        bool IsSeveralAreaCross(StepTariffingItem item)
        {
            int CrossCount = 0;
            foreach(BarCtrl bar in RectList)
            {
                if (bar == null)
                    continue;

                StepTariffingItem curitem = bar.TariffingItem;
                if ( curitem != null && item.MinDuration < curitem.MaxDuration && 
                    item.MaxDuration > curitem.MaxDuration )
                    CrossCount++;
            }

            return CrossCount >= 2;
        }

        /// <summary>
        /// Fits one new step into the list. Per bar, the cases are tried in order and the first
        /// match returns. If no case matches, or a partial step spans two or more boundaries, nothing
        /// changes.
        /// </summary>
        void RecursiveBarsChange(BarCtrl newBar)
        {
            if (newBar == null) return;

            var newItem = newBar.TariffingItem;
            if (newItem == null) return;

            // A step crossing two or more boundaries is rejected unless it covers the whole range.
            if (IsSeveralAreaCross(newItem) && !(newItem.MinDuration == 0 && newItem.MaxDuration == Int16.MaxValue))
                return;

            if (RectList.Count == 0) // просто вставка от 0 до Int16 максимум
            {
                // Gaps before and after the new step are filled with ratio 1 copies, so the list
                // covers the whole range.
                var newItemBars = new List<BarCtrl>();

                if (newItem.MinDuration > 0) // вставка отрезка от 0 до минимума
                {
                    var firstRange = newItem.CreateCopy();
                    firstRange.Ratio = 1m;
                    firstRange.MinDuration = 0;
                    firstRange.MaxDuration = newItem.MinDuration;
                    var firstBar = CreateNewBar(firstRange);
                    newItemBars.Add(firstBar);
                }

                newItemBars.Add(newBar); // линейка выбранного диапазона

                if (newItem.MaxDuration > 0 && newItem.MaxDuration < Int16.MaxValue) // вставка отрезка от максимума до Int16.MaxValue
                {
                    var lastItem = newItem.CreateCopy();
                    lastItem.Ratio = 1m;
                    lastItem.MinDuration = newItem.MaxDuration;
                    lastItem.MaxDuration = Int16.MaxValue;
                    var lastBar = CreateNewBar(lastItem);
                    newItemBars.Add(lastBar);
                }

                this.RectList.InsertRange(0, newItemBars);
                return; // закончили
            }

            // RectList не пустой
            if (newItem.MinDuration == 0 && newItem.MaxDuration == Int16.MaxValue)
            {
                // A step covering the full range replaces every bar.
                RectList.Clear();
                RectList.Add(newBar);
                return; // закончили
            }

            for (int i = 0; i != RectList.Count; i++)
            {
                BarCtrl bar = RectList[i];
                if (bar == null)
                    continue;

                StepTariffingItem item = bar.TariffingItem;
                if (item == null)
                    continue;

                // The new step lies strictly inside one bar, so that bar is cut into a head ending
                // at the new start and a copy starting at the new end, with the new bar between
                // them. Bar [0,100] and new [20,30] give [0,20], [20,30], [30,100].
                if (newItem.MinDuration > item.MinDuration && newItem.MaxDuration < item.MaxDuration)
                {                    
                    var currItem = item.CreateCopy();
                    currItem.MinDuration = newItem.MaxDuration;
                    BarCtrl currBar = CreateNewBar(currItem);

                    item.MaxDuration = newItem.MinDuration;
                    bar.ItemToBar(CoordSystem.Offset, Size);

                    var NewItemsList = new List<BarCtrl>() { newBar, currBar };
                    RectList.InsertRange(i + 1, NewItemsList);
                    return;
                }

                // Same start with an earlier end: the new bar goes before, and the old bar now
                // starts where the new one ends.
                if (newItem.MinDuration == item.MinDuration && newItem.MaxDuration < item.MaxDuration)
                {
                    item.MinDuration = newItem.MaxDuration;
                    bar.ItemToBar(CoordSystem.Offset, Size);
                    RectList.Insert(i, newBar);
                    return;
                }

                // Same end with a later start: the old bar ends where the new one starts, and the
                // new bar follows it.
                if (newItem.MinDuration > item.MinDuration && newItem.MaxDuration == item.MaxDuration)
                {
                    item.MaxDuration = newItem.MinDuration;
                    bar.ItemToBar(CoordSystem.Offset, Size);
                    RectList.Insert(i + 1, newBar);
                    return;
                }

                // Exact match: only the ratio is taken over, and newBar itself is not added.
                if(newItem.MinDuration == item.MinDuration && newItem.MaxDuration == item.MaxDuration)
                {
                    item.Ratio = newItem.Ratio;
                    bar.ItemToBar(CoordSystem.Offset, Size);
                    return;
                }

                var next = (i < RectList.Count - 1) ? RectList[i + 1] : null;
                // The last bar ends at Int16.MaxValue: it is cut at the new start and the new bar
                // is appended after it. A tail copy up to Int16.MaxValue is added when the new
                // step ends before that.
                if (newItem.MinDuration > item.MinDuration && item.MaxDuration == Int16.MaxValue && next == null)
                {
                    item.MaxDuration = newItem.MinDuration;
                    bar.ItemToBar(CoordSystem.Offset, Size);

                    var newItems = new List<BarCtrl>();
                    newItems.Add(newBar);

                    if (newItem.MaxDuration < Int16.MaxValue)
                    {
                        var newItemLast = item.CreateCopy();
                        newItemLast.MinDuration = newItem.MaxDuration;
                        newItemLast.MaxDuration = Int16.MaxValue;
                        var newBarLast = CreateNewBar(newItemLast);
                        newItems.Add(newBarLast);
                    }

                    RectList.InsertRange(i + 1, newItems);
                    return;
                }

                if (next != null)
                {
                    var nextItem = next.TariffingItem;

                    if (nextItem != null)
                    {
                        // Same start, ending inside the next bar: the current bar grows to the new
                        // end and takes the new ratio, and the next bar starts there; newBar is
                        // not added.
                        if (newItem.MinDuration == item.MinDuration && newItem.MaxDuration > item.MaxDuration &&
                            nextItem.MaxDuration > newItem.MaxDuration)
                        {
                            item.MaxDuration = newItem.MaxDuration;
                            nextItem.MinDuration = newItem.MaxDuration;
                            item.Ratio = newItem.Ratio;

                            bar.ItemToBar(CoordSystem.Offset, Size);
                            next.ItemToBar(CoordSystem.Offset, Size);
                            return;
                        }
                        else if (newItem.MinDuration > item.MinDuration && item.MaxDuration > newItem.MinDuration &&
                                nextItem.MaxDuration == newItem.MaxDuration)
                        {
                            // Starts inside the current bar and ends with the next one: the
                            // current bar is cut at the new start, and the next bar takes the new
                            // start and ratio; newBar is not added.
                            item.MaxDuration = newItem.MinDuration;
                            nextItem.MinDuration = newItem.MinDuration;
                            nextItem.Ratio = newItem.Ratio;

                            bar.ItemToBar(CoordSystem.Offset, Size);
                            next.ItemToBar(CoordSystem.Offset, Size);
                            return;
                        }
                        else if (newItem.MinDuration < item.MaxDuration && newItem.MaxDuration > item.MaxDuration &&
                                nextItem.MaxDuration > newItem.MaxDuration)
                        {
                            // Straddles the boundary and ends inside the next bar: both neighbours
                            // are trimmed and the new bar is inserted between them. Bars [0,10],
                            // [10,30] with new [5,20] give [0,5], [5,20], [20,30].
                            item.MaxDuration = newItem.MinDuration;
                            nextItem.MinDuration = newItem.MaxDuration;

                            RectList.Insert(i + 1, newBar);

                            bar.ItemToBar(CoordSystem.Offset, Size);
                            next.ItemToBar(CoordSystem.Offset, Size);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the dialog preset to the whole range with ratio 0. On OK, the entered step is
        /// fitted into the list, boundaries are rounded and the chart is redrawn; Cancel changes
        /// nothing.
        /// </summary>
        void AddBlock()
        {
            var NewStep = new TariffingItemForm(RangeOffset);
            NewStep.PeriodFrom = 0;
            NewStep.PeriodTo = Int16.MaxValue;
            NewStep.Ratio = 0;

            if (DialogResult.OK != NewStep.ShowDialog())
                return;

            StepTariffingItem tariffingItem = new StepTariffingItem();

            tariffingItem.MinDuration = NewStep.PeriodFrom;
            tariffingItem.MaxDuration = NewStep.PeriodTo;
            tariffingItem.Ratio = NewStep.Ratio;
            tariffingItem.TariffScaleId = TariffScaleId;

            BarCtrl NewBar = CreateNewBar(tariffingItem);

            RecursiveBarsChange(NewBar);

            UpdateBarCtrlItems(RectList);
            RedrawView();
        }

        /// <summary>
        /// Forces the list to be contiguous from 0. Each bar starts where the previous one ended,
        /// and any bar shorter than RangeOffset is widened to exactly that length; for example,
        /// [0,10], [10,10.5] becomes [0,10], [10,11]. A single warning is shown if any bar was
        /// widened.
        /// </summary>
        void CheckStepsSize()
        {
            bool needMessage = false;
            decimal lastPeriod;
            lastPeriod = 0;
            for(int i=0;i!=RectList.Count;i++)
            {
                BarCtrl bc = RectList[i];
                if (bc != null)
                {
                    if (bc.TariffingItem.MinDuration != lastPeriod)
                        bc.TariffingItem.MinDuration = lastPeriod;
                    decimal dif = bc.TariffingItem.MaxDuration - bc.TariffingItem.MinDuration;
                    if (dif < RangeOffset)
                    {
                        needMessage = true;
                        bc.TariffingItem.MaxDuration += RangeOffset - dif;
                    }
                    lastPeriod = bc.TariffingItem.MaxDuration;
                    bc.ItemToBar(CoordSystem.Offset, Size);
                }
            }
            UpdateBarCtrlItems(RectList);
            RedrawView();
            if (needMessage)
                MessageBox.Show(Resources.Str_StepScaleMinBlockFound, Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The dialog bounds keep each neighbour at least RangeOffset long: with previous [0,10]
        /// and next [20,50], the step may run from 1 to 49. Returns false when nothing is selected
        /// or the dialog is cancelled.
        /// </summary>
        bool EditBlock(BarCtrl selectedBar)
        {
            if (selectedBar == null)
                return false;

            var PrevRangeItem = GetRangeItemBySelected(selectedBar, true);
            var NextRangeItem = GetRangeItemBySelected(selectedBar, false);
            int MinPeriod = PrevRangeItem != null ? Convert.ToInt32(PrevRangeItem.TariffingItem.MinDuration+RangeOffset) : 0;
            int MaxPeriod = NextRangeItem != null ? Convert.ToInt32(NextRangeItem.TariffingItem.MaxDuration-RangeOffset) : Int16.MaxValue;
            var Form = new TariffingItemForm(MinPeriod, MaxPeriod, RangeOffset);

            Form.PeriodFrom = Convert.ToInt16(selectedBar.TariffingItem.MinDuration);
            Form.PeriodTo = Convert.ToInt16(selectedBar.TariffingItem.MaxDuration);
            Form.Ratio = selectedBar.TariffingItem.Ratio;

            if (DialogResult.OK != Form.ShowDialog())
                return false;
            // Re-clamps the entered period. A start at or below MinPeriod becomes MinPeriod, and
            // an end at or above MaxPeriod becomes MaxPeriod, unless there is no next bar.
            if ((MinPeriod > 0) && (MinPeriod >= Form.PeriodFrom))
                Form.PeriodFrom = Convert.ToInt16((PrevRangeItem.TariffingItem.MinDuration + RangeOffset));
            
            if ((MaxPeriod > 0) && (MaxPeriod < Int16.MaxValue) &&
                (MaxPeriod <= Form.PeriodTo))
                Form.PeriodTo = Convert.ToInt16((NextRangeItem.TariffingItem.MaxDuration - RangeOffset));

            selectedBar.TariffingItem.MinDuration =  Form.PeriodFrom;
            selectedBar.TariffingItem.MaxDuration = Form.PeriodTo; 
            selectedBar.TariffingItem.Ratio = Form.Ratio;

            // Neighbours follow the edited edges, so the previous bar ends at the new start and
            // the next bar begins at the new end.
            if (PrevRangeItem != null)
            {
                PrevRangeItem.TariffingItem.MaxDuration = Form.PeriodFrom;
                PrevRangeItem.ItemToBar(CoordSystem.Offset, Size);
            }

            if (NextRangeItem != null)
            {
                NextRangeItem.TariffingItem.MinDuration = Form.PeriodTo;
                NextRangeItem.ItemToBar(CoordSystem.Offset, Size);
            }

            selectedBar.ItemToBar(CoordSystem.Offset, Size);

            UpdateBarCtrlItems(RectList);
             
            return true;
        }

        /// <summary>
        /// Removing a bar lets a neighbour take over its range. If the first bar goes, the next bar
        /// starts at 0; if the last goes, the previous bar extends to Int16.MaxValue; otherwise the
        /// previous bar extends to the next bar's start. A lone bar leaves the list empty.
        /// </summary>
        void RemoveBlock(BarCtrl selectedBar)
        {
            if (selectedBar == null)
                return;

            for (int i = 0; i != RectList.Count; i++)
            {
                BarCtrl currentBar = RectList[i];

                if (currentBar != null && currentBar == selectedBar)
                {
                    var prevBar = i > 0 ? RectList[i - 1] : null;
                    var nextBar = i < RectList.Count - 1 ? RectList[i + 1] : null;

                    if (prevBar == null && nextBar != null)
                    {
                        nextBar.TariffingItem.MinDuration = 0;
                        nextBar.ItemToBar(CoordSystem.Offset, Size);
                    }
                    else if (prevBar != null && nextBar == null)
                    {
                        prevBar.TariffingItem.MaxDuration = Int16.MaxValue;
                        prevBar.ItemToBar(CoordSystem.Offset, Size);
                    }
                    else if (prevBar != null && nextBar != null)
                    {
                        prevBar.TariffingItem.MaxDuration = nextBar.TariffingItem.MinDuration;
                        prevBar.ItemToBar(CoordSystem.Offset, Size);
                        nextBar.ItemToBar(CoordSystem.Offset, Size);
                    }

                    // The bar is removed only after its neighbours are adjusted, while the indices
                    // still point at them.
                    RectList.RemoveAt(i);
                    selectedBar = null;
                    break;
                }
            }

            UpdateBarCtrlItems(RectList);
            RedrawView();
        }

        /// <summary>
        /// Each menu action ends with CheckStepsSize, so the list is contiguous from 0 and every
        /// step is at least RangeOffset long.
        /// </summary>
        protected void Add_Click(object sender, EventArgs e)
        {
            AddBlock();
            CheckStepsSize();
        }
        protected void Remove_Click(object sender, EventArgs e)
        {
            RemoveBlock(SelectedBar);
            CheckStepsSize();
        }
        protected void Edit_Click(object sender, EventArgs e)
        {
            EditBlock(SelectedBar);
            CheckStepsSize();
        }

        /// <summary>
        /// Repaints so the axes and the clamped bar widths follow the new size; OnPaint recomputes
        /// the bar Y positions.
        /// </summary>
        protected void StepScale_Resize(object sender, EventArgs e)
        {
            this.Size = this.Size;
            RedrawView();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds the context menu with items named Add, Edit and Remove, which OnMouseClick looks
        /// up by name. It also wires the click, double-click, move and up handlers; the wheel is
        /// handled by the OnMouseWheel override.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepScale));
            ScaleContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            Add = new System.Windows.Forms.ToolStripMenuItem();
            Edit = new System.Windows.Forms.ToolStripMenuItem();
            Remove = new System.Windows.Forms.ToolStripMenuItem();
            ScaleContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ScaleContextMenu
            // 
            this.ScaleContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            Add,
            Edit,
            Remove});
            this.ScaleContextMenu.Name = "ContextMenu";
            resources.ApplyResources(ScaleContextMenu, "ScaleContextMenu");
            // 
            // Add
            // 
            this.Add.Name = "Add";
            resources.ApplyResources(Add, "Add");
            this.Add.Click += new System.EventHandler(this.Add_Click);
            // 
            // Edit
            // 
            this.Edit.Name = "Edit";
            resources.ApplyResources(Edit, "Edit");
            this.Edit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // Remove
            // 
            this.Remove.Name = "Remove";
            resources.ApplyResources(Remove, "Remove");
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            //
            // StepScale
            // 
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            ScaleContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
