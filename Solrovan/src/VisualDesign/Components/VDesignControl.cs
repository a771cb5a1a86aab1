/*
 * Keeps the page drawing, the object list and the selection list, and works them through paint and
 * mouse overrides. A press in OnMouseDown picks a drag mode from what lies under the cursor (a
 * selected object's handle, an object or free page), OnMouseMove applies the drag in page units
 * measured from the press point, and OnMouseUp ends it, raising MouseObjectsMoved or ObjectResize
 * when something changed or adding the objects touched by the region to the selection. Drawing and
 * hit testing share one mapping: screen point divided by Mashtab/100, then shifted by ViewX and
 * ViewY.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Solrovan.VisualDesign.Components
{
    /// <summary>
    /// A design surface: draws a page through DesignDraw and the objects on it, and lets the
    /// mouse select objects (click, Ctrl+click, or a region dragged on the free page), move the
    /// selected ones and resize one by the handle at its bottom-right corner.
    /// The view shows the page from (ViewX, ViewY) in page units, scaled by Mashtab percent.
    /// </summary>
    public class VDesignControl : Control
    {
        /// <summary>
        /// Set on mouse down and read on move and up; with None a move only changes the cursor.
        /// </summary>
        private enum DragMode { None, Move, Resize, Region }
        /// <summary>
        /// Side of the square resize handle in page units, centred on an object's bottom-right
        /// corner; it is also the smallest width and height a resize allows.
        /// </summary>
        private const int HandleSize = 6;

        private VDesignDrawing _DesignDraw = new VDesignDrawing();
        private List<AVDesignControlObject> _Objects = new List<AVDesignControlObject>();
        private List<AVDesignControlObject> _SelectedObjects = new List<AVDesignControlObject>();
        private ContextMenuStrip _ContextMenuByElements;
        private bool _GridView;
        private Image _Image;
        private bool _IsSelectingRegion;
        private Rectangle _RectRegion;
        /// <summary>
        /// Percent: 100 draws one page unit per pixel, 200 draws two.
        /// </summary>
        private float _Mashtab = 100f;
        private long _RealWidth;
        private long _RealHeight;
        private EViewType _ViewType = EViewType.pvtPage;
        private int _ViewX;
        private int _ViewY;

        private DragMode _DragMode;
        /// <summary>
        /// The press point in page units; moves and resizes are measured from it rather than from
        /// the last move, so rounding errors do not add up.
        /// </summary>
        private Point _DragStart;
        /// <summary>
        /// Locations of the selected objects at the press, in the same order as _SelectedObjects.
        /// </summary>
        private List<Point> _DragOrigins = new List<Point>();
        /// <summary>
        /// The selected object whose handle was pressed, or null.
        /// </summary>
        private AVDesignControlObject _DragObject;
        /// <summary>
        /// Size of _DragObject at the press, the base for the resize and for the change check on
        /// mouse up.
        /// </summary>
        private Size _DragSize;

        public event MouseObjectsMovedEventDelegate MouseObjectsMoved;
        public event ObjectResizeEventDelegate ObjectResize;
        public event MouseInObjectEventDelegate MouseClickInObject;

        public VDesignControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public VDesignDrawing DesignDraw { get { return _DesignDraw; } }
        public List<AVDesignControlObject> Objects { get { return _Objects; } }
        public IList<AVDesignControlObject> SelectedObjects { get { return _SelectedObjects; } }

        /// <summary>
        /// Shown on a right click on an object.
        /// </summary>
        public ContextMenuStrip ContextMenuByElements
        {
            get { return _ContextMenuByElements; }
            set { _ContextMenuByElements = value; }
        }

        public bool GridView
        {
            get { return _GridView; }
            set { _GridView = value; Invalidate(); }
        }

        /// <summary>
        /// Drawn at the top-left corner of the page, under the objects.
        /// </summary>
        public Image Image
        {
            get { return _Image; }
            set { _Image = value; Invalidate(); }
        }

        /// <summary>
        /// True while a region is dragged; RectRegion is that region in page units.
        /// </summary>
        public bool IsSelectingRegion
        {
            get { return _IsSelectingRegion; }
            set { _IsSelectingRegion = value; }
        }

        public Rectangle RectRegion
        {
            get { return _RectRegion; }
            set { _RectRegion = value; }
        }

        public float Mashtab
        {
            get { return _Mashtab; }
            // Zero or negative values are ignored, which keeps ToPage from dividing by zero;
            // Invalidate runs either way.
            set { if (value > 0) _Mashtab = value; Invalidate(); }
        }

        public long RealWidth
        {
            get { return _RealWidth; }
            set { _RealWidth = value; }
        }

        public long RealHeight
        {
            get { return _RealHeight; }
            set { _RealHeight = value; }
        }

        public EViewType ViewType
        {
            get { return _ViewType; }
            set { _ViewType = value; Invalidate(); }
        }

        public int ViewX
        {
            get { return _ViewX; }
            set { _ViewX = value; Invalidate(); }
        }

        public int ViewY
        {
            get { return _ViewY; }
            set { _ViewY = value; Invalidate(); }
        }

        public void Repaint()
        {
            Invalidate();
        }

        /// <summary>
        /// Undoes the paint transform: with Mashtab 200 and ViewX 50, screen x 30 gives 30 / 2 + 50
        /// = 65.
        /// </summary>
        private Point ToPage(Point p)
        {
            float scale = _Mashtab / 100f;
            return new Point((int)Math.Round(p.X / scale) + _ViewX, (int)Math.Round(p.Y / scale) + _ViewY);
        }

        /// <summary>
        /// For an object at (10,10) sized 40 by 20 the handle is the 6 by 6 square from (47,27),
        /// three units either side of the corner (50,30), so it reaches past the object's bounds.
        /// </summary>
        private static Rectangle HandleOf(AVDesignControlObject o)
        {
            Rectangle r = o.Bounds;
            return new Rectangle(r.Right - HandleSize / 2, r.Bottom - HandleSize / 2, HandleSize, HandleSize);
        }

        /// <summary>
        /// The topmost object under the point: the last one drawn.
        /// </summary>
        private AVDesignControlObject ObjectAt(Point p)
        {
            for (int i = _Objects.Count - 1; i >= 0; i--)
                if (_Objects[i].Bounds.Contains(p)) return _Objects[i];
            return null;
        }

        /// <summary>
        /// The drawing order sets what lies on top: the page with grid and Image, the objects in
        /// list order, then selection frames and handles, then the region.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.AppWorkspace);
            // Scale, then translate: a page point p lands at (p - View) * Mashtab/100, which is
            // what ToPage reverses.
            g.ScaleTransform(_Mashtab / 100f, _Mashtab / 100f);
            g.TranslateTransform(-_ViewX, -_ViewY);
            _DesignDraw.Draw(g, _GridView, _Image);
            foreach (AVDesignControlObject o in _Objects) o.Draw(g);
            foreach (AVDesignControlObject o in _SelectedObjects)
            {
                g.DrawRectangle(Pens.Blue, o.Bounds);
                g.FillRectangle(Brushes.Blue, HandleOf(o));
            }
            if (_IsSelectingRegion)
            {
                using (Pen pen = new Pen(Color.Blue))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawRectangle(pen, _RectRegion);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Point p = ToPage(e.Location);
            bool ctrl = (ModifierKeys & Keys.Control) != 0;
            _DragStart = p;
            _DragMode = DragMode.None;
            // Handles are tried first and only among selected objects, so pressing the corner of a
            // selected object resizes it even when another object lies on top.
            _DragObject = _SelectedObjects.Find(o => HandleOf(o).Contains(p));
            AVDesignControlObject hit = _DragObject;
            if (hit != null && e.Button == MouseButtons.Left)
            {
                _DragMode = DragMode.Resize;
                _DragSize = hit.Size;
            }
            else
            {
                hit = ObjectAt(p);
                if (hit == null)
                {
                    // On free page a press without Ctrl clears the selection; with Ctrl the
                    // selection stays and the region adds to it on mouse up. A right press starts
                    // no region.
                    if (!ctrl) _SelectedObjects.Clear();
                    if (e.Button == MouseButtons.Left)
                    {
                        _DragMode = DragMode.Region;
                        _IsSelectingRegion = true;
                        _RectRegion = new Rectangle(p, Size.Empty);
                    }
                }
                else if (ctrl && e.Button == MouseButtons.Left)
                {
                    // Ctrl with the left button toggles the object in the selection and starts no
                    // drag.
                    if (!_SelectedObjects.Remove(hit)) _SelectedObjects.Add(hit);
                }
                else
                {
                    // A press on an object already selected keeps the whole selection so it moves
                    // together; on any other object the selection becomes that object alone. The
                    // right button does the same without starting a drag.
                    if (!_SelectedObjects.Contains(hit))
                    {
                        _SelectedObjects.Clear();
                        _SelectedObjects.Add(hit);
                    }
                    if (e.Button == MouseButtons.Left)
                    {
                        _DragMode = DragMode.Move;
                        // Captured in selection order; OnMouseMove pairs them with the selection
                        // by index.
                        _DragOrigins = _SelectedObjects.ConvertAll(o => o.Location);
                    }
                }
            }
            Invalidate();
            // The event and the menu follow only a press on an object or on a handle.
            if (hit == null) return;
            if (MouseClickInObject != null) MouseClickInObject(this, new MouseInObjectEventArgs(hit, e.Button));
            // The menu opens at the press point in control pixels, not in page units.
            if (e.Button == MouseButtons.Right && _ContextMenuByElements != null && _SelectedObjects.Count > 0)
                _ContextMenuByElements.Show(this, e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point p = ToPage(e.Location);
            // Offsets in page units: at Mashtab 50 a move of 10 pixels is 20 units.
            int dx = p.X - _DragStart.X, dy = p.Y - _DragStart.Y;
            switch (_DragMode)
            {
                case DragMode.Move:
                    for (int i = 0; i < _SelectedObjects.Count; i++)
                        _SelectedObjects[i].Location = new Point(_DragOrigins[i].X + dx, _DragOrigins[i].Y + dy);
                    break;
                case DragMode.Resize:
                    // The top-left corner stays put; width and height never drop below HandleSize,
                    // so a 40-wide object dragged 50 units left becomes 6 wide.
                    _DragObject.Size = new Size(Math.Max(HandleSize, _DragSize.Width + dx), Math.Max(HandleSize, _DragSize.Height + dy));
                    break;
                case DragMode.Region:
                    // FromLTRB with min and max keeps width and height positive when the drag goes
                    // up or left.
                    _RectRegion = Rectangle.FromLTRB(Math.Min(p.X, _DragStart.X), Math.Min(p.Y, _DragStart.Y),
                        Math.Max(p.X, _DragStart.X), Math.Max(p.Y, _DragStart.Y));
                    break;
                default:
                    // Without a drag only the cursor changes, and return skips Invalidate: a
                    // diagonal arrow over a handle, a four-way arrow over an object.
                    if (_SelectedObjects.Exists(o => HandleOf(o).Contains(p))) Cursor = Cursors.SizeNWSE;
                    else Cursor = ObjectAt(p) != null ? Cursors.SizeAll : Cursors.Default;
                    return;
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            DragMode mode = _DragMode;
            // Cleared before any event is raised, so later moves no longer drag even if a handler
            // throws.
            _DragMode = DragMode.None;
            // A move counts only if the first selected object ended somewhere else; dragging back
            // to the start raises nothing.
            if (mode == DragMode.Move && _SelectedObjects.Count > 0 && _SelectedObjects[0].Location != _DragOrigins[0])
            {
                if (MouseObjectsMoved != null) MouseObjectsMoved(this, new MouseObjectsMovedEventArgs(_SelectedObjects.ToArray()));
            }
            else if (mode == DragMode.Resize && _DragObject.Size != _DragSize)
            {
                if (ObjectResize != null) ObjectResize(this, new ObjectResizeEventArgs(_DragObject, _DragObject.Size));
            }
            else if (mode == DragMode.Region)
            {
                // Adds every object that touches the region, not only those wholly inside, and
                // removes none; a press without Ctrl has already cleared the rest.
                foreach (AVDesignControlObject o in _Objects)
                    if (_RectRegion.IntersectsWith(o.Bounds) && !_SelectedObjects.Contains(o)) _SelectedObjects.Add(o);
                _IsSelectingRegion = false;
                _RectRegion = Rectangle.Empty;
            }
            Invalidate();
        }
    }
}
