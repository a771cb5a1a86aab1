/*
 * Defines a named, typed entry of a report template, with Name and TypeName stored as XML
 * attributes. ReportDataParam is the parameter kind of this entry, and its text form is an RDL
 * expression rather than the bare name.
 */
using System;
using System.Xml.Serialization;

using Solrovan.VisualDesign.ControlModel;

namespace Solrovan.Report
{
    #region ReportDataBase
    [Serializable, XmlRoot("ReportData")]
    public class ReportDataBase
    {
        protected string _Name;
        protected string _TypeName;

        public ReportDataBase() : this(string.Empty,string.Empty)
        {
        }
        public ReportDataBase(string name, string typename)
        {
            // Name goes through the virtual property, while TypeName is written straight to the
            // field.
            Name = name;
            _TypeName = typename;
        }

        public override string ToString()
        {
            return Name;
        }

        [XmlAttribute]
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
            }
        }

        [XmlAttribute]
        public string TypeName
        {
            get { return _TypeName; }
            set
            {
                _TypeName = value;
            }
        }
    }
    #endregion //ReportDataBase

    #region ReportDataParam
    [Serializable, XmlRoot("ReportDataParam")]
    public class ReportDataParam : ReportDataBase
    {
        public ReportDataParam() : base()
        {
        }

        public ReportDataParam(string name, string typename) : base(name, typename)
        {
        }

        public override string ToString()
        {
            // Yields the RDL expression for this parameter, so Name From becomes
            // =Parameters!From.Value. This is the text a ListBox of parameters shows, and what
            // TextFieldEditor returns as a label's text.
            return string.Format("=Parameters!{0}.Value", Name);
        }
    }
    #endregion //ReportDataParam
}
