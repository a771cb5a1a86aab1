using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solrovan.Base
{
    /// <summary>
    /// Something with a name to show. In XML the name is an attribute of the element; ReadXml
    /// reads attributes only and leaves the reader on the start tag, so a subclass reads its
    /// content after it.
    /// </summary>
    public class Displayed : IXmlSerializable
    {
        private string displayName = null;
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public Displayed()
        { }

        #region IXmlSerializable Members
        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        public virtual void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            DisplayName = reader.GetAttribute("DisplayName");
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            if (DisplayName != null)
                writer.WriteAttributeString("DisplayName", DisplayName);
        }
        #endregion
    }

    /// <summary>
    /// A displayed object with an ID, also kept as an attribute.
    /// </summary>
    public class Identification : Displayed
    {
        private string id = null;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            ID = reader.GetAttribute("ID");
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (ID != null)
                writer.WriteAttributeString("ID", ID);
            base.WriteXml(writer);
        }
    }
}
