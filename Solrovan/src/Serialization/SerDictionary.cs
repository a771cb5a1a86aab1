/*
 * Lets XmlSerializer store a Dictionary by doing its own XML through IXmlSerializable: WriteXml
 * writes one Item per entry and ReadXml reads the same shape back after clearing the dictionary.
 * The serializer writes the root element around WriteXml, whereas ReadXml must consume both the
 * root's start tag and its end tag itself.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solrovan.Serialization
{
    /// <summary>
    /// A dictionary that XmlSerializer can write and read. Each entry is an Item element holding
    /// a Key and a Value element, and each of those holds its object as XmlSerializer writes it
    /// (a MethodParam value is a MethodParam element).
    /// </summary>
    [XmlRoot("Dictionary")]
    public class SerDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerDictionary()
        { }

        public override string ToString()
        {
            return string.Format("({0})", Count);
        }

        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer key_ser = new XmlSerializer(typeof(TKey));
            XmlSerializer value_ser = new XmlSerializer(typeof(TValue));

            Clear();
            reader.MoveToContent();
            // An empty root such as <Dictionary/> has no end tag, so the flag is taken before
            // ReadStartElement and the method returns without looking for one.
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return;
            reader.MoveToContent();
            // Each pass consumes one whole Item; MoveToContent skips whitespace so the loop stops
            // at the root's end tag.
            while (reader.NodeType == XmlNodeType.Element)
            {
                reader.ReadStartElement("Item");
                reader.ReadStartElement("Key");
                TKey key = (TKey)key_ser.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("Value");
                TValue value = (TValue)value_ser.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();
                // A key repeated in the XML makes Add throw, leaving the entries read so far in
                // the dictionary.
                Add(key, value);
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer key_ser = new XmlSerializer(typeof(TKey));
            XmlSerializer value_ser = new XmlSerializer(typeof(TValue));

            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                writer.WriteStartElement("Item");
                writer.WriteStartElement("Key");
                key_ser.Serialize(writer, pair.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("Value");
                value_ser.Serialize(writer, pair.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
