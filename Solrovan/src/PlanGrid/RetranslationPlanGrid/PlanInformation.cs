using System;
using System.Collections.Generic;
using System.Drawing;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    public delegate void MessageHandler(string message);

    /// <summary>
    /// What a plan holds about a line or an interval. The plan compares intervals with Equals.
    /// Interval metadata is written to and read from the plan file through IXmlSerializable.
    /// </summary>
    public interface IMetaData
    {
        string UserName { get; set; }
    }

    /// <summary>
    /// A source that can be put on an axis, and an interval made from one.
    /// </summary>
    public interface ISourceInfo : IMetaData
    {
        Color BackgroundColor { get; set; }
        AxisInfo ParentAxis { get; }
        ILineData ParentLine { get; set; }
    }

    /// <summary>
    /// A line (an output) as the plan description lists it.
    /// </summary>
    public interface ILineObject
    {
        string UID { get; }
        string UserName { get; }
        LineTypeInfo TypeInfo { get; }
    }

    public interface ILineData : IMetaData
    {
        string UID { get; }
        /// <summary>
        /// An interval of this line made from the given source.
        /// </summary>
        IMetaData CreateInterval(IMetaData source);
    }

    /// <summary>
    /// The editor of an interval's metadata that the interval dialog shows.
    /// </summary>
    public interface IMetadataControl
    {
        IntervalData Interval { get; set; }
        List<ISourceInfo> Sources { get; set; }
        /// <summary>
        /// Writes the choice into Interval; false when nothing is chosen.
        /// </summary>
        bool SaveData();
    }

    public interface IEditionData
    {
        IMetadataControl CreateControl();
    }

    /// <summary>
    /// The description of a plan: its folder, axes, lines, and how intervals are drawn and checked.
    /// </summary>
    public interface IPlanInformation
    {
        string PlanStoreFolder { get; }
        IEditionData EditionData { get; }
        IDrawInterval DrawInterval { get; }
        List<AxisInfo> GetAxises();
        List<ILineObject> GetLineObjects();
        ILineData CreateLineObject(ILineData linedata);
        /// <summary>
        /// Fills in the object's name and colour; false with a message for bad data.
        /// </summary>
        bool Validate(IMetaData to_validate, ref string user_message);
    }

    public class AxisInfo
    {
        public string Type { get; set; }
        public string UserTypeName { get; set; }
        public Color BackgroundColor { get; set; } = Color.White;
        public List<ISourceInfo> Sources { get; } = new List<ISourceInfo>();
    }

    /// <summary>
    /// An axis type name.
    /// </summary>
    public struct AxisType
    {
        private readonly string Name;

        private AxisType(string name)
        {
            Name = name;
        }

        public static implicit operator AxisType(string name)
        {
            return new AxisType(name);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A kind of line and the axes it has.
    /// </summary>
    public class LineTypeInfo
    {
        public string Type { get; set; }
        public string UserTypeName { get; set; }
        public List<AxisInfo> AxisInfo { get; } = new List<AxisInfo>();
    }

    /// <summary>
    /// One interval of a plan. Its name is the name of its metadata.
    /// </summary>
    public class IntervalData
    {
        public IntervalData(IMetaData md)
        {
            MetaData = md;
        }

        public IMetaData MetaData { get; set; }
        public string Comment { get; set; }
        public TimeSpan Begin { get; set; }

        public string UserName
        {
            get { return MetaData.UserName; }
            set { MetaData.UserName = value; }
        }
    }
}
