using System.Drawing;

namespace Solrovan.VisualDesign.Components
{
    /// <summary>
    /// An object shown on a design surface. Location and Size are in page units; Tag holds the
    /// document element that the object shows.
    /// </summary>
    public abstract class AVDesignControlObject
    {
        private object _Tag;
        private Point _Location;
        private Size _Size;

        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public Size Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        public Rectangle Bounds
        {
            get { return new Rectangle(_Location, _Size); }
        }

        /// <summary>
        /// Draws the object in page units.
        /// </summary>
        public abstract void Draw(Graphics g);
    }
}
