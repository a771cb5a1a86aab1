/*
 * Paints one interval cell of a plan grid line by hand. The fill comes from
 * LineIntervalData.BackColor, and gray rules mark the top and bottom. A bracket and the begin time
 * are drawn in white or black to contrast with the fill. Any IDrawInterval set on the control then
 * draws its own content over the same area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Solrovan.Base;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    public class ucPlanGridInterval : UserControl
    {
        private LineIntervalData _LineIntervalData;
        private IDrawInterval _DrawIntervalObject;
        private IntervalData _IntervalData;

        /// <summary>
        /// Setting this also copies its Tag into IntervalData.MetaData, so assign IntervalData
        /// first for that copy to happen.
        /// </summary>
        public LineIntervalData LineIntervalData { get { return _LineIntervalData; } set { _LineIntervalData = value; this.ResetLineIntervalData(); } }
        public IntervalData IntervalData { get { return _IntervalData; } set { _IntervalData = value; } }
        public IDrawInterval DrawIntervalObject { get { return _DrawIntervalObject; } set { _DrawIntervalObject = value; } }

        /// <summary>
        /// Shared by all instances; each is created by the first constructor call that finds it
        /// null and reused afterwards.
        /// </summary>
        static private Font font_10;
        static private Font font_8;
        static private Font font_6;
        static private Pen pen_gary_1;
        static private Pen pen_black;
        static private Pen pen_white;
        static private Brush solid_black;
        static private Brush solid_white;

        private IContainer components;

        public ucPlanGridInterval()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                            ControlStyles.DoubleBuffer, true);

            if (font_10 == null)
            {
                font_10 = new Font(FontFamily.GenericSansSerif, 10);
            }

            if (font_8 == null)
            {
                font_8 = new Font(FontFamily.GenericSansSerif, 8);
            }

            if (font_6 == null)
            {
                font_6 = new Font(FontFamily.GenericSansSerif, 6);
            }

            if (pen_gary_1 == null)
            {
                pen_gary_1 = new Pen(Color.Gray, 1);
            }
            
            if (pen_black == null)
            {
                pen_black = new Pen(Color.Black, 2);
            }

            if (pen_white == null)
            {
                pen_white = new Pen(Color.White, 2);
            }

            if (solid_black == null)
            {
                solid_black = new SolidBrush(Color.Black);
            }

            if (solid_white == null)
            {
                solid_white = new SolidBrush(Color.White);
            }
        }

        Random rnd = new Random();

        protected override void OnPaint(PaintEventArgs e)
        {
            LineIntervalData head_interval = this.LineIntervalData;

            e.Graphics.Clear(head_interval.BackColor);

            e.Graphics.DrawLine(pen_gary_1, 0, 0, Width, 0);
            e.Graphics.DrawLine(pen_gary_1, 0, Height - 1, Width, Height - 1);

            Color head_interval_fore_color = StaticFunctions.ForeColorByBackColor(head_interval.BackColor);

            e.Graphics.DrawLine(head_interval_fore_color == Color.White ? pen_white : pen_black, 1, 0, 1, Height);
            e.Graphics.DrawLine(head_interval_fore_color == Color.White ? pen_white : pen_black, 1, 1, 5, 1);
            e.Graphics.DrawLine(head_interval_fore_color == Color.White ? pen_white : pen_black, 1, Height - 1, 5, Height - 1);

            // Adds this cell's position to its fourth ancestor's, negates the sum and clamps it at
            // zero to get the text offset. For example, an ancestor at X = -300 and a cell at X =
            // 100 give movex = 200, so the begin time is drawn at X = 205; an ancestor at X = 0
            // gives -100, clamped to 0. This needs at least four levels of parents.
            Point movepoint = this.Parent.Parent.Parent.Parent.Location;
            int movex = (movepoint.X + this.Location.X) * -1;
            if (movex < 0)
            {
                movex = 0;
            }
            int movey = (movepoint.Y + this.Location.Y) * -1;
            if (movey < 0)
            {
                movey = 0;
            }
            movepoint = new Point(movex, movey);

            // The font follows the cell height: 24 pixels or more uses 10 point, 18 to 23 uses 8
            // point, and anything lower uses 6 point.
            e.Graphics.DrawString(head_interval.Begin.ToString(), Height >= 24 ? font_10 : Height >= 18 ? font_8 : font_6, head_interval_fore_color == Color.White ? solid_white : solid_black, movepoint.X + 5f, 3);
            this.Update();

            // Without a draw object only the frame and the begin time appear; the draw object
            // receives the whole cell rectangle, the text offset and the clip area.
            if (_DrawIntervalObject == null)
            {
                return;
            }
            _DrawIntervalObject.Draw(e.Graphics, new Rectangle(0, 0, Width, Height), movepoint, e.ClipRectangle, IntervalData, head_interval);
        }


        public void ResetLineIntervalData()
        {
            // Returns quietly while either value is unset; otherwise the Tag is cast to IMetaData,
            // which throws for a Tag of any other type.
            if (IntervalData == null || _LineIntervalData == null)
            {
                return;
            }
            IntervalData.MetaData = (IMetaData)LineIntervalData.Tag;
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
            this.SuspendLayout();
            // 
            // ucPlanGridInterval
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ucPlanGridInterval";
            this.Size = new Size(429, 62);
            this.ResumeLayout(false);
        }
    }
}
