using System;
using System.Drawing;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Solrovan.PlanGrid.RetranslationPlanGrid;

namespace Solrovan.ManagedPlugins.Plan
{
    /// <summary>
    /// An input of the switch (SourceId) or a reserve template (Reserve and its label
    /// SourceUserName), and the intervals of a line made from them. A plan file keeps the id,
    /// the reserve flag and the label; Validate restores the name and the colour.
    /// </summary>
    public class SwitchInterval : ISourceInfo, ICloneable, IXmlSerializable
    {
        private string _UserName;

        public SwitchInterval(ILineData parentLine, AxisInfo parentAxis)
        {
            ParentLine = parentLine;
            ParentAxis = parentAxis;
        }

        public string SourceId { get; set; }
        public string SourceUserName { get; set; }
        public bool? Reserve { get; set; }

        /// <summary>
        /// A reserve template has no name of its own and shows its label.
        /// </summary>
        public string UserName
        {
            get { return _UserName ?? SourceUserName; }
            set { _UserName = value; }
        }

        public Color BackgroundColor { get; set; } = Color.White;
        public AxisInfo ParentAxis { get; }
        public ILineData ParentLine { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The same input, or the same reserve setting, whatever the line.
        /// </summary>
        public override bool Equals(object obj)
        {
            SwitchInterval other = obj as SwitchInterval;
            return other != null && other.SourceId == SourceId && other.Reserve == Reserve;
        }

        public override int GetHashCode()
        {
            return (SourceId ?? "").GetHashCode() ^ Reserve.GetHashCode();
        }

        public override string ToString()
        {
            return UserName;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            SourceId = reader.GetAttribute("source");
            SourceUserName = reader.GetAttribute("source_name");
            string reserve = reader.GetAttribute("reserve");
            Reserve = reserve == null ? (bool?)null : Boolean.Parse(reserve);
            _UserName = null;
        }

        public void WriteXml(XmlWriter writer)
        {
            if (SourceId != null)
                writer.WriteAttributeString("source", SourceId);
            if (SourceUserName != null)
                writer.WriteAttributeString("source_name", SourceUserName);
            if (Reserve.HasValue)
                writer.WriteAttributeString("reserve", Reserve.Value.ToString());
        }
    }
}
