using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Solrovan.VisualDesign.Components
{
    /// <summary>
    /// Draws the page of a design surface: the sheet, its margins and an optional grid. Page units
    /// are hundredths of an inch, as in PageSettings; a new drawing holds an A4 sheet with 1 inch
    /// margins.
    /// </summary>
    public class VDesignDrawing
    {
        public const int GridStep = 20;

        private Rectangle _PageBounds = new Rectangle(0, 0, 827, 1169);
        private Margins _PageMargins = new Margins();

        /// <summary>
        /// An empty rectangle is not accepted; the page keeps its bounds.
        /// </summary>
        public Rectangle PageBounds
        {
            get { return _PageBounds; }
            set { if (!value.IsEmpty) _PageBounds = value; }
        }

        /// <summary>
        /// Null is not accepted; the page keeps its margins.
        /// </summary>
        public Margins PageMargins
        {
            get { return _PageMargins; }
            set { if (value != null) _PageMargins = value; }
        }

        public Rectangle PrintableArea
        {
            get
            {
                return Rectangle.FromLTRB(_PageBounds.Left + _PageMargins.Left, _PageBounds.Top + _PageMargins.Top,
                    _PageBounds.Right - _PageMargins.Right, _PageBounds.Bottom - _PageMargins.Bottom);
            }
        }

        public void Draw(Graphics g, bool grid, Image image)
        {
            g.FillRectangle(Brushes.White, _PageBounds);
            if (image != null) g.DrawImage(image, _PageBounds.Location);
            if (grid)
            {
                for (int x = _PageBounds.Left; x < _PageBounds.Right; x += GridStep)
                    g.DrawLine(Pens.Gainsboro, x, _PageBounds.Top, x, _PageBounds.Bottom);
                for (int y = _PageBounds.Top; y < _PageBounds.Bottom; y += GridStep)
                    g.DrawLine(Pens.Gainsboro, _PageBounds.Left, y, _PageBounds.Right, y);
            }
            g.DrawRectangle(Pens.Black, _PageBounds);
            using (Pen pen = new Pen(Color.Gray))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawRectangle(pen, PrintableArea);
            }
        }
    }
}
