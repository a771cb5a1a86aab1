using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// The day kinds as a plan file names them.
    /// </summary>
    public enum WeekDayEnum
    {
        AllDays,
        Working,
        Weekend,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday,
        DayOfMonth
    }

    /// <summary>
    /// One line of a day plan: its intervals by axis type and begin.
    /// </summary>
    public class LineData
    {
        public LineData(string lineType, string name, Dictionary<string, SortedList<TimeSpan, IntervalData>> axes, IMetaData md)
        {
            LineType = lineType;
            Name = name;
            AxisData = axes;
            MetaData = md;
        }

        public string LineType { get; }
        public string Name { get; }
        public Dictionary<string, SortedList<TimeSpan, IntervalData>> AxisData { get; }
        public IMetaData MetaData { get; set; }
    }

    /// <summary>
    /// One day of a plan. Lines keep the order of the plan description's lines, which is the
    /// order of the grid's lines.
    /// </summary>
    public class PlanDayData
    {
        public WeekDayEnum DayType;
        public byte Day;
        public byte Month;
        public Dictionary<string, LineData> Lines = new Dictionary<string, LineData>();
    }

    /// <summary>
    /// A plan: its header (name, active flag, begin date) and its days by DayID. The file is
    /// &lt;plan name active [date]&gt; holding &lt;day type [day month]&gt;, &lt;line uid&gt; and
    /// &lt;interval axis begin [comment] ...&gt; elements, the interval's metadata adding its own
    /// attributes.
    /// </summary>
    public partial class PlanData
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public DateTime Date { get; set; } = DateTime.MinValue;
        public SortedList<int, PlanDayData> Days { get; } = new SortedList<int, PlanDayData>();

        public PlanData()
        {
        }

        /// <summary>
        /// Reads a plan file's root element. Every day gets one line per line of the plan
        /// description; lines, axes and intervals that the description does not know, or that
        /// it finds invalid, are reported to onerror and left out.
        /// </summary>
        public PlanData(XmlElement root, IPlanInformation info, MessageHandler onerror)
        {
            Name = root.GetAttribute("name");
            IsActive = Boolean.Parse(root.GetAttribute("active"));
            if (root.HasAttribute("date"))
                Date = DateTime.Parse(root.GetAttribute("date"), CultureInfo.InvariantCulture);

            foreach (XmlElement day_element in root.SelectNodes("day"))
            {
                PlanDayData day = new PlanDayData();
                day.DayType = (WeekDayEnum)Enum.Parse(typeof(WeekDayEnum), day_element.GetAttribute("type"));
                int day_id = (int)WeekDayEnumToBlockType(day.DayType);
                if (day.DayType == WeekDayEnum.DayOfMonth)
                {
                    day.Day = Byte.Parse(day_element.GetAttribute("day"));
                    day.Month = Byte.Parse(day_element.GetAttribute("month"));
                    day_id = PlanDay.GetDayID(day.Day, day.Month);
                }

                foreach (ILineObject line_object in info.GetLineObjects())
                {
                    ILineData line = info.CreateLineObject((ILineData)line_object);
                    Dictionary<string, SortedList<TimeSpan, IntervalData>> axes = new Dictionary<string, SortedList<TimeSpan, IntervalData>>();
                    foreach (AxisInfo axis in line_object.TypeInfo.AxisInfo)
                        axes.Add(axis.Type, new SortedList<TimeSpan, IntervalData>());
                    day.Lines.Add(line.UID, new LineData(line_object.TypeInfo.Type, line.UID, axes, line));
                }

                foreach (XmlElement line_element in day_element.SelectNodes("line"))
                {
                    LineData line;
                    if (!day.Lines.TryGetValue(line_element.GetAttribute("uid"), out line))
                    {
                        OnError(onerror, "Unknown output id:" + line_element.GetAttribute("uid"));
                        continue;
                    }
                    foreach (XmlElement interval_element in line_element.SelectNodes("interval"))
                    {
                        string axis_type = interval_element.GetAttribute("axis");
                        AxisInfo axis = ((ILineObject)line.MetaData).TypeInfo.AxisInfo.Find(a => a.Type == axis_type);
                        if (axis == null || axis.Sources.Count == 0)
                        {
                            OnError(onerror, "Unknown axis:" + axis_type);
                            continue;
                        }
                        // The interval is made from a source of its axis, then takes its own
                        // values from the file and its name and colour from Validate.
                        IMetaData md = ((ILineData)line.MetaData).CreateInterval(axis.Sources[0]);
                        ((IXmlSerializable)md).ReadXml(new XmlNodeReader(interval_element));
                        string message = null;
                        if (!info.Validate(md, ref message))
                        {
                            OnError(onerror, message);
                            continue;
                        }
                        IntervalData interval = new IntervalData(md);
                        interval.Begin = TimeSpan.Parse(interval_element.GetAttribute("begin"), CultureInfo.InvariantCulture);
                        interval.Comment = interval_element.GetAttribute("comment");
                        line.AxisData[axis_type][interval.Begin] = interval;
                    }
                }
                Days[day_id] = day;
            }
        }

        private static void OnError(MessageHandler onerror, string message)
        {
            if (onerror != null)
                onerror(message);
        }

        public static DayType WeekDayEnumToBlockType(WeekDayEnum day)
        {
            return day == WeekDayEnum.DayOfMonth ? DayType.Other : (DayType)day;
        }

        public static WeekDayEnum BlockTypeToWeekDayEnum(DayType type)
        {
            return type == DayType.Other ? WeekDayEnum.DayOfMonth : (WeekDayEnum)type;
        }

        /// <summary>
        /// The plan as the file holds it, without the XML declaration.
        /// </summary>
        public string PlanToXMLString()
        {
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                Write(writer);
            return text.ToString();
        }

        public void SaveToFile(string filename)
        {
            using (XmlWriter writer = XmlWriter.Create(filename, new XmlWriterSettings { Indent = true }))
                Write(writer);
        }

        private void Write(XmlWriter writer)
        {
            writer.WriteStartElement("plan");
            writer.WriteAttributeString("name", Name);
            writer.WriteAttributeString("active", IsActive.ToString());
            if (Date != DateTime.MinValue)
                writer.WriteAttributeString("date", Date.ToString("s", CultureInfo.InvariantCulture));
            foreach (PlanDayData day in Days.Values)
            {
                writer.WriteStartElement("day");
                writer.WriteAttributeString("type", day.DayType.ToString());
                if (day.DayType == WeekDayEnum.DayOfMonth)
                {
                    writer.WriteAttributeString("day", day.Day.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("month", day.Month.ToString(CultureInfo.InvariantCulture));
                }
                foreach (LineData line in day.Lines.Values)
                {
                    writer.WriteStartElement("line");
                    writer.WriteAttributeString("uid", ((ILineData)line.MetaData).UID);
                    foreach (KeyValuePair<string, SortedList<TimeSpan, IntervalData>> axis in line.AxisData)
                        foreach (IntervalData interval in axis.Value.Values)
                        {
                            writer.WriteStartElement("interval");
                            writer.WriteAttributeString("axis", axis.Key);
                            writer.WriteAttributeString("begin", interval.Begin.ToString());
                            if (!String.IsNullOrEmpty(interval.Comment))
                                writer.WriteAttributeString("comment", interval.Comment);
                            ((IXmlSerializable)interval.MetaData).WriteXml(writer);
                            writer.WriteEndElement();
                        }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
