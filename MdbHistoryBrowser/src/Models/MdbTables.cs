namespace MdbHistoryBrowser.Models
{
    /// <summary>
    /// A row of ATTRIBS: an attribute's name.
    /// </summary>
    public class ATTRIBS
    {
        public int id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A row of ATTRIB_VALS: a value of the attribute attr_id.
    /// </summary>
    public class ATTRIB_VALS
    {
        public int id { get; set; }

        public string Name { get; set; }

        public int attr_id { get; set; }
    }

    /// <summary>
    /// A row of components: the revision (veri) of a part of the database schema.
    /// </summary>
    public class components
    {
        public string name { get; set; }

        public int veri { get; set; }
    }
}
