using System.Drawing;
using Solrovan.Base;
using Solrovan.PlanGrid;
using Solrovan.PlanGrid.RetranslationPlanGrid;

namespace Solrovan.ManagedPlugins.Plan
{
    /// <summary>
    /// Gives the interval dialog its editor: the input or reserve choice.
    /// </summary>
    public class EditionData : IEditionData
    {
        public IMetadataControl CreateControl()
        {
            return new ReservedChannel();
        }
    }

    /// <summary>
    /// Writes the interval's source name and comment after its begin time.
    /// </summary>
    public class DrawInterval : IDrawInterval
    {
        private static readonly Font NameFont = new Font(FontFamily.GenericSansSerif, 8);

        public void Draw(Graphics g, Rectangle bounds, Point textPos, Rectangle clip, IntervalData data, LineIntervalData interval)
        {
            string text = string.IsNullOrEmpty(data.Comment) ? data.UserName : data.UserName + " (" + data.Comment + ")";
            RectangleF area = new RectangleF(textPos.X + 70, bounds.Y + 4, bounds.Right - textPos.X - 72, bounds.Height - 4);
            using (Brush brush = new SolidBrush(StaticFunctions.ForeColorByBackColor(interval.BackColor)))
                g.DrawString(text, NameFont, brush, area);
        }
    }
}
