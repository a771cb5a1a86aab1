using System;
using System.Collections.Generic;
using System.Drawing;

namespace Solrovan.PlanGrid
{
    /// <summary>
    /// The kind of a day plan. A typed day's DayID is its value. The ten types with a Days menu
    /// item are 0 to 9, their menu index; the others stay clear of the menu's indexes (0 to 11)
    /// and of the dated days' ids (256 and up).
    /// </summary>
    public enum DayType
    {
        AllDays = 0,
        Working = 1,
        Weekend = 2,
        Monday = 3,
        Tuesday = 4,
        Wednesday = 5,
        Thursday = 6,
        Friday = 7,
        Saturday = 8,
        Sunday = 9,
        /// <summary>
        /// A day of the month; its DayID holds the day and the month.
        /// </summary>
        Other = 12,
        Preview = 13,
        /// <summary>
        /// The merged day that the plan preview shows.
        /// </summary>
        Union = Preview,
        ToWinterTime23H = 14,
        ToSavingTime25H = 15
    }

    /// <summary>
    /// Paints the content of one interval over the block that the axis has already drawn.
    /// </summary>
    public interface IDrawInterval
    {
        void Draw(Graphics g, Rectangle bounds, Point textPos, Rectangle clip,
            RetranslationPlanGrid.IntervalData data, LineIntervalData interval);
    }

    /// <summary>
    /// One axis (row) of a grid line.
    /// </summary>
    public class AxisData
    {
        public AxisData(string axisType, string name, Color backColor)
        {
            AxisType = axisType;
            Name = name;
            BackColor = backColor;
        }

        public string AxisType { get; }
        public string Name { get; }
        public Color BackColor { get; set; }
    }

    /// <summary>
    /// One grid line: its key, its caption and its axes.
    /// </summary>
    public class LineTypeData
    {
        public string Name;
        public string OutputUserName;
        public List<AxisData> AxisData;
    }

    /// <summary>
    /// One interval on an axis. It has no length of its own: it lasts until the next interval
    /// of its axis begins, or to the end of the day.
    /// </summary>
    public class LineIntervalData
    {
        public LineIntervalData(string axisType, TimeSpan begin, string userName, string comment, Color backColor, object tag)
        {
            AxisType = axisType;
            Begin = begin;
            UserName = userName;
            Comment = comment;
            BackColor = backColor;
            Tag = tag;
        }

        public string AxisType { get; }
        public TimeSpan Begin { get; set; }
        public string UserName { get; set; }
        public string Comment { get; set; }
        public Color BackColor { get; set; }
        public object Tag { get; set; }
        public PlanGridLineAxis Parent { get; set; }
        public int ViewLocationX { get; set; }

        public TimeSpan Interval
        {
            get { return GetEnd() - Begin; }
        }

        /// <summary>
        /// One second before the next interval of the axis begins, or the end of the day.
        /// </summary>
        public TimeSpan GetEnd()
        {
            SortedList<TimeSpan, LineIntervalData> intervals = Parent.Intervals;
            int index = intervals.IndexOfKey(Begin);
            if (index >= 0 && index < intervals.Count - 1)
                return intervals.Keys[index + 1].Subtract(new TimeSpan(0, 0, 1));
            return Parent.Duration;
        }
    }
}
