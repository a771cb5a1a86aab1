/*
 * Describes a report column: besides what the base class keeps, it holds a display name, a width
 * starting at 2.5 and a visibility flag starting as true.
 */
using System;
using System.Xml.Serialization;

namespace Solrovan.Report
{
    [Serializable]
    [XmlRootAttribute("ReportDataColumn")]
    public class ReportDataColumn : ReportDataBase
    {
        string _ReportColumnName;
        float _Width;
        bool _ViewInReport;
        /// <summary>
        /// Starts with an empty name and display name, so the first Name assignment also sets the
        /// display name.
        /// </summary>
        public ReportDataColumn() : this(string.Empty, string.Empty) { }
        public ReportDataColumn(string name, string typename)
            : base(name, typename)
        {
            // The base constructor set Name while this field was still null, so the display name
            // is taken from the name here; it starts empty only with an empty name.
            _ReportColumnName = name;
            _ViewInReport = true;
            _Width = 2.5f;
        }
        [XmlAttribute]
        public override string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                // Fills the display name only while it is empty: after new ReportDataColumn(),
                // setting Name to "Qty" also sets ReportColumnName to "Qty", but a later Name of
                // "Sum" leaves "Qty". A null display name is never filled.
                if (_ReportColumnName == string.Empty) _ReportColumnName = _Name;
            }
        }
        [XmlElement]
        public string ReportColumnName
        {
            get { return _ReportColumnName; }
            set
            {
                _ReportColumnName = value;
            }
        }
        [XmlAttribute]
        public float Width
        {
            get { return _Width; }
            set
            {
                _Width = value;
            }
        }
        [XmlAttribute]
        public bool ViewInReport
        {
            get { return _ViewInReport; }
            set
            {
                _ViewInReport = value;
            }
        }
    }
}
