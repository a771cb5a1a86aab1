/*
 * Stores named values in a tree addressed by backslash-separated paths such as "a\b\c", walking
 * one child list at a time under that node's lock. Reads return null for a missing path, while
 * writes create the missing nodes with null values. The tree round-trips through nested node
 * elements in XML, and DigiEvent is such a tree that also carries type, sender and receiver.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solrovan.Events
{
    /// <summary>
    /// The value tree behind events and settings. Child names are unique within a node and keep
    /// the order they were added in.
    /// </summary>
    public class ValueNode : IValueContainer
    {
        private readonly List<ValueNode> Children = new List<ValueNode>();

        public ValueNode(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; set; }

        public object GetValue(string path)
        {
            return Find(path, false)?.Value;
        }

        public void SetValue(string path, object value)
        {
            Find(path, true).Value = value;
        }

        public IValueContainer FindNode(string path)
        {
            return Find(path, false);
        }

        public IValueContainer CreateNode(string name, string value)
        {
            lock (Children)
            {
                // Any child of the same name is dropped first, so names stay unique; the new child
                // goes to the end.
                Children.RemoveAll(n => n.Name == name);
                ValueNode node = new ValueNode(name, value);
                Children.Add(node);
                return node;
            }
        }

        private ValueNode Find(string path, bool create)
        {
            ValueNode node = this;
            // Empty segments are dropped, so "\a\\b" means a then b, and an empty path returns
            // this node itself.
            foreach (string name in path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                lock (node.Children)
                {
                    ValueNode child = node.Children.Find(n => n.Name == name);
                    if (child == null)
                    {
                        if (!create)
                            return null;
                        child = new ValueNode(name, null);
                        node.Children.Add(child);
                    }
                    node = child;
                }
            }
            return node;
        }

        /// <summary>
        /// Values are kept as text, so what is read back is a string.
        /// </summary>
        public XElement ToXml()
        {
            // A null name is written as an empty attribute; a null value writes no value
            // attribute, and FromXml then reads it back as null.
            XElement element = new XElement("node", new XAttribute("name", Name ?? ""));
            if (Value != null)
                element.Add(new XAttribute("value", Convert.ToString(Value)));
            lock (Children)
                foreach (ValueNode child in Children)
                    element.Add(child.ToXml());
            return element;
        }

        public static ValueNode FromXml(XElement element)
        {
            ValueNode node = new ValueNode((string)element.Attribute("name"), (string)element.Attribute("value"));
            // Children are read in document order, which keeps their saved order.
            foreach (XElement child in element.Elements("node"))
                node.Children.Add(FromXml(child));
            return node;
        }
    }

    public class DigiEvent : ValueNode, IEvent
    {
        public DigiEvent() : base("", null)
        {
        }

        public string Type { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
    }
}
