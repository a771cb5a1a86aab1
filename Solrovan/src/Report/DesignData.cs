/*
 * Keeps the labels of a report design in an XML-serializable list together with a link to the
 * owning ReportData. The link is not written to XML, so an object read back through the
 * parameterless constructor has a null Parent until a caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Solrovan.Report
{
    [Serializable]
    [XmlRootAttribute("DesignData")]
    public class DesignData
    {
        ReportData _Parent;
        List<LevelMapLabel> _Labels;

        public DesignData()
        {
            _Parent = null;
            _Labels = new List<LevelMapLabel>();
        }
        public DesignData(ReportData parent)
        {
            _Parent = parent;
            _Labels = new List<LevelMapLabel>();
        }
 

        [XmlElement("Labels")]
        public List<LevelMapLabel> Labels
        {
            get { return _Labels; }
            set
            {
                if (_Labels == value) return;
                _Labels = value;
            }
        }
        /// <summary>
        /// <BR>Родительский блок данных.</BR>
        /// </summary>
        [XmlIgnore]
        public ReportData Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }
    }
}
