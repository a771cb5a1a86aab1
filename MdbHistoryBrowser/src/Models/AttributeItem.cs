namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// An attribute value (ATTRIB_VALS row ID) with the names of its attribute and of the value.
    /// </summary>
    public class AttributeItem
    {
        public AttributeItem(int id, string attrName, string valueName)
        {
            ID = id;
            AttrName = attrName;
            ValueName = valueName;
        }

        public int ID { get; }

        public string AttrName { get; }

        public string ValueName { get; }
    }
}
