/*
 * Wraps a VDesignControl that fills it and passes its view properties and mouse events straight
 * through, adding the report side on top. Data ties the surface to a section's labels and to the
 * page of its parent, UploadMap turns each LevelMapLabel into a LabelObject on the surface, and
 * PageSetup edits the page in both the drawing and Data.Parent. BeginInit and EndInit hold back
 * UploadMap while designer code sets several properties, then rebuild once. Selection survives a
 * rebuild by matching each old object's Tag against the labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Solrovan.VisualDesign;
using Solrovan.VisualDesign.Components;
using Solrovan.VisualDesign.ControlModel;

namespace Solrovan.Report
{
    /// <summary>
    /// The design surface of one report section: shows the labels of Data on the page of
    /// Data.Parent and lets the mouse select, move and resize them (DesignControl does that).
    /// Call UploadMap after the labels change.
    /// </summary>
    public class VisDesign : Control, ISupportInitialize
    {
        private VDesignControl _DesignControl;
        private DesignData _Data;
        /// <summary>
        /// Set between BeginInit and EndInit; while it is set UploadMap returns at once.
        /// </summary>
        private bool _Initializing;

        /// <summary>
        /// Registering with the container ties this control's disposal to it; a null container
        /// throws here. The inner VDesignControl is the only child and fills the whole area.
        /// </summary>
        public VisDesign(IContainer container)
        {
            container.Add(this);
            _DesignControl = new VDesignControl();
            _DesignControl.Dock = DockStyle.Fill;
            Controls.Add(_DesignControl);
        }

        public VDesignControl DesignControl { get { return _DesignControl; } }

        /// <summary>
        /// The page comes from the section's ReportData; a ReportData with no page yet takes the
        /// drawing's page, so a new template gets one.
        /// </summary>
        public DesignData Data
        {
            get { return _Data; }
            set
            {
                _Data = value;
                if (_Data != null && _Data.Parent != null)
                {
                    // Reading the page back after writing it into the drawing leaves Data.Parent
                    // holding exactly what the drawing accepted, so the stored page and the drawn
                    // page stay equal.
                    VDesignDrawing dd = _DesignControl.DesignDraw;
                    dd.PageBounds = _Data.Parent.PageBounds;
                    dd.PageMargins = _Data.Parent.PageMargins;
                    _Data.Parent.PageBounds = dd.PageBounds;
                    _Data.Parent.PageMargins = dd.PageMargins;
                }
                // Runs even when value is null, so clearing Data empties the surface.
                UploadMap();
            }
        }

        public ContextMenuStrip ContextMenuByElements
        {
            get { return _DesignControl.ContextMenuByElements; }
            set { _DesignControl.ContextMenuByElements = value; }
        }
        public bool GridView
        {
            get { return _DesignControl.GridView; }
            set { _DesignControl.GridView = value; }
        }
        public Image Image
        {
            get { return _DesignControl.Image; }
            set { _DesignControl.Image = value; }
        }
        public bool IsSelectingRegion
        {
            get { return _DesignControl.IsSelectingRegion; }
            set { _DesignControl.IsSelectingRegion = value; }
        }
        public float Mashtab
        {
            get { return _DesignControl.Mashtab; }
            set { _DesignControl.Mashtab = value; }
        }
        public long RealHeight
        {
            get { return _DesignControl.RealHeight; }
            set { _DesignControl.RealHeight = value; }
        }
        public long RealWidth
        {
            get { return _DesignControl.RealWidth; }
            set { _DesignControl.RealWidth = value; }
        }
        public Rectangle RectRegion
        {
            get { return _DesignControl.RectRegion; }
            set { _DesignControl.RectRegion = value; }
        }
        public EViewType ViewType
        {
            get { return _DesignControl.ViewType; }
            set { _DesignControl.ViewType = value; }
        }
        public int ViewX
        {
            get { return _DesignControl.ViewX; }
            set { _DesignControl.ViewX = value; }
        }
        public int ViewY
        {
            get { return _DesignControl.ViewY; }
            set { _DesignControl.ViewY = value; }
        }
        public IList<AVDesignControlObject> SelectedObjects
        {
            get { return _DesignControl.SelectedObjects; }
        }

        public event MouseObjectsMovedEventDelegate MouseObjectsMoved
        {
            add { _DesignControl.MouseObjectsMoved += value; }
            remove { _DesignControl.MouseObjectsMoved -= value; }
        }
        public event ObjectResizeEventDelegate ObjectResize
        {
            add { _DesignControl.ObjectResize += value; }
            remove { _DesignControl.ObjectResize -= value; }
        }
        public event MouseInObjectEventDelegate MouseClickInObject
        {
            add { _DesignControl.MouseClickInObject += value; }
            remove { _DesignControl.MouseClickInObject -= value; }
        }

        /// <summary>
        /// Null without Data.
        /// </summary>
        public List<LevelMapLabel> GetLabels()
        {
            return _Data == null ? null : _Data.Labels;
        }

        /// <summary>
        /// Rebuilds the surface's objects from the labels; labels that stay keep their selection.
        /// </summary>
        public void UploadMap()
        {
            if (_Initializing) return;
            // Copied before the lists are cleared, because SelectedObjects is the surface's own
            // list and would be emptied with it.
            List<AVDesignControlObject> selected = new List<AVDesignControlObject>(_DesignControl.SelectedObjects);
            _DesignControl.Objects.Clear();
            _DesignControl.SelectedObjects.Clear();
            List<LevelMapLabel> labels = GetLabels();
            if (labels != null)
            {
                foreach (LevelMapLabel label in labels)
                {
                    LabelObject o = new LabelObject(label);
                    _DesignControl.Objects.Add(o);
                    // New objects are built each time, so the old selection is matched by Tag
                    // against each label; labels no longer in the list drop out of the selection,
                    // and a label listed twice gets both of its objects selected.
                    if (selected.Exists(s => s.Tag == label)) _DesignControl.SelectedObjects.Add(o);
                }
            }
            _DesignControl.Repaint();
        }

        /// <summary>
        /// Asks for the paper and margins; the accepted page is written into Data.Parent.
        /// </summary>
        public void PageSetup()
        {
            // The dialog starts from the drawing's page; after Data is set that is also
            // Data.Parent's page.
            VDesignDrawing dd = _DesignControl.DesignDraw;
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                PageSettings ps = new PageSettings();
                // PaperSize measures in hundredths of an inch, so the page's width and height are
                // handed over in that unit.
                ps.PaperSize = new PaperSize("Custom", dd.PageBounds.Width, dd.PageBounds.Height);
                // A copy, so changes made in the dialog reach the drawing only through the
                // assignment after OK.
                ps.Margins = (Margins)dd.PageMargins.Clone();
                dlg.PageSettings = ps;
                // On Cancel neither the drawing nor Data.Parent changes and nothing is repainted.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // Landscape swaps the paper's sides: paper 827 wide and 1169 high gives a page
                // 1169 wide and 827 high.
                dd.PageBounds = ps.Landscape ? new Rectangle(0, 0, ps.PaperSize.Height, ps.PaperSize.Width)
                    : new Rectangle(0, 0, ps.PaperSize.Width, ps.PaperSize.Height);
                dd.PageMargins = ps.Margins;
            }
            // Without Data or its parent only the drawing keeps the new page.
            if (_Data != null && _Data.Parent != null)
            {
                _Data.Parent.PageBounds = dd.PageBounds;
                _Data.Parent.PageMargins = dd.PageMargins;
            }
            _DesignControl.Repaint();
        }

        /// <summary>
        /// Called by designer code before it sets properties, so the Data setter does not rebuild
        /// the surface again and again.
        /// </summary>
        public void BeginInit()
        {
            _Initializing = true;
        }

        public void EndInit()
        {
            // The flag is cleared before UploadMap, which would otherwise return without doing
            // anything.
            _Initializing = false;
            UploadMap();
        }

        /// <summary>
        /// Shows one label: its text in its font, colour and alignment inside a dotted frame.
        /// </summary>
        private class LabelObject : AVDesignControlObject
        {
            /// <summary>
            /// Tag keeps the label for Draw and for the selection match in UploadMap; position and
            /// size are read from it once, here.
            /// </summary>
            public LabelObject(LevelMapLabel label)
            {
                Tag = label;
                Location = new Point(label.PosX, label.PosY);
                Size = label.Size;
            }

            public override void Draw(Graphics g)
            {
                LevelMapLabel label = (LevelMapLabel)Tag;
                using (Font font = label.Font)
                using (Brush brush = new SolidBrush(label.FontColor))
                using (StringFormat format = new StringFormat())
                using (Pen pen = new Pen(Color.Silver))
                {
                    // Center maps to Center, Right to Far and every other value to Near.
                    format.Alignment = label.Alignment == ETextAlignment.Center ? StringAlignment.Center
                        : label.Alignment == ETextAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
                    // The rectangle overload wraps the text inside Bounds.
                    g.DrawString(label.Text, font, brush, Bounds, format);
                    pen.DashStyle = DashStyle.Dot;
                    // The frame is drawn after the text so it stays visible where text reaches the
                    // edge; the blue selection frame comes later from VDesignControl.
                    g.DrawRectangle(pen, Bounds);
                }
            }
        }
    }
}
